namespace LS.Models.ActiveDirectory
{
    /// <summary>
    /// A scanning server's scope of directory scanning (tsysASServers: SADDCOMP, SADDUSER, ScanLastLogon, REFRADCOMP,
    /// REFRADUSERS, ScanDisabledAzureAdUsers, RefreshAzureAdUserDetails), with the cleanup options that exclude a scope
    /// (RMDICOMP, RMDIUSER, RemoveDisabledAzureAdUsers).
    /// </summary>
    public class AdScanningOptions
    {
        public bool ScanDisabledComputers;
        public bool RemoveDisabledComputers;
        public bool ScanDisabledUsers;
        public bool RemoveDisabledUsers;
        public bool ScanLastLogon;
        public bool RefreshComputerDetails;
        public bool RefreshUserDetails;
        public bool ScanDisabledAzureAdUsers;
        public bool RemoveDisabledAzureAdUsers;
        public bool RefreshAzureAdUserDetails;
    }
}
