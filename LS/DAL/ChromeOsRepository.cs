using System.Data;

namespace LS.DAL
{
    /// <summary>The Chrome OS devices of the assets (tblChromeOs) and their recent users (tblChromeOsRecentUsers).</summary>
    public class ChromeOsRepository
    {
        public DataTable GetChromeOsByAssetId(int assetId)
        {
            return DB.ExecuteDataset("SELECT * FROM tblChromeOs WHERE AssetID = @assetId", DB.NewDBParameter("@assetId", assetId));
        }

        /// <summary>The device's most recent user, with the directory user whose e-mail address or UPN it is.</summary>
        public DataTable GetChromeOsLastUser(int chromeOsId)
        {
            return DB.ExecuteDataset(@"SELECT TOP 1 tblChromeOsRecentUsers.Email, tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname
FROM tblChromeOsRecentUsers LEFT OUTER JOIN tblADusers ON LOWER(tblADusers.email) = LOWER(tblChromeOsRecentUsers.Email) OR LOWER(tblADusers.UPN) = LOWER(tblChromeOsRecentUsers.Email)
WHERE tblChromeOsRecentUsers.ChromeOsId = @id ORDER BY tblChromeOsRecentUsers.RecentUserId DESC", DB.NewDBParameter("@id", chromeOsId));
        }
    }
}
