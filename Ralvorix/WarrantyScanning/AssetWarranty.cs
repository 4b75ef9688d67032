using System.Collections.Generic;
using PrineMex.Domain.Scanning;

namespace Ralvorix.WarrantyScanning
{
    /// <summary>
    /// The warranties found for one asset of a batch lookup.
    /// </summary>
    public class AssetWarranty
    {
        public IScanningAsset ScanningAsset { get; set; }

        public List<Warranty> Warranties { get; set; }
    }
}
