/*
 * Three small readers of scan settings: the files and registry values a computer scan looks for,
 * and the workgroups this server scans. Each GetData opens a new connection, reads only enabled
 * rows and returns a fresh list. Changes to the tables therefore show on the next call. The
 * cached-row classes only carry the column values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Utilities;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The files that a computer scan looks for (tsysFiles, enabled), read on each GetData.
    /// </summary>
    public class TsysFilesCache
    {
        public IEnumerable<TsysFilesCachedRow> GetData()
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (DataTable table = DB.Instance.ExecuteDataset(connection, "SELECT Searchfile FROM tsysFiles WHERE Enabled = 1"))
            {
                // The list is built before the using blocks dispose the table and connection; an
                // empty table gives an empty list.
                return table.Rows.Cast<DataRow>().Select(row => new TsysFilesCachedRow { Path = Utils.FixDbNull<string>(row["Searchfile"]) }).ToList();
            }
        }
    }

    /// <summary>
    /// The Searchfile value of one enabled tsysFiles row.
    /// </summary>
    public class TsysFilesCachedRow
    {
        public string Path { get; set; }
    }

    /// <summary>
    /// The registry values that a computer scan reads (tsysRegistry, enabled), read on each GetData.
    /// </summary>
    public class TsysRegistryCache
    {
        public IEnumerable<TsysRegistryCachedRow> GetData()
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (DataTable table = DB.Instance.ExecuteDataset(connection, "SELECT Rootkey, RegPath, Regvalue FROM tsysRegistry WHERE Enabled = 1"))
            {
                // Root key, path and value name are passed on as stored, without being split or
                // checked here.
                return table.Rows.Cast<DataRow>().Select(row => new TsysRegistryCachedRow
                {
                    RootKey = Utils.FixDbNull<string>(row["Rootkey"]), Path = Utils.FixDbNull<string>(row["RegPath"]), Value = Utils.FixDbNull<string>(row["Regvalue"])
                }).ToList();
            }
        }
    }

    /// <summary>
    /// One enabled tsysRegistry row, holding its Rootkey, RegPath and Regvalue.
    /// </summary>
    public class TsysRegistryCachedRow
    {
        public string RootKey { get; set; }
        public string Path { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// The workgroups that this server scans (tsysASWorkgroups, enabled), read on each GetData.
    /// </summary>
    public class TsysAsWorkgroupsCache
    {
        private readonly IScanConfig scanConfig;

        public TsysAsWorkgroupsCache(IScanConfig scanConfig)
        {
            this.scanConfig = scanConfig;
        }

        public IEnumerable<TsysAsWorkgroupsCachedRow> GetData()
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            using (DataTable table = DB.Instance.ExecuteDataset(connection, "SELECT Workgroup, ScanNow, LastScanned FROM tsysASWorkgroups WHERE Servername = @servername AND Enabled = 1",
                       DB.Instance.NewDBParameter("@servername", scanConfig.ThisServer)))
            {
                // The workgroup name serves as Id, and a null LastScanned stays null.
                return table.Rows.Cast<DataRow>().Select(row => new TsysAsWorkgroupsCachedRow
                {
                    Id = Utils.FixDbNull<string>(row["Workgroup"]), ScanNow = Utils.FixDbNull<bool>(row["ScanNow"]),
                    LastScanned = row["LastScanned"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(row["LastScanned"])
                }).ToList();
            }
        }
    }

    /// <summary>
    /// One workgroup of this server; unlike a directory-scan schedule, it carries no interval.
    /// </summary>
    public class TsysAsWorkgroupsCachedRow
    {
        public string Id { get; set; }
        public bool ScanNow { get; set; }
        public DateTime? LastScanned { get; set; }
    }
}
