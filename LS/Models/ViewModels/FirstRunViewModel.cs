using System.Collections.Generic;

namespace LS.Models.ViewModels
{
    /// <summary>The first-run wizard's state (~/Firstrun/Default.aspx): the path asked for and what is already set up.</summary>
    public class FirstRunViewModel
    {
        public List<FirstRunPage> AllPages = FirstRunPages.AllPossibleFirstRunPages;
        public string ServerName = "";
        public bool Classic;
        public bool ClassicOption;
        public bool AdvancedScanningConfig;
        public bool IsCloudTokenFileFound;
        public bool IsLicenseFilledIn;
        public bool AreAdminCredentialsFilledIn;
    }
}
