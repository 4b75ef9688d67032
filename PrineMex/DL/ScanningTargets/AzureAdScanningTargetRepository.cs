/*
 * Reads every Azure AD scanning target, with its id, name and whether its scan is running, on the
 * context's connection.
 */
using System.Collections.Generic;
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.AzureAd;
using PrineMex.Utilities;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.ScanningTargets
{
    public class AzureAdScanningTargetRepository
    {
        public List<AzureAdScanningTarget> GetAll(IDbContext context)
        {
            using (DataTable data = DB.Instance.ExecuteDataset(context.Connection, "SELECT Id, Name, ScanIsRunning FROM tsysAzureAdScanningTargets"))
            {
                return Utils.DataTableToList<AzureAdScanningTarget>(data);
            }
        }
    }
}
