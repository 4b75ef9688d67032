/*
 * Reads Chrome OS scanning targets from tsysChromeOsScanningTargets through a new
 * ScanningTargetRepository created on each call.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.ChromeOs;

namespace LS.Controllers.ChromeOs
{
    public class ChromeOsConfigController
    {
        public List<ChromeOsScanningTarget> GetAllScanningTargets(string filter)
        {
            return new ScanningTargetRepository().GetScanningTargets<ChromeOsScanningTarget>("tsysChromeOsScanningTargets", null);
        }
    }
}
