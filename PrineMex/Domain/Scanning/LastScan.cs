using System;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// When a scan step last ran on an asset and how long it took (a TsysLastscan row).
    /// </summary>
    public class LastScan
    {
        public int AssetID { get; set; }
        public int CFGcode { get; set; }
        public DateTime? Lasttime { get; set; }
        public decimal? Scantime { get; set; }
    }
}
