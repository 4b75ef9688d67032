using System.Web;

namespace LS.Models
{
    public partial class PrerequisiteObject
    {
        /// <summary>The failure's message as HTML, naming the server where one is given.</summary>
        public string FullErrorMessage(string serverName)
        {
            return HttpUtility.HtmlEncode(string.IsNullOrEmpty(serverName) ? ErrorMessage : serverName + ": " + ErrorMessage);
        }
    }
}
