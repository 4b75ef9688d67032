/*
 * Reads Chrome OS devices and their parts by asset id or by ChromeOsId. The device and user
 * queries attach the directory user whose e-mail or UPN matches the device's annotated user or a
 * recent user's e-mail, comparing both sides in lower case. GetChromeOsAssetsByEmail works the
 * other way, from an e-mail to devices.
 */
using System.Data;

namespace LS.DAL
{
    /// <summary>The Chrome OS devices of the assets (tblChromeOs) and their recent users (tblChromeOsRecentUsers).</summary>
    public class ChromeOsRepository
    {
        public DataTable GetChromeOsByAssetId(int assetId)
        {
            // The OR join can match several directory users, each giving its own row, so TOP 1
            // keeps a single row. Where no directory user matches, the directory columns are null.
            return DB.ExecuteDataset(@"SELECT TOP 1 tblChromeOs.*, tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname FROM tblChromeOs
LEFT OUTER JOIN tblADusers ON LOWER(tblADusers.email) = LOWER(tblChromeOs.AnnotatedUser) OR LOWER(tblADusers.UPN) = LOWER(tblChromeOs.AnnotatedUser)
WHERE tblChromeOs.AssetID = @assetId", DB.NewDBParameter("@assetId", assetId));
        }

        /// <summary>The device's most recent user, with the directory user whose e-mail address or UPN it is.</summary>
        public DataTable GetChromeOsLastUser(int chromeOsId)
        {
            // Recent users are sorted with the highest RecentUserId first, so TOP 1 gives the row
            // with the highest id. A device with no recent users gives an empty table.
            return DB.ExecuteDataset(@"SELECT TOP 1 tblChromeOsRecentUsers.Email, tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname
FROM tblChromeOsRecentUsers LEFT OUTER JOIN tblADusers ON LOWER(tblADusers.email) = LOWER(tblChromeOsRecentUsers.Email) OR LOWER(tblADusers.UPN) = LOWER(tblChromeOsRecentUsers.Email)
WHERE tblChromeOsRecentUsers.ChromeOsId = @id ORDER BY tblChromeOsRecentUsers.RecentUserId DESC", DB.NewDBParameter("@id", chromeOsId));
        }

        public DataTable GetChromeOsVolumes(int chromeOsId)
        {
            return DB.ExecuteDataset("SELECT VolumeId, StorageFree, StorageTotal FROM tblChromeOsVolumes WHERE ChromeOsId = @id ORDER BY VolumeId", DB.NewDBParameter("@id", chromeOsId));
        }

        public DataTable GetChromeOsTpms(int chromeOsId)
        {
            return DB.ExecuteDataset(@"SELECT Family, FirmwareVersion, ManufacturerCode, SpecLevel, ModelNumber, VendorSpecific FROM tblChromeOsTpms
WHERE ChromeOsId = @id", DB.NewDBParameter("@id", chromeOsId));
        }

        /// <summary>The device's recent users, the latest first, with the directory user whose e-mail address or UPN each is.</summary>
        public DataTable GetChromeOsRecentUsers(int chromeOsId)
        {
            // Matches users the same way as GetChromeOsLastUser but without TOP 1, so a recent
            // user who matches two directory entries appears twice.
            return DB.ExecuteDataset(@"SELECT tblChromeOsRecentUsers.Email, tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname
FROM tblChromeOsRecentUsers LEFT OUTER JOIN tblADusers ON LOWER(tblADusers.email) = LOWER(tblChromeOsRecentUsers.Email) OR LOWER(tblADusers.UPN) = LOWER(tblChromeOsRecentUsers.Email)
WHERE tblChromeOsRecentUsers.ChromeOsId = @id ORDER BY tblChromeOsRecentUsers.RecentUserId DESC", DB.NewDBParameter("@id", chromeOsId));
        }

        public DataTable GetChromeOsActiveTimeRanges(int chromeOsId)
        {
            // Returns the active time ranges with the newest date first.
            return DB.ExecuteDataset("SELECT [Date], ActiveTime FROM tblChromeOsActiveTimeRanges WHERE ChromeOsId = @id ORDER BY [Date] DESC", DB.NewDBParameter("@id", chromeOsId));
        }

        public DataTable GetChromeOsAssetsByEmail(string email)
        {
            // The IN subquery lists each device once, however many of its recent-user rows carry
            // the e-mail, which is matched without regard to case. At most 50 devices are
            // returned, sorted by asset name.
            return DB.ExecuteDataset(@"SELECT TOP 50 tblAssets.AssetID, tblAssets.AssetName, tblChromeOs.OsVersion, tblChromeOs.Status, tblAssets.Description FROM tblChromeOs
INNER JOIN tblAssets ON tblAssets.AssetID = tblChromeOs.AssetID
WHERE tblChromeOs.ChromeOsId IN (SELECT ChromeOsId FROM tblChromeOsRecentUsers WHERE LOWER(Email) = LOWER(@email)) ORDER BY tblAssets.AssetName", DB.NewDBParameter("@email", email));
        }
    }
}
