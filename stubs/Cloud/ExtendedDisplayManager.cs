// Stand-in for the cloud device catalog's monitor data (the specifications of a screen model that
// an asset's tblAssetCustom.ExtendedDisplayUniId points at). No catalog can be reached here, so a
// screen's model is looked up and found in none: the asset stays as it is.
using PrineMex.IBL.ExtendedDisplay;
using PrineMex.Logging;
using Ralvorix.EF.Toolkit;

namespace PrineMex.Cloud
{
    public class ExtendedDisplayManager : IExtendedDisplayManager
    {
        public void ExtendDisplayData(string model, string manufacturer, int assetId, IDbContext dbContext)
        {
            Logger.LogSection(LogSection.Monitor, LogLevel.Trace, $"No device catalog here: no display data for {manufacturer} {model} (asset {assetId})");
        }
    }
}
