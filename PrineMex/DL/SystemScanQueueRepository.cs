/*
 * Reads and appends tsysScanQueue rows through the injected IDB, always on the connection of the
 * context the caller passes. GetAll maps each row to a SystemScanQueue. Database nulls become
 * defaults through the Utils.FixDbNull helpers, and Type is cast to ScanQueueType. AddAndSave
 * inserts one row, and AddRangeAndSave calls it once per item.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.IDL;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL
{
    /// <summary>
    /// The targets queued for the scan servers (tsysScanQueue).
    /// </summary>
    public class SystemScanQueueRepository : ISystemScanQueueRepository
    {
        private readonly IDB db;

        public SystemScanQueueRepository(IDB db)
        {
            this.db = db;
        }

        public IEnumerable<SystemScanQueue> GetAll(IDbContext dbContext)
        {
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, "SELECT ID, Type, ScanTarget, ServerName FROM tsysScanQueue"))
            {
                // ToList runs the mapping before the using block disposes the table; a lazy Select
                // would read the rows only after that.
                return table.Rows.Cast<DataRow>().Select(row => new SystemScanQueue
                {
                    Id = Utils.FixDbNullInt(row["ID"]),
                    Type = (ScanQueueType)Utils.FixDbNullInt(row["Type"]),
                    ScanTarget = Utils.FixDbNull<string>(row["ScanTarget"]),
                    ServerName = Utils.FixDbNull<string>(row["ServerName"])
                }).ToList();
            }
        }

        public void AddAndSave(SystemScanQueue item, IDbContext dbContext)
        {
            // Id is not inserted. Type is written as its int value and the other two as they are.
            db.ExecuteNonQuery(dbContext.Connection, "INSERT INTO tsysScanQueue (Type, ScanTarget, ServerName) VALUES (@type, @target, @server)",
                db.NewDBParameter("@type", (int)item.Type), db.NewDBParameter("@target", item.ScanTarget), db.NewDBParameter("@server", item.ServerName));
        }

        public void AddRangeAndSave(IEnumerable<SystemScanQueue> items, IDbContext dbContext)
        {
            // An empty sequence inserts nothing. An insert that throws ends the loop, and the
            // items before it stay inserted.
            foreach (var item in items)
            {
                this.AddAndSave(item, dbContext);
            }
        }
    }
}
