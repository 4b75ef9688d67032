using System;
using System.Collections.Generic;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.ScanningTargets;
using PrineMex.IDL.ScanningTargets;
using PrineMex.Utilities;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.ScanningTargets
{
    public class ChromeOsScanningTargetRepository : IChromeOsScanningTargetRepository
    {
        public List<ChromeOsScanningTarget> GetAll(IDbContext context)
        {
            using (var table = DB.Instance.ExecuteDataset(context.Connection, "SELECT Id, IntervalMinutes, LastScanned, ScanNow, ErrorText FROM tsysChromeOsScanningTargets"))
            {
                return Utils.DataTableToList<ChromeOsScanningTarget>(table);
            }
        }

        public void UpdateAndSave(ChromeOsScanningTarget target, IDbContext context)
        {
            DB.Instance.ExecuteNonQuery(context.Connection, "UPDATE tsysChromeOsScanningTargets SET LastScanned = @lastscanned, ScanNow = @scannow, ErrorText = @errortext WHERE Id = @id",
                DB.Instance.NewDBParameter("@lastscanned", (object)target.LastScanned ?? DBNull.Value), DB.Instance.NewDBParameter("@scannow", target.ScanNow),
                DB.Instance.NewDBParameter("@errortext", (object)target.ErrorText ?? DBNull.Value), DB.Instance.NewDBParameter("@id", target.Id));
        }
    }
}
