using System;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// One asset name excluded from scanning (TsysDonotscan.AssetName).
    /// </summary>
    public class TsysDoNotScanCachedRow
    {
        public string Id { get; set; }

        /// <summary>
        /// Whether the asset name is the excluded one, in any case.
        /// </summary>
        public bool IsMatch(string assetName)
        {
            return string.Equals(Id?.Trim(), assetName?.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
