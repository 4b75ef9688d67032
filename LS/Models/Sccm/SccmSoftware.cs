using System;

namespace LS.Models.Sccm
{
    /// <summary>A program installed on an SCCM client (tblSccmSoftware).</summary>
    public class SccmSoftware
    {
        public string DisplayName;
        public string Publisher;
        public string Version;
        public DateTime? InstallDate;
        public bool Is64Bit;
    }
}
