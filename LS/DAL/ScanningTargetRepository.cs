using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models;

namespace LS.DAL
{
    /// <summary>
    /// The cloud scanning targets that credentials can be mapped to. Only the Chrome OS, Workspace ONE UEM and Entra ID
    /// targets are kept (by the scanning service's tables); the other kinds have no table in this build and none is listed.
    /// </summary>
    public class ScanningTargetRepository
    {
        public List<T> GetScanningTargets<T>(string table, string nameColumn) where T : CloudScanningTarget, new()
        {
            if (table == null) return new List<T>();
            return DB.ExecuteDataset("SELECT Id" + (nameColumn == null ? "" : ", " + nameColumn + " AS Name") + " FROM " + table + " ORDER BY Id").Rows.Cast<DataRow>()
                .Select(r => new T { ScanningTargetId = System.Convert.ToInt32(r["Id"]), Name = nameColumn == null ? "#" + r["Id"] : r["Name"].ToString() }).ToList();
        }
    }
}
