using System;
using System.Web;
using LS.Controllers;
using LS.Enums;

namespace LS
{
    /// <summary>
    /// Helpers every page of the web console calls.
    /// </summary>
    public static partial class General
    {
        /// <summary>The database schema version this web console is written for.</summary>
        public const int SchemaVersion = 1110;

        /// <summary>The site's virtual root, ending in a slash.</summary>
        public static string PathPrefix()
        {
            string root = HttpRuntime.AppDomainAppVirtualPath ?? "/";
            return root.EndsWith("/") ? root : root + "/";
        }

        /// <summary>The version of the web console, added to resource links so that a new version is loaded anew.</summary>
        public static string GetWebversion(bool full = false)
        {
            Version version = typeof(General).Assembly.GetName().Version;
            return full ? version.ToString() : version.ToString(3);
        }

        /// <summary>True where the database's schema is the one this web console is written for.</summary>
        public static bool SchemaVersionUpToDate(ref int schemaversion)
        {
            schemaversion = Convert.ToInt32(DB.ExecuteScalar("SELECT TOP 1 Schemaversion FROM tsysConfig"));
            return schemaversion >= SchemaVersion;
        }

        /// <summary>True where a scanning server is registered in the database.</summary>
        public static bool ScanServerAvailable()
        {
            return Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysASServers")) > 0;
        }

        public static void SetIISExpressVersion(bool iisExpress)
        {
            CacheController.SetCacheItem(CacheItem.IIS, iisExpress ? "IIS Express" : "IIS Server");
        }

        /// <summary>Sends browsers the web console doesn't support (Internet Explorer before 11) to the page that says so.</summary>
        public static void UnsupportedBrowserRedirect()
        {
            HttpBrowserCapabilities browser = HttpContext.Current.Request.Browser;
            if (browser != null && browser.Browser == "IE" && browser.MajorVersion < 11)
                HttpContext.Current.Response.Redirect(PathPrefix() + "BrowserNotSupported.aspx");
        }
    }
}
