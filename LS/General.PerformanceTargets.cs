using System.Linq;
using System.Web;
using LS.Exceptions;

namespace LS
{
    public static partial class General
    {
        /// <summary>Refuses a post that doesn't carry the session's token of the page's form (<see cref="GetCsrfHtml"/>).</summary>
        public static void ValidateCsrf()
        {
            HttpContext context = HttpContext.Current;
            string token = context.Session[CsrfField] as string;
            if (token == null || context.Request.Form[CsrfField] != token) throw new CustomException("The request could not be verified. Reload the page and try again.", "");
        }

        /// <summary>Refuses a text with the signs that the forms' script refuses (nospecialsigns): &lt; and &gt;.</summary>
        public static void CheckForSpecialSigns(string text)
        {
            if (text != null && text.Any(c => c == '<' || c == '>')) throw new CustomException("'<' and '>' are not allowed.", "");
        }
    }
}
