/*
 * Returns the Intune V2 scanning targets, asking a new ScanningTargetRepository on each call for
 * IntuneV2ScanningTarget items, with both arguments null.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.Intune;

namespace LS.Controllers.Intune
{
    public static class IntuneV2ScanningTargetController
    {
        public static List<IntuneV2ScanningTarget> GetAllScanningTargets(string filter)
        {
            return new ScanningTargetRepository().GetScanningTargets<IntuneV2ScanningTarget>(null, null);
        }
    }
}
