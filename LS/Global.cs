/*
 * Application_Start fills the application state and the cache from configuration and the database:
 * an empty store of failed logons with its lock object, the running-sessions dictionary with its
 * lock object, the HTTPS and banner settings, the helpdesk setup and look tables, the languages,
 * the license and the helpdesk shortcuts. Session_Start and Session_End add and remove the current
 * session's user in that dictionary under its lock, and both return at once where the lock is
 * absent, so they rely on Application_Start having run. SetDatabaseInfo records whether the
 * "ralvorixdb" connection uses SQL Server, which IsSqlServer reads back from the cache.
 * Application_Error logs the server's last error with the raw URL.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;
using LS.Controllers;
using LS.Enums;
using LS.Models;

namespace LS
{
    /// <summary>
    /// What the application's Global.asax hands on: start, requests, sessions and errors.
    /// </summary>
    public static class Global
    {
        public static ConnectionStringSettingsCollection ConnectionStrings
        {
            get { return ConfigurationManager.ConnectionStrings; }
        }

        /// <summary>False where the connection string points at the embedded Compact database.</summary>
        public static bool IsSqlServer
        {
            // A null from the cache, as before SetDatabaseInfo has stored its answer, counts as
            // SQL Server.
            get { return (bool)(CacheController.GetFromCache(CacheItem.IsSqlServer) ?? true); }
        }

        public static void SetDatabaseInfo()
        {
            string provider = ConnectionStrings["ralvorixdb"].ProviderName ?? "";
            // Any provider name without "SqlServerCe" in it, in any case, counts as SQL Server, a
            // missing one too (null becomes ""); "System.Data.SqlServerCe.4.0" gives false.
            bool isSqlServer = provider.IndexOf("SqlServerCe", StringComparison.OrdinalIgnoreCase) < 0;
            CacheController.SetCacheItem(CacheItem.IsSqlServer, isSqlServer);
            HttpContext.Current.Application["IsSqlServer"] = isSqlServer;
            HttpContext.Current.Application["connectionstring"] = ConnectionStrings["ralvorixdb"].ConnectionString;
        }

        public static void Application_Start(object sender, EventArgs e)
        {
            HttpApplicationState application = HttpContext.Current.Application;
            CacheController.SetCacheItem(CacheItem.FailedLogonAttempts, new Dictionary<string, string>());
            CacheController.SetCacheItem(CacheItem.FailedLogonAttemptsLock, new object());
            application["runningSessions"] = new Dictionary<string, WebUser>();
            application["lock_runningSessions"] = new object();
            // Rows[0] needs tsysConfig to hold a row, and the bool casts below need ForceHttps and
            // showbanner to be non-null.
            DataRow config = DB.ExecuteDataset("SELECT TOP 1 ForceHttps, HttpsPort, banner, showbanner FROM tsysConfig").Rows[0];
            application["forceHttps"] = (bool)config["ForceHttps"];
            // A NULL port is stored as a null byte? rather than as 0.
            application["httpsPort"] = config["HttpsPort"] == DBNull.Value ? (byte?)null : Convert.ToByte(config["HttpsPort"]);
            // With showbanner off the banner is stored as an empty string.
            application["banner"] = (bool)config["showbanner"] ? config["banner"].ToString() : "";
            application["hdsetup"] = DB.ExecuteDataset("SELECT * FROM htblhdsetup");
            application["hdlook"] = DB.ExecuteDataset("SELECT * FROM htblhdlook");
            application["webversion"] = General.GetWebversion(true);
            application["LanguageUpdate"] = DateTime.UtcNow.Ticks;
            CacheController.SetCacheItem(CacheItem.Translations, Enum.GetValues(typeof(Language)).Cast<Language>()
                .ToDictionary(language => (int)language, language => new LanguageModel { Name = language.ToString(), Enabled = true }));
            CacheController.SetCacheItem(CacheItem.KBCategories, new object());
            CacheController.SetCacheItem(CacheItem.KBArticles, new object());
            // Languages gets the very dictionary object stored under Translations just above.
            CacheController.SetCacheItem(CacheItem.Languages, CacheController.GetFromCache(CacheItem.Translations));
            CacheController.SetCacheItem(CacheItem.Language, TranslationController.GetAllLanguages());
            CacheController.SetCacheItem(CacheItem.EnabledLanguages, TranslationController.GetAllLanguages());
            CacheController.SetCacheItem(CacheItem.LangsCulturesDict, TranslationController.GetAllLanguages());
            // This reads the first row of the htblhdsetup table loaded above, so it must come
            // after that load, and the table must not be empty.
            application["personalfooter"] = (bool)((DataTable)application["hdsetup"]).Rows[0]["personalfooter"];
            License.Current();
            CacheController.SetCacheItem(CacheItem.Shortcuts, Controllers.Helpdesk.HDShortcutController.Load());
        }

        public static void Application_BeginRequest(object sender, EventArgs e)
        {
        }

        public static void Application_AcquireRequestState(object sender, EventArgs e)
        {
        }

        /// <summary>Lists the session's user among the running sessions.</summary>
        public static void Session_Start(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            // Without a session, or before Application_Start has created the lock object, no
            // session is recorded.
            if (context.Session == null || context.Application["lock_runningSessions"] == null) return;
            User user = User.Current();
            lock (context.Application["lock_runningSessions"])
            {
                var sessions = (Dictionary<string, WebUser>)context.Application["runningSessions"];
                // The indexer replaces an entry already held for this session ID instead of
                // throwing.
                sessions[context.Session.SessionID] = new WebUser { UserDomain = user.UserDomain, UserName = user.UserName, IP = context.Request.UserHostAddress, AgentId = user.AgentId,
                    Displayname = user.Displayname, WebRoles = user.WebRoles };
            }
        }

        public static void Session_End(object sender, EventArgs e, HttpSessionState session, HttpApplicationState application, bool loggedOut)
        {
            // The same guard as in Session_Start: nothing is removed before Application_Start has
            // run.
            if (application["lock_runningSessions"] == null) return;
            lock (application["lock_runningSessions"])
            {
                ((Dictionary<string, WebUser>)application["runningSessions"]).Remove(session.SessionID);
            }
        }

        public static void Application_Error(object sender, EventArgs e)
        {
            Exception ex = HttpContext.Current.Server.GetLastError();
            // A null last error is not logged.
            if (ex != null) ErrorLogging.LogToFile(ex, "Unhandled error on " + HttpContext.Current.Request.RawUrl);
        }
    }
}
