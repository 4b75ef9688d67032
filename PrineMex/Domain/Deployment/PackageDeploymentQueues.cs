using System.Collections.Generic;
using PrineMex.Utilities.Collections;

namespace PrineMex.Domain.Deployment
{
    /// <summary>
    /// The deployments of this server: those scheduled and waiting for the deployer, and those started
    /// whose result is polled, keyed by the time (ticks) of their next poll. Each is used under its lock.
    /// </summary>
    public class PackageDeploymentQueues
    {
        public object PackageScheduleListLock { get; } = new object();
        public List<DeploymentPackage> PackageScheduleList { get; } = new List<DeploymentPackage>();
        public object PackageProcessListLock { get; } = new object();
        public List<DeploymentPackage> PackageProcessList { get; } = new List<DeploymentPackage>();
        public object DeploymentProcessPriorityQueueLock { get; } = new object();
        public KeyedPriorityQueue<DeploymentPackage> DeploymentProcessPriorityQueue { get; } = new KeyedPriorityQueue<DeploymentPackage>();
    }
}
