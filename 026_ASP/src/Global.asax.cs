/*
 * Hooks the ASP.NET application and session lifecycle events and passes most of the work to
 * Global, gating it on whether a schema upgrade is pending. Application_Start configures logging,
 * empties and reseeds the runtime cache, and sets the shared "updateinprogress" and
 * "sessionInitiated" flags. While the update flag is true, each request re-runs the schema and
 * scan-server checks and either clears the flag and runs the deferred Global.Application_Start or
 * redirects to the upgrade page. AcquireRequestState screens each URL, then runs
 * Global.Session_Start once after the update clears. Session_Start counts starts per session ID
 * under a lock shared through the cache.
 */
using System;
using System.Threading;
using System.Web;
using LS;
using LS.WS;
using System.Collections.Generic;
using System.Linq;
using LS.Controllers;
using LS.Enums;
using System.IO;
using log4net.Config;

namespace ASP
{
    public class global_asax : System.Web.HttpApplication
    {
        private void Application_BeginRequest(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            int schemaversion = 0;
            if ((context.Application["updateinprogress"] == null || (bool)context.Application["updateinprogress"] == false) && context.Request.RawUrl.ToLower().Contains("upgradeinprogress.aspx") == false)
            {
                //check for hhtps requirement
                if (context.Request["action"] != "toggleHttps" && context.Application != null && context.Application["forceHttps"] != null && context.Application["httpsPort"] != null && Strings.InStr(Environment.CommandLine.ToLowerInvariant(), "iisexpress.config") != -1)
                {
                    if ((bool)context.Application["forceHttps"] == true && context.Request.IsSecureConnection == false && (byte?)context.Application["httpsPort"] > 0)
                    {
                        // The redirect rebuilds the URL from SERVER_NAME, the stored port and
                        // RawUrl, so path and query string are kept; Response.Redirect ends the
                        // response here.
                        Response.Redirect("https://" + Request.ServerVariables["SERVER_NAME"] + ":" + context.Application["httpsPort"] + context.Request.RawUrl);
                    }
                    else
                    {
                        Global.Application_BeginRequest(sender, e);
                    }
                }
                else
                {
                    Global.Application_BeginRequest(sender, e);
                }
            }
            else
            {
                if (context.Request.RawUrl.ToLower().Contains("upgradeinprogress.aspx") == false && context.Request.RawUrl.ToLower().Contains("compilecheck.aspx") == false)
                {
                    bool schemaOutDate = false;
                    try
                    {
                        // An exception leaves the value false, which sends the request to the
                        // upgrade page.
                        schemaOutDate = General.SchemaVersionUpToDate(ref schemaversion);
                    }
                    catch { /* Silent */ }

                    if (schemaOutDate == true && General.ScanServerAvailable())
                    {
                        // The flag is cleared before the deferred start, so later requests take
                        // the normal path; "sessionInitiated" stays false, which lets
                        // AcquireRequestState run Global.Session_Start afterwards.
                        context.Application["updateinprogress"] = false;
                        Global.Application_Start(sender, e);
                    }
                    else
                    {
                        context.Response.Redirect(General.PathPrefix() + @"UpgradeInProgress.aspx?action=schema");
                    }
                }
            }
            // An exception stored in Application["error"] is rethrown on every request until
            // something removes it.
            if (base.Application["error"] != null) throw (Exception)base.Application["error"];
        }
        private void Application_PreSendRequestHeaders()
        {
            // Strips the Server response header before headers are sent.
            Response.Headers.Remove("Server");
        }

        private void Application_AcquireRequestState(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;

            //check for redirect
            PossibleXssRedirect(context);

            // Runs after the URL screening, because a redirect there ends the request first.
            Global.Application_AcquireRequestState(sender, e);

            // Both flags must exist and be false and session state must be available; setting
            // "sessionInitiated" afterwards limits this to one run per application start.
            if (context.Application["updateinprogress"] != null
                && context.Application["sessionInitiated"] != null
                && (bool)context.Application["updateinprogress"] == false
                && (bool)context.Application["sessionInitiated"] == false
                && context.Session != null)
            {
                Global.Session_Start(sender, e);
                context.Application["sessionInitiated"] = true;
            }
        }

