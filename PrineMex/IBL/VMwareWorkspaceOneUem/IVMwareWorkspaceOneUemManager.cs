using System.Collections.Generic;
using PrineMex.Domain.VMwareWorkspaceOneUem;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.HttpClient;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.VMwareWorkspaceOneUem
{
    /// <summary>
    /// The VMware Workspace One UEM (AirWatch) API of a scanning target.
    /// </summary>
    public interface IVMwareWorkspaceOneUemManager
    {
        CredentialCheckResult IsValidCredential(SystemCredential credential);
        /// <summary>
        /// Reads the environment with the Base64 "user:password" pair at the API address and key.
        /// </summary>
        VMwareWorkspaceOneUemScanResult ScanTarget(string basicAuthenticationPair, string apiUrl, string apiKey);
        List<VMwareWorkspaceOneUemOrganizationGroup> SaveVMwareWorkspaceOneUemOrganizationGroups(List<VMwareWorkspaceOneUemOrganizationGroup> organizationGroups, IDbContext context);
    }
}
