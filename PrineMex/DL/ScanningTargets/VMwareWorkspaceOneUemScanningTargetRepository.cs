using System;
using System.Collections.Generic;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.ScanningTargets;
using PrineMex.IDL.ScanningTargets;
using PrineMex.Utilities;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.ScanningTargets
{
    public class VMwareWorkspaceOneUemScanningTargetRepository : IVMwareWorkspaceOneUemScanningTargetRepository
    {
        public List<VMwareWorkspaceOneUemScanningTarget> GetAll(IDbContext context)
        {
            using (var table = DB.Instance.ExecuteDataset(context.Connection, "SELECT Id, IntervalMinutes, LastScanned, ScanNow, ErrorText FROM tsysVMwareWorkspaceOneUemScanningTargets"))
            {
                return Utils.DataTableToList<VMwareWorkspaceOneUemScanningTarget>(table);
            }
        }

        public void UpdateAndSave(VMwareWorkspaceOneUemScanningTarget target, IDbContext context)
        {
            DB.Instance.ExecuteNonQuery(context.Connection, "UPDATE tsysVMwareWorkspaceOneUemScanningTargets SET LastScanned = @lastscanned, ScanNow = @scannow, ErrorText = @errortext WHERE Id = @id",
                DB.Instance.NewDBParameter("@lastscanned", (object)target.LastScanned ?? DBNull.Value), DB.Instance.NewDBParameter("@scannow", target.ScanNow),
                DB.Instance.NewDBParameter("@errortext", (object)target.ErrorText ?? DBNull.Value), DB.Instance.NewDBParameter("@id", target.Id));
        }
    }
}