        /// <summary>
        /// Device to prevent xss attach via url by redirecting the user to a known special character cleared target uri  
        /// </summary>
        void PossibleXssRedirect(HttpContext ctx)
        {
            // Matches are exact and case-sensitive, against the path left after the prefix is
            // removed.
            List<string> whiteList = new List<string>() {
                "/css/aqb/Custom.css",
                "/js/aqb/jquery-3.6.0.min.js"
            };

            var pathPrefix = General.PathPrefix();

            // The prefix is removed case-insensitively only when it is longer than one character;
            // for a prefix such as /app, "/App/css/aqb/Custom.css" becomes "/css/aqb/Custom.css",
            // "/app" alone becomes "", and a prefix of "/" leaves the path unchanged.
            var path = pathPrefix.Length > 1 && ctx.Request.Path.Length >= pathPrefix.Length && string.Equals(ctx.Request.Path.Substring(0, pathPrefix.Length), pathPrefix, StringComparison.InvariantCultureIgnoreCase) ? ctx.Request.Path.Length == pathPrefix.Length ? "" : ctx.Request.Path.Substring(pathPrefix.Length) : ctx.Request.Path;

            // Handler URLs without a dot skip every check below.
            if (!path.Contains("/ActiveQueryBuilder/Handler/") || path.Contains('.'))
            {
                if (!whiteList.Contains(path))
                {
                    var localpath = ctx.Server.MapPath("~/") + path;

                    // A path with no dot must map to an existing directory, and a dotted path not
                    // ending in '/' must map to an existing file; for example "/reports" with no
                    // such folder goes to 404.aspx.
                    if (!path.Contains('.') && !Directory.Exists(localpath) || path.Contains('.') && path[path.Length - 1] != '/' && !File.Exists(localpath))
                    {
                        ctx.Response.Redirect(pathPrefix + "404.aspx");
                    }

                    if (string.Equals(path, "/api.aspx", StringComparison.InvariantCultureIgnoreCase) == false)
                    {
                        var qs = HttpUtility.UrlDecode(ctx.Request.QueryString.ToString());

                        // A decoded query string containing both '<' and '>' triggers the
                        // redirect, which drops the first character of the path and discards the
                        // whole query string.
                        if (qs.Contains('<') && qs.Contains('>'))
                        {
                            var target = path.Length > 0 ? path.Substring(1) : path;
                            ctx.Response.Redirect(General.PathPrefix() + target);
                        }
                    }
                }
            }
        }
        private void Application_Start(object sender, EventArgs e)
        {
            var outputDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Log4net is configured from Log4Net.config in the base directory first, so the log
            // calls below have a target.
            XmlConfigurator.Configure(new FileInfo(Path.Combine(outputDirectory, "Log4Net.config")));
            ErrorLogging.Info("Execution Application_Start()");
            ErrorLogging.Info("Clear cache");
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            HttpContext context = HttpContext.Current;
            // Every existing cache entry is removed under the application lock, and each key is
            // cast to string for logging and removal.
            context.Application.Lock();
            if (HttpRuntime.Cache != null)
            {
                foreach (System.Collections.DictionaryEntry item in HttpRuntime.Cache)
                {
                    ErrorLogging.Info("cache " + (string)item.Key + " cleared");
                    HttpRuntime.Cache.Remove((string)item.Key);
                }
            }
            context.Application.UnLock();
            ErrorLogging.Info("fill cache");
            // SessionCount and SessionLocker must be seeded before any session starts, since
            // Session_Start reads and locks them.
            CacheController.SetCacheItem(CacheItem.SessionCount, new Dictionary<string, int>());
            CacheController.SetCacheItem(CacheItem.SessionLocker, new object());
            CacheController.SetCacheItem(CacheItem.MachineName, "");
            CacheController.SetCacheItem(CacheItem.AdminAccess, true);
            CacheController.SetCacheItem(CacheItem.CustomDBName, true);
            CacheController.SetCacheItem(CacheItem.SetNuGet, "");
            int schemaversion = 0;
            bool iisexpress = string.Compare(System.Diagnostics.Process.GetCurrentProcess().ProcessName, "iisexpress") == 0;
            if (iisexpress) CacheController.SetCacheItem(CacheItem.IIS, "IIS Express");
            else CacheController.SetCacheItem(CacheItem.IIS, "IIS Server");
            CacheController.SetCacheItem(CacheItem.DSqlProvider, 0);
            Global.SetDatabaseInfo();
            ErrorLogging.Info("Verify DB script progress");
            bool schemaOutDate = false;
            try
            {
                schemaOutDate = General.SchemaVersionUpToDate(ref schemaversion);
            }
            catch { /* Silent */ }
            // The update flag is true when the schema check returned false or threw, or the scan
            // server is unavailable.
            context.Application["updateinprogress"] = !schemaOutDate || !General.ScanServerAvailable();
            HttpContext.Current.Application["sessionInitiated"] = false;


            // When an update is pending, Global.Application_Start is skipped here and run later
            // from Application_BeginRequest once the checks pass.
            if ((bool)context.Application["updateinprogress"] == false)
            {
                General.SetIISExpressVersion(iisexpress);
                Global.Application_Start(sender, e);
            }
            ErrorLogging.Info("Encrypt ConnectionString");
            // Connection-string encryption runs whether or not an update is pending.
            PasswordChanger.EncryptConnectionString();
        }

        private void Session_Start(object sender, EventArgs e)
        {
            ErrorLogging.Info("Execution Session_Start()");
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            // The shared lock object serializes changes to the per-session dictionary; a repeated
            // session ID raises its count, for example from 1 to 2.
            lock (CacheController.GetFromCache(CacheItem.SessionLocker))
            {
                Dictionary<string, int> sessions = (Dictionary<string, int>)CacheController.GetFromCache(CacheItem.SessionCount);
                if (sessions.ContainsKey(Session.SessionID))
                {
                    sessions[Session.SessionID] = sessions[Session.SessionID] + 1;
                }
                else
                {
                    sessions.Add(Session.SessionID, 1);
                }
            }
            HttpContext context = HttpContext.Current;
            // If an update is pending, Global.Session_Start is deferred until AcquireRequestState
            // sees both flags false.
            if ((bool)context.Application["updateinprogress"] == false)
            {
                Global.Session_Start(sender, e);
                HttpContext.Current.Application["sessionInitiated"] = true;
            }

            if (base.Application["error"] != null) throw (Exception)base.Application["error"];
        }

        private void Application_Error(object sender, EventArgs e)
        {
            // Error and session-end handling add nothing here and are passed straight to Global.
            Global.Application_Error(sender, e);
        }

        private void Session_End(object sender, EventArgs e)
        {
            Global.Session_End(sender, e, Session, Application, false);
        }
    }
}
