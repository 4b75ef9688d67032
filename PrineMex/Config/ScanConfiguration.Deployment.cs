/*
 * Holds the package deployment queues, created with the configuration, and a deployment thread
 * count.
 */
using PrineMex.Domain.Deployment;

namespace PrineMex.Config
{
    public partial class ScanConfiguration
    {
        public PackageDeploymentQueues PackageDeploymentQueues { get; } = new PackageDeploymentQueues();
        public int DeploymentThreads { get; set; }
    }
}
