using System.Collections.Generic;

namespace LS.Models.ViewModels
{
    /// <summary>The link with the cloud site's forms (LinkWithCloudSiteActions.aspx).</summary>
    public class CloudOptionsViewModel
    {
        public List<ScanServer> ScanServers = new List<ScanServer>();
        /// <summary>The servers that passed the cloud prerequisite checks.</summary>
        public List<string> SuccessfulScanservers = new List<string>();
        public List<PrerequisiteObject> PrerequisitesList = new List<PrerequisiteObject>();
        /// <summary>The only server passed the checks: it is the sync server with no choice.</summary>
        public bool ReadyToSync;
        /// <summary>Why the sign-in could not start; empty when it did.</summary>
        public string Error = "";
        public string UserCode = "";
        public string LoginEndPoint = "";
        public string LecWebsite = "";
        public string WorkingRegion = "";
        public string OrderReference = "";
    }
}
