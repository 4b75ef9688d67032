using PrineMex.Domain;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Domain.Scanning;

namespace PrineMex.IBL.Linux
{
    /// <summary>
    /// Which Linux scans are saved through the Linux scanning manager: those of Linux assets that
    /// an SSH login scanned.
    /// </summary>
    public static class LinuxDetector
    {
        public static bool UsesLinuxScanningManager(ScanningAsset asset)
        {
            return asset.AssetType == AssetTypes.Linux && asset.LoginSucceeded;
        }
    }
}
