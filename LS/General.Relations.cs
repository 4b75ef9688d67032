using System.Web;

namespace LS
{
    public static partial class General
    {
        /// <summary>The browser the page is shown in as the request names it ("Chrome", "IE", "Firefox").</summary>
        public static string GetIEBrowserMode()
        {
            HttpBrowserCapabilities browser = HttpContext.Current.Request.Browser;
            return browser == null ? "" : browser.Browser ?? "";
        }
    }
}
