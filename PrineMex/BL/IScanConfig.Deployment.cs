/*
 * Adds the package deployment queues and a settable deployment thread count.
 */
using PrineMex.Domain.Deployment;

namespace PrineMex.BL
{
    public partial interface IScanConfig
    {
        PackageDeploymentQueues PackageDeploymentQueues { get; }
        int DeploymentThreads { get; set; }
    }
}
