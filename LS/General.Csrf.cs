using System;
using System.Web;

namespace LS
{
    public static partial class General
    {
        internal const string CsrfField = "__RequestVerificationToken";

        /// <summary>
        /// A hidden field with the session's token against cross-site request forgery, for the forms of the page; the scripts
        /// (ralvorix.js, ticket.js) read it by its name and post it along.
        /// </summary>
        public static string GetCsrfHtml()
        {
            var session = HttpContext.Current.Session;
            var token = session[CsrfField] as string;
            if (token == null) session[CsrfField] = token = Guid.NewGuid().ToString("N");
            return "<input type=\"hidden\" name=\"" + CsrfField + "\" value=\"" + token + "\" />";
        }
    }
}
