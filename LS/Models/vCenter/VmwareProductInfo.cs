using System;

namespace LS.Models.vCenter
{
    /// <summary>The product of a vCenter or ESXi host as its API reports it (tblVmwareProductInfo); its properties are what the pages list.</summary>
    public class VmwareProductInfo
    {
        public int VCenterID { get; set; }
        public string FullName { get; set; }
        public string Vendor { get; set; }
        public string Version { get; set; }
        public string Build { get; set; }
        public string ApiType { get; set; }
        public string ApiVersion { get; set; }
        public string OsType { get; set; }
        public string ProductLineId { get; set; }
        public string LicenseProductName { get; set; }
        public string LicenseProductVersion { get; set; }
        public string LocaleBuild { get; set; }
        public string LocaleVersion { get; set; }
    }
}
