/*
 * Lists all VMware Workspace ONE UEM scanning targets and saves changes to one target, both
 * through the caller's IDbContext.
 */
using System.Collections.Generic;
using PrineMex.Domain.ScanningTargets;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL.ScanningTargets
{
    public interface IVMwareWorkspaceOneUemScanningTargetRepository
    {
        List<VMwareWorkspaceOneUemScanningTarget> GetAll(IDbContext context);
        void UpdateAndSave(VMwareWorkspaceOneUemScanningTarget target, IDbContext context);
    }
}
