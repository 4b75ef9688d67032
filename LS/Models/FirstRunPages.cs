/*
 * Keeps each step of the first-run wizard as one shared instance with its navigation number, title
 * and page path under the site root. It also collects all seven steps in AllPossibleFirstRunPages
 * in ItemNumber order.
 */
using System.Collections.Generic;

namespace LS.Models
{
    /// <summary>The steps of the first-run wizard (~/Firstrun/Default.aspx); FirstRunNavigation.aspx picks those of a path.</summary>
    public static class FirstRunPages
    {
        /// <summary>
        /// ItemNumber counts from 0 and equals the step's index in AllPossibleFirstRunPages.
        /// </summary>
        public static readonly FirstRunPage ManagementType = new FirstRunPage { ItemNumber = 0, Name = "Management type", Page = "Firstrun/Default.aspx" };
        public static readonly FirstRunPage Welcome = new FirstRunPage { ItemNumber = 1, Name = "Welcome", Page = "Firstrun/Welcome.aspx" };
        public static readonly FirstRunPage ConfigureLogin = new FirstRunPage { ItemNumber = 2, Name = "Configure login", Page = "Firstrun/AdminCredentials.aspx" };
        public static readonly FirstRunPage ConfigureScanning = new FirstRunPage { ItemNumber = 3, Name = "Configure scanning", Page = "Firstrun/IpRanges.aspx" };
        public static readonly FirstRunPage Scan = new FirstRunPage { ItemNumber = 4, Name = "Scan", Page = "Firstrun/FirstrunScan.aspx" };
        public static readonly FirstRunPage CloudPrerequisites = new FirstRunPage { ItemNumber = 5, Name = "Prerequisites", Page = "Firstrun/CloudFirst/CloudPrerequisites.aspx" };
        public static readonly FirstRunPage CloudLogin = new FirstRunPage { ItemNumber = 6, Name = "Cloud login", Page = "Firstrun/CloudFirst/CloudLogin.aspx" };

        /// <summary>
        /// Static initializers run in textual order, so this list must stay below the steps; if it
        /// were moved above them, it would hold seven nulls.
        /// </summary>
        public static readonly List<FirstRunPage> AllPossibleFirstRunPages = new List<FirstRunPage>
        {
            ManagementType, Welcome, ConfigureLogin, ConfigureScanning, Scan, CloudPrerequisites, CloudLogin
        };
    }
}
