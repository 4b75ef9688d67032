using System.Web;

namespace LS
{
    /// <summary>What the web console knows of the client that sends the current request (the licence page asks for it).</summary>
    public static class LER
    {
        /// <summary>The client's browser, its version and its address, as "browser version (address)".</summary>
        public static string GetClientInfo()
        {
            HttpRequest request = HttpContext.Current.Request;
            HttpBrowserCapabilities browser = request.Browser;
            return (browser == null ? "" : browser.Browser + " " + browser.Version) + " (" + request.UserHostAddress + ")";
        }
    }
}
