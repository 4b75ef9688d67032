/*
 * Bundles what the failure handling of a deployment pass works with: the package, the database,
 * scan configuration and clock services, the exception, the log row being filled, the outcome
 * fields, and the WMI scope path, connection options and result text.
 */
using System;
using System.Management;
using System.Text;
using PrineMex.BL;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;

namespace PrineMex.Domain.Deployment
{
    /// <summary>
    /// The state of a deployment pass when it failed.
    /// </summary>
    public class DeploymentErrorContext
    {
        public DeploymentPackage Package { get; set; }
        public IDB Database { get; set; }
        public IScanConfig ScanConfig { get; set; }
        public IDateTimeService DateTimeService { get; set; }
        public Exception Exception { get; set; }
        public DeploymentLogging Logging { get; set; }
        public int ErrorCode { get; set; }
        public bool Success { get; set; }
        /// <summary>
        /// Typed object, like DeploymentLogging.LastStepID, so it can hold DBNull as well as a step
        /// number.
        /// </summary>
        public object LastStepId { get; set; }
        public string ScopePath { get; set; }
        public ConnectionOptions ConnectionOptions { get; set; }
        public StringBuilder Result { get; set; }
    }
}
