using System.Web;

namespace LS.WS
{
    /// <summary>
    /// Compilecheck.aspx: answers once the site's code is compiled and loaded (Global.asax lets the page through
    /// while an upgrade is in progress) with the web console's version.
    /// </summary>
    public static class CompileCheck
    {
        public static void Load()
        {
            HttpContext.Current.Response.Write(HttpUtility.HtmlEncode(General.GetWebversion(true)));
        }
    }
}
