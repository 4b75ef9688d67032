using System;
using System.Data;
using PrineMex.IBL;
using PrineMex.Utilities.Data;

namespace PrineMex.BL
{
    /// <summary>
    /// The logons of users on assets (tblCPlogoninfo), one row a logon.
    /// </summary>
    public class LogonManager : ILogonManager
    {
        /// <summary>
        /// Stores the logon unless the asset has it already (same user and time); a scan without a
        /// user stores none.
        /// </summary>
        public void InsertLogonUserWithLogonTime(int assetId, string ipAddress, string domain, string userName, DateTime logonTime, IDbConnection connection, IDB db)
        {
            if (string.IsNullOrWhiteSpace(userName))
            {
                return;
            }

            IDbDataParameter[] Parameters() => new[]
            {
                db.NewDBParameter("@assetid", assetId), db.NewDBParameter("@domain", domain ?? string.Empty), db.NewDBParameter("@username", userName),
                db.NewDBParameter("@logontime", logonTime), db.NewDBParameter("@ip", (object)ipAddress ?? DBNull.Value)
            };
            if (db.ExecuteScalar(connection, "SELECT ID FROM tblCPlogoninfo WHERE AssetID = @assetid AND Domain = @domain AND Username = @username AND logontime = @logontime", Parameters()) == null)
            {
                db.ExecuteNonQuery(connection, "INSERT INTO tblCPlogoninfo (AssetID, Domain, Username, logontime, IPAddress) VALUES (@assetid, @domain, @username, @logontime, @ip)", Parameters());
            }
        }
    }
}
