/*
 * Returns the Intune scanning targets by asking a new ScanningTargetRepository for
 * IntuneScanningTarget items, with both arguments null.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.Intune;

namespace LS.Controllers.Intune
{
    public class IntuneConfigController
    {
        public List<IntuneScanningTarget> GetAllScanningTargets(string filter)
        {
            return new ScanningTargetRepository().GetScanningTargets<IntuneScanningTarget>(null, null);
        }
    }
}
