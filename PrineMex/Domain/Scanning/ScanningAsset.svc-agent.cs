using PrineMex.Domain.Enums;

namespace PrineMex.Domain.Scanning
{
    public partial class ScanningAsset
    {
        /// <summary>What an agent's or LsPush's scan reports of the computer in its header.</summary>
        public string OScode { get; set; }
        public WindowsVersions WindowsVersion { get; set; }
        public string WindowsServicePack { get; set; }
        public string OSBuildNumber { get; set; }
        public string LoggedOnUserSID { get; set; }
        public string UserUpn { get; set; }
        public bool IsAzureAdJoined { get; set; }
        public string LsPushVersion { get; set; }
        /// <summary>The Version of the computer system product, which is the model of some makers.</summary>
        public string ComputerSystemProductVersion { get; set; }
    }
}
