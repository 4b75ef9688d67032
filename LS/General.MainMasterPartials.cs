using System;
using System.Data;
using System.Linq;
using LS.Enums;
using LS.Models.Cloud;

namespace LS
{
    public static partial class General
    {
        /// <summary>The height in pixels of the top bar (header and navigation bar) above every page's content.</summary>
        public static int GetMenuHeight()
        {
            return 96;
        }

        /// <summary>A database value as text to show: "" for none.</summary>
        public static string MakeTextok(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        /// <summary>The lowest version among the scan servers' services ("" where there is none), for the update check.</summary>
        public static string GetLowestServiceVersion()
        {
            Version lowest = null;
            foreach (DataRow row in DB.ExecuteDataset("SELECT Version FROM tsysASServers").Rows)
            {
                Version version;
                if (Version.TryParse(MakeTextok(row["Version"]), out version) && (lowest == null || version < lowest)) lowest = version;
            }
            return lowest == null ? "" : lowest.ToString();
        }

        /// <summary>The auto-update page is offered to the users who may change the configuration.</summary>
        public static bool ShowAutoUpdate()
        {
            return User.Current().IsInRole(Permission.Configuration);
        }

        /// <summary>The integrations page of the linked cloud site; "#" where the installation isn't linked.</summary>
        public static string GetIntegrationUrl(string cloudSiteName)
        {
            return string.IsNullOrEmpty(cloudSiteName) ? "#" : CloudInfoType.Integrations.GetCloudUrl(cloudSiteName);
        }
    }
}
