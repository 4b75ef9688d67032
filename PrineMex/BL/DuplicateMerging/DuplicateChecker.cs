using System;
using System.Data;
using PrineMex.Domain.Scanning;
using PrineMex.IBL.DuplicateMerging;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Data;

namespace PrineMex.BL.DuplicateMerging
{
    /// <summary>
    /// Looks for a stored asset that a device found by an IP scan duplicates: a Windows computer
    /// with its MAC (the device is then not stored beside it), or the same device stored under
    /// another key (found by MAC: the row then takes the new key).
    /// </summary>
    public class DuplicateChecker : IDuplicateChecker
    {
        private readonly IDB db;

        public DuplicateChecker(IDB db)
        {
            this.db = db;
        }

        public DuplicateCheckResult? CheckForDuplicates(ScanningAsset asset, IDbConnection conn)
        {
            if (string.IsNullOrWhiteSpace(asset.Mac))
            {
                return DuplicateCheckResult.NoDuplicate;
            }

            try
            {
                db.OpenConn(conn);
                using (DataTable table = db.ExecuteDataset(conn, "SELECT AssetID, AssetUnique, Assettype FROM tblAssets WHERE Mac = @mac AND AssetUnique <> @unique",
                           db.NewDBParameter("@mac", asset.Mac), db.NewDBParameter("@unique", asset.AssetUnique ?? string.Empty)))
                {
                    if (table.Rows.Count == 0)
                    {
                        return DuplicateCheckResult.NoDuplicate;
                    }

                    var row = table.Rows[0];
                    if (Utils.FixDbNullInt(row["Assettype"]) == (int)AssetTypes.Windows && asset.AssetType != AssetTypes.Windows)
                    {
                        return DuplicateCheckResult.DeleteScanAssetTypeChanged;
                    }

                    asset.AssetIdNumeric = Utils.FixDbNullInt(row["AssetID"]);
                    return DuplicateCheckResult.AssetUniqueChanged;
                }
            }
            catch (Exception ex)
            {
                Logger.LogSection(LogSection.IPScanUpdate, LogLevel.Error, asset, ex, "Error while checking duplicates");
                return DuplicateCheckResult.InsertErrorFound;
            }
        }
    }
}
