using System.Data;

namespace LS.DAL
{
    /// <summary>The computers' local user accounts (tblUSERS).</summary>
    public class LocalUserRepository
    {
        /// <summary>The account <paramref name="username"/> of the computer named <paramref name="computername"/> (a local user's domain).</summary>
        public DataTable GetLocalUser(string computername, string username)
        {
            return DB.ExecuteDataset(@"SELECT TOP 1 tblUSERS.AssetID AS AssetId, tblUSERS.Name, tblUSERS.FullName AS Fullname, tblUSERS.SID AS Sid, tblUSERS.Disabled,
    tblUSERS.Lockout, tblUSERS.PasswordRequired, tblUSERS.BuildInAdmin
FROM tblUSERS INNER JOIN tblAssets ON tblAssets.AssetID = tblUSERS.AssetID
WHERE tblAssets.AssetName = @computername AND tblUSERS.Name = @username", DB.NewDBParameter("@computername", computername ?? ""), DB.NewDBParameter("@username", username ?? ""));
        }
    }
}
