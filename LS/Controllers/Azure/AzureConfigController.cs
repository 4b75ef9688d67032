/*
 * Lists the Azure scanning targets through a new ScanningTargetRepository made on each call.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.Azure;

namespace LS.Controllers.Azure
{
    public class AzureConfigController
    {
        public List<AzureScanningTarget> GetAllScanningTargets(string filter)
        {
            return new ScanningTargetRepository().GetScanningTargets<AzureScanningTarget>(null, null);
        }
    }
}
