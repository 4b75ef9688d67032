/*
 * Carries one page of deployment packages along with the page number, the page size and two
 * package counts for the pager.
 */
using System.Collections.Generic;
using LS.Models.Deployment;

namespace LS.Models.ViewModels
{
    /// <summary>A page of the deployment packages list (CurrentPackages.aspx).</summary>
    public class CurrentPackagesViewModel
    {
        public List<DeploymentPackage> Packages = new List<DeploymentPackage>();
        public int Page;
        public int MaxPackagesPerPage;
        public int PackagesCount;
        public int TotalPackagesCount;
    }
}
