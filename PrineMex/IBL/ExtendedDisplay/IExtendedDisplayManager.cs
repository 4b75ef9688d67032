using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.ExtendedDisplay
{
    /// <summary>
    /// Adds what the device catalog knows of a screen's model to its asset.
    /// </summary>
    public interface IExtendedDisplayManager
    {
        void ExtendDisplayData(string model, string manufacturer, int assetId, IDbContext dbContext);
        /// <summary>Removes what the catalog added to the assets' screens (tblExtendedDisplayUni, which tblAssetCustom.ExtendedDisplayUniId points at).</summary>
        void RemoveAllExtendedDisplayData(IDbContext dbContext);
    }
}
