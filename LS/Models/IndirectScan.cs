using System;
using LS.Enums;

namespace LS.Models
{
    /// <summary>The last time a scan of another asset gathered data of this asset (tblIndirectScan).</summary>
    public class IndirectScan
    {
        public int AssetId;
        public ScannedBy ScannedById;
        public DateTime LastChanged;
    }
}
