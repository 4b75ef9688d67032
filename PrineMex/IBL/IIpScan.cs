using PrineMex.Utilities.BaseClasses;

namespace PrineMex.IBL
{
    /// <summary>
    /// The IP scan, as other scanners ask it about excluded asset types.
    /// </summary>
    public interface IIpScan
    {
        bool AssetTypeIsExcluded(AssetTypes e);
    }
}
