using System;
using System.Collections.Generic;
using System.Data;
using PrineMex.Domain.HyperV;
using PrineMex.Domain.Scanning;
using PrineMex.Domain.SQL_Server;
using PrineMex.Domain.WindowsCluster;

namespace PrineMex.Utilities.Data
{
    /// <summary>
    /// One section of a scan document as it is saved: the asset's stored rows (RstOriginal), the
    /// rows read from the document (RstNewscan, of the same columns) or the typed objects of the
    /// sections that have their own managers, and the section's start on the database clock.
    /// </summary>
    public class ExtractedXmlData
    {
        public ExtractedXmlData(string section, string table, DateTime lastUptimeScan, bool isLsPush, DataTable rstOriginal, IDateTimeService dateTimeService)
        {
            Section = section;
            Table = table;
            LastUptimeScan = lastUptimeScan;
            IsLsPush = isLsPush;
            RstOriginal = rstOriginal;
            RstNewscan = rstOriginal.Clone();
            StartDate = dateTimeService.GetDatabaseDateTime();
        }

        public string Section { get; }
        public string Table { get; }
        public bool IsLsPush { get; }
        public DateTime StartDate { get; }
        public DateTime LastUptimeScan { get; }
        public DateTime? NewLastUptimeScan { get; set; }
        public DataTable RstOriginal { get; }
        public DataTable RstNewscan { get; }
        public List<SqlServer> SqlServers { get; } = new List<SqlServer>();
        public List<WindowsCluster> WindowsClusters { get; } = new List<WindowsCluster>();
        public WindowsClusterLogs WindowsClusterLogs { get; } = new WindowsClusterLogs();
        public HyperVLogs HyperVLogs { get; } = new HyperVLogs();
        public List<PushScanningSoftware> Software { get; set; } = new List<PushScanningSoftware>();
    }
}
