/*
 * Returns the Microsoft 365 scanning targets, asking a new ScanningTargetRepository on each call
 * for Office365ScanningTarget items, with both arguments null.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.Office365;

namespace LS.Controllers.Office365
{
    public static class Office365ScanningTargetController
    {
        public static List<Office365ScanningTarget> GetAllScanningTargets(string filter)
        {
            return new ScanningTargetRepository().GetScanningTargets<Office365ScanningTarget>(null, null);
        }
    }
}
