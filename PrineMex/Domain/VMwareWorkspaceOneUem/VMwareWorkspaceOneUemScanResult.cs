/*
 * Carries the organization groups that a Workspace One UEM scan returned.
 */
using System.Collections.Generic;

namespace PrineMex.Domain.VMwareWorkspaceOneUem
{
    public class VMwareWorkspaceOneUemScanResult
    {
        public List<VMwareWorkspaceOneUemOrganizationGroup> OrganizationGroups { get; set; }
    }
}
