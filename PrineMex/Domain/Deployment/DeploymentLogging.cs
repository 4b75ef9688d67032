/*
 * Holds one deployment log row as plain settable properties. PackageDeployer fills one when a
 * deployment can't be started, with Errorcode -1, LastStepID 0 and Success false, and hands it to
 * DeploymentConfig.WriteDeploymentLog.
 */
namespace PrineMex.Domain.Deployment
{
    /// <summary>
    /// One row of the deployment log.
    /// </summary>
    public class DeploymentLogging
    {
        public int AssetID { get; set; }
        public int PackageID { get; set; }
        public int TypeID { get; set; }
        public string Servername { get; set; }
        public string Ipaddress { get; set; }
        public string Guid { get; set; }
        public string Version { get; set; }
        public int Errorcode { get; set; }
        public string Errormessage { get; set; }
        /// <summary>The last step reached; DBNull when every step ran.</summary>
        public object LastStepID { get; set; }
        public bool Success { get; set; }
        public bool IsVisible { get; set; }
        public int PackageScheduleID { get; set; }
        public string Executor { get; set; }
        public string ScheduleName { get; set; }
        public string Destination { get; set; }
        /// <summary>
        /// PackageDeployer fills this from the package's ExecutionMode.
        /// </summary>
        public int RunMode { get; set; }
    }
}
