using System.Collections.Generic;
using System.Security;
using PrineMex.Domain.Scanning;

namespace PrineMex.Domain.Deployment
{
    /// <summary>
    /// One package deployment to one asset: the package, its schedule, the credentials and the
    /// progress of the result polling.
    /// </summary>
    public class DeploymentPackage
    {
        public DeploymentPackage()
        {
        }

        public DeploymentPackage(DeploymentPackage other)
        {
            PackageID = other.PackageID;
            PackageName = other.PackageName;
            Guid = other.Guid;
            ThisScanningAsset = other.ThisScanningAsset;
            SharePath = other.SharePath;
            ShareUserName = other.ShareUserName;
            UserName = other.UserName;
            Password = other.Password;
            CredShowName = other.CredShowName;
            Loops = other.Loops;
            Version = other.Version;
            Timeout = other.Timeout;
            StepCount = other.StepCount;
            CommandDic = other.CommandDic;
            IsVisible = other.IsVisible;
            PackageScheduleID = other.PackageScheduleID;
            ScheduleName = other.ScheduleName;
            Executor = other.Executor;
            Destination = other.Destination;
            ExecutionMode = other.ExecutionMode;
            Rescan = other.Rescan;
            ShutDown = other.ShutDown;
            ShutDownTime = other.ShutDownTime;
        }

        public int PackageID { get; set; }
        public string PackageName { get; set; }
        /// <summary>Names the scheduled task and the result key on the asset.</summary>
        public string Guid { get; set; }
        public ScanningAsset ThisScanningAsset { get; set; }
        public string SharePath { get; set; }
        public string ShareUserName { get; set; }
        public string UserName { get; set; }
        public SecureString Password { get; set; }
        public string CredShowName { get; set; }
        public int Loops { get; set; }
        public string Version { get; set; }
        /// <summary>Seconds the package may run.</summary>
        public int Timeout { get; set; }
        public int StepCount { get; set; }
        /// <summary>The command of each step, by step number.</summary>
        public Dictionary<int, string> CommandDic { get; set; } = new Dictionary<int, string>();
        public bool IsVisible { get; set; }
        public int PackageScheduleID { get; set; }
        public string ScheduleName { get; set; }
        public string Executor { get; set; }
        public string Destination { get; set; }
        public int ExecutionMode { get; set; }
        public bool Rescan { get; set; }
        /// <summary>0 none, 1 shut down, any other value restart.</summary>
        public int ShutDown { get; set; }
        public int ShutDownTime { get; set; }
    }
}
