/*
 * Fetches SCCM scanning targets through a new repository per call, passing no table or column
 * names.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.Sccm;

namespace LS.Controllers.Sccm
{
    public class SccmConfigController
    {
        public List<SccmScanningTarget> GetAllScanningTargets(string filter)
        {
            return new ScanningTargetRepository().GetScanningTargets<SccmScanningTarget>(null, null);
        }
    }
}
