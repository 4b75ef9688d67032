using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.ExtendedDisplay
{
    /// <summary>
    /// What the device catalog adds to the assets' screens (tblExtendedDisplayUni, which
    /// tblAssetCustom.ExtendedDisplayUniId points at).
    /// </summary>
    public interface IExtendedDisplayManager
    {
        void RemoveAllExtendedDisplayData(IDbContext dbContext);
    }
}
