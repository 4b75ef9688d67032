using System.Collections.Generic;
using PrineMex.DL.Infrastructure;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.Repositories.Azure
{
    /// <summary>
    /// The network interfaces of Azure virtual machines and resource groups (tblAzureNetworkInterface).
    /// </summary>
    public class AzureNetworkInterfaceRepository
    {
        private readonly IDbContextFactory contextFactory;

        public AzureNetworkInterfaceRepository(IDbContextFactory contextFactory)
        {
            this.contextFactory = contextFactory;
        }

        public void UnlinkVirtualMachineInterfaces(IEnumerable<int> virtualMachineIds, IDbContext context)
        {
            Unlink("AzureVirtualMachineId", virtualMachineIds, context);
        }

        public void UnlinkResourceGroupInterfaces(IEnumerable<int> resourceGroupIds, IDbContext context)
        {
            Unlink("AzureResourceGroupId", resourceGroupIds, context);
        }

        /// <summary>
        /// Clears the link of the interfaces to the given machines or groups, on the context given,
        /// else on one of its own.
        /// </summary>
        private void Unlink(string column, IEnumerable<int> ids, IDbContext context)
        {
            string list = string.Join(",", ids);
            if (list.Length == 0)
            {
                return;
            }

            using (IDbContext own = context == null ? contextFactory.Create() : null)
            {
                DB.Instance.ExecuteNonQuery((context ?? own).Connection, $"UPDATE tblAzureNetworkInterface SET {column} = NULL WHERE {column} IN ({list})");
            }
        }
    }
}
