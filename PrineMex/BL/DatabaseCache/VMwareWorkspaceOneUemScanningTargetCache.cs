using System.Collections.Generic;
using PrineMex.DL;
using PrineMex.Domain.ScanningTargets;
using PrineMex.IDL.ScanningTargets;

namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// The VMware Workspace One UEM scanning targets, read once and again on ForceUpdate.
    /// </summary>
    public class VMwareWorkspaceOneUemScanningTargetCache
    {
        private readonly IVMwareWorkspaceOneUemScanningTargetRepository repository;
        private IList<VMwareWorkspaceOneUemScanningTarget> cachedItems;

        public VMwareWorkspaceOneUemScanningTargetCache(IVMwareWorkspaceOneUemScanningTargetRepository repository)
        {
            this.repository = repository;
        }

        public IList<VMwareWorkspaceOneUemScanningTarget> CachedItems => cachedItems ?? ForceUpdate();

        public IList<VMwareWorkspaceOneUemScanningTarget> ForceUpdate()
        {
            using (var context = new DatabaseContext())
            {
                return cachedItems = repository.GetAll(context);
            }
        }
    }
}
