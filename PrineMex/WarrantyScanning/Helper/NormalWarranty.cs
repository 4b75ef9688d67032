/*
 * Holds an asset for a single warranty lookup with its flags: ScanningAsset and ForceStartDate are
 * fixed at construction, ForceHpe can be set afterwards.
 */
using PrineMex.Domain.Scanning;

namespace PrineMex.WarrantyScanning.Helper
{
    /// <summary>
    /// An asset queued for a one-by-one warranty lookup.
    /// </summary>
    public class NormalWarranty
    {
        public NormalWarranty(IScanningAsset scanningAsset, bool forceStartDate = false)
        {
            this.ScanningAsset = scanningAsset;
            this.ForceStartDate = forceStartDate;
        }

        public IScanningAsset ScanningAsset { get; }

        public bool ForceStartDate { get; }

        public bool ForceHpe { get; set; }
    }
}
