/*
 * Lists the targets of the scans in tsysCurrentScans through the injected IDB.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.Domain.Scanning;
using PrineMex.IDL;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL
{
    /// <summary>
    /// The scans that wait or run (tsysCurrentScans), by target.
    /// </summary>
    public class ScanningQueueStatusRepository : IScanningQueueStatusRepository
    {
        private readonly IDB db;

        public ScanningQueueStatusRepository(IDB db)
        {
            this.db = db;
        }

        public IEnumerable<ScanningQueueStatus> GetAll(IDbContext dbContext)
        {
            using (DataTable table = db.ExecuteDataset(dbContext.Connection, "SELECT target FROM tsysCurrentScans"))
            {
                // ToList runs the projection inside the using block, so the result no longer needs
                // the DataTable. A NULL target comes through whatever FixDbNull makes of it.
                return table.Rows.Cast<DataRow>().Select(row => new ScanningQueueStatus { Target = Utils.FixDbNull<string>(row["target"]) }).ToList();
            }
        }
    }
}
