using PrineMex.DL.Infrastructure;
using PrineMex.Utilities.BaseClasses;

namespace PrineMex
{
    public static partial class AssetScanner
    {
        /// <summary>
        /// Records that the directory lists the asset at this address: its row is marked seen now.
        /// The method, description and the three switches of the call don't change that.
        /// </summary>
        public static void AddUpdateAssetADInfo(string ipAddress, ScanMethod scanMethod, string scanMethodDescription, bool priority, bool fromSchedule, bool forceFullRescan)
        {
            using (var connection = DB.Instance.NewDbConnection())
            {
                DB.Instance.ExecuteNonQuery(connection, "UPDATE tblAssets SET Lastseen = GETDATE() WHERE IPAddress = @ip", DB.Instance.NewDBParameter("@ip", ipAddress));
            }
        }
    }
}
