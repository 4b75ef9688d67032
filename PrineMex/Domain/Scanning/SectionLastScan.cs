using System;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// When one scan section (a TsysLastscan row) last ran on an asset.
    /// </summary>
    public class SectionLastScan
    {
        public DateTime LastScan { get; set; }
    }
}
