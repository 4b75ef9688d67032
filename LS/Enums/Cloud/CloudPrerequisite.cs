using System.Collections.Generic;
using LS.Models;

namespace LS.Enums.Cloud
{
    /// <summary>The checks that a sync server must pass before the installation is linked with a cloud site (tsysPrerequisiteChecks,
    /// type Cloud: the server's service runs them).</summary>
    public static class CloudPrerequisite
    {
        /// <summary>Shown for a check that was not run because a check before it failed.</summary>
        public const string DependencyFailureDescription = "This check could not run because a check it depends on failed.";

        public static readonly PrerequisiteObject ScanningServerInternetAccess = new PrerequisiteObject { Number = 1, Name = "Internet access of the sync server",
            ErrorMessage = "The sync server cannot reach Ralvorix Cloud. Allow it internet access or add proxy settings.",
            AlternateErrorMessage = "The scanning service of the sync server is not running." };

        public static readonly PrerequisiteObject ScanningServerTls12 = new PrerequisiteObject { Number = 2, Name = "TLS 1.2 on the sync server",
            ErrorMessage = "TLS 1.2 is not enabled on the sync server.", AlternateErrorMessage = "The scanning service of the sync server is not running." };

        public static List<PrerequisiteObject> All
        {
            get { return new List<PrerequisiteObject> { ScanningServerInternetAccess, ScanningServerTls12 }; }
        }
    }
}
