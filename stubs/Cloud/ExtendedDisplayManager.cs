// Stand-in for the cloud device catalog's monitor data (the specifications of a screen model that
// an asset's tblAssetCustom.ExtendedDisplayUniId points at). No catalog can be reached here, so a
// screen's model is looked up and found in none: the asset stays as it is. What an earlier catalog
// added is removed from the database (the cleanup's step).
using PrineMex.IBL.ExtendedDisplay;
using PrineMex.DL.Infrastructure;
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

        public void RemoveAllExtendedDisplayData(IDbContext dbContext)
        {
            DB.Instance.ExecuteNonQuery(dbContext.Connection, "UPDATE tblAssetCustom SET ExtendedDisplayUniId = NULL WHERE ExtendedDisplayUniId IS NOT NULL");
            DB.Instance.ExecuteNonQuery(dbContext.Connection, "DELETE FROM tblExtendedDisplayUni");
        }
    }
}
