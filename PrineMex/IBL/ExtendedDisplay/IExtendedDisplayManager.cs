using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.ExtendedDisplay
{
    /// <summary>
    /// Adds what the device catalog knows of a screen's model to its asset.
    /// </summary>
    public interface IExtendedDisplayManager
    {
        void ExtendDisplayData(string model, string manufacturer, int assetId, IDbContext dbContext);
    }
}
