/*
 * Returns the Microsoft 365 V2 scanning targets, asking a new ScanningTargetRepository on each
 * call for Office365V2ScanningTarget items, with both arguments null.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.Office365;

namespace LS.Controllers.Office365
{
    public static class Office365V2ScanningTargetController
    {
        public static List<Office365V2ScanningTarget> GetAllScanningTargets(string filter)
        {
            return new ScanningTargetRepository().GetScanningTargets<Office365V2ScanningTarget>(null, null);
        }
    }
}
