/*
 * Stores VMware Workspace ONE UEM scanning targets through the generic scanning-target repository,
 * which it points at the tsysVMwareWorkspaceOneUemScanningTargets table.
 */
using PrineMex.Domain.ScanningTargets;
using PrineMex.IDL.ScanningTargets;

namespace PrineMex.DL.ScanningTargets
{
    public class VMwareWorkspaceOneUemScanningTargetRepository : ScanningTargetRepository<VMwareWorkspaceOneUemScanningTarget>, IVMwareWorkspaceOneUemScanningTargetRepository
    {
        public VMwareWorkspaceOneUemScanningTargetRepository()
            : base("tsysVMwareWorkspaceOneUemScanningTargets")
        {
        }
    }
}
