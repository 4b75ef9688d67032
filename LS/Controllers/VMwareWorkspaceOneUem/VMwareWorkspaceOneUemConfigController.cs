/*
 * Fetches Workspace ONE UEM scanning targets through a new repository per call, naming their table
 * but no column.
 */
using System.Collections.Generic;
using LS.DAL;
using LS.Models.VMwareWorkspaceOneUem;

namespace LS.Controllers.VMwareWorkspaceOneUem
{
    public class VMwareWorkspaceOneUemConfigController
    {
        public List<VMwareWorkspaceOneUemScanningTarget> GetAllScanningTargets(string filter)
        {
            return new ScanningTargetRepository().GetScanningTargets<VMwareWorkspaceOneUemScanningTarget>("tsysVMwareWorkspaceOneUemScanningTargets", null);
        }
    }
}
