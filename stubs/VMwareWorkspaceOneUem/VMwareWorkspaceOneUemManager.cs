// Stand-in for the VMware Workspace One UEM (AirWatch) API, a remote service that can't be had
// here: it can't be reached, so every credential check answers ConnectionError and the scanning
// job records that on its target.
using System.Collections.Generic;
using PrineMex.Domain.VMwareWorkspaceOneUem;
using PrineMex.IBL.VMwareWorkspaceOneUem;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.HttpClient;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.VMwareWorkspaceOneUem
{
    public class VMwareWorkspaceOneUemManager : IVMwareWorkspaceOneUemManager
    {
        public CredentialCheckResult IsValidCredential(SystemCredential credential)
        {
            return CredentialCheckResult.ConnectionError;
        }

        public VMwareWorkspaceOneUemScanResult ScanTarget(string basicAuthenticationPair, string apiUrl, string apiKey)
        {
            throw new VMwareWorkspaceOneUemException("The VMware Workspace One UEM API at " + apiUrl + " can't be reached.");
        }

        public List<VMwareWorkspaceOneUemOrganizationGroup> SaveVMwareWorkspaceOneUemOrganizationGroups(List<VMwareWorkspaceOneUemOrganizationGroup> organizationGroups, IDbContext context)
        {
            throw new VMwareWorkspaceOneUemException("No organization group was read from the VMware Workspace One UEM API.");
        }
    }
}
