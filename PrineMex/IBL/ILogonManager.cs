using System;
using System.Data;
using PrineMex.Utilities.Data;

namespace PrineMex.IBL
{
    /// <summary>
    /// The logons of users on assets (tblCPlogoninfo).
    /// </summary>
    public interface ILogonManager
    {
        void InsertLogonUserWithLogonTime(int assetId, string ipAddress, string domain, string userName, DateTime logonTime, IDbConnection connection, IDB db);
    }
}
