/*
 * Lists the auto-update statuses and maps a stored status name to its display text, colour and
 * icon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using LS.Extensions;

namespace LS.Enums
{
    /// <summary>The states of an auto-update (tsysAutoUpdateHistory.Status and tsysAutoUpdateVersions.Status hold their names).</summary>
    public enum AutoUpdateStatus
    {
        None,
        Downloaded,
        Installing,
        Installed,
        Aborted,
        Reverted,
        [Description("Manual update required")] ManualUpdateRequired
    }

    /// <summary>The statuses' names, descriptions, colours and icons (the history page names a status by its name).</summary>
    public static class AutoUpdateStatusMethods
    {
        /// <summary>
        /// These are member names, not descriptions, so passing "Manual update required" gets the
        /// default colour and icon.
        /// </summary>
        private static readonly string[] Failed = { "Aborted", "Reverted", "ManualUpdateRequired" };

        public static IEnumerable<string> GetAllStatuses()
        {
            return Enum.GetNames(typeof(AutoUpdateStatus));
        }

        public static string GetDescription(this string status)
        {
            AutoUpdateStatus value;
            // Parsing is by name and is case-sensitive. A number also parses, so "3" gives
            // Installed's description, and a string that doesn't parse is returned unchanged.
            return Enum.TryParse(status, out value) ? value.GetDescription() : status;
        }

        public static string GetColor(this string status)
        {
            // Statuses fall into three groups: the failed names, Installed, and everything else,
            // including None, Downloaded, Installing and unknown strings. GetIcon uses the same
            // grouping.
            return Failed.Contains(status) ? "#e3342f" : status == "Installed" ? "#38c172" : "#61656b";
        }

        public static string GetIcon(this string status)
        {
            return Failed.Contains(status) ? "bug.png" : status == "Installed" ? "online.png" : "software.png";
        }
    }
}
