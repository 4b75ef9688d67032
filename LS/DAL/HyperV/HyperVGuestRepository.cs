using System.Data;

namespace LS.DAL.HyperV
{
    /// <summary>The Hyper-V guests of the assets (tblHyperVGuest).</summary>
    public class HyperVGuestRepository
    {
        /// <summary>The guests that are the asset (on one host or, moved, on several).</summary>
        public DataTable GetHyperVGuestsByGuestAssetId(int guestAssetId)
        {
            return DB.ExecuteDataset(@"SELECT tblHyperVGuest.HyperVGuestID AS HyperVGuestId, tblHyperVGuest.Name, tblHyperVGuest.AssetID AS AssetId, tblAssets.AssetName AS HostName
FROM tblHyperVGuest INNER JOIN tblAssets ON tblAssets.AssetID = tblHyperVGuest.AssetID WHERE tblHyperVGuest.GuestAssetID = @assetId",
                DB.NewDBParameter("@assetId", guestAssetId));
        }
    }
}
