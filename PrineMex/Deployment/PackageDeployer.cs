/*
 * Works on the deployment queues shared through IScanConfig.PackageDeploymentQueues, taking each
 * list's own lock for every read or write. CheckPackageDeployer empties the schedule list in one
 * locked step and then works on its copy, so packages scheduled meanwhile wait for the next call.
 * Each started package goes into two collections: the priority queue, keyed by its next poll time
 * in ticks, and the process list. DeploymentWaitForDeployer only counts the schedule list and
 * writes a debug line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32.TaskScheduler;
using PrineMex.BL;
using PrineMex.BL.Deployment;
using PrineMex.Domain.Deployment;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Strings;
using Ralvorix.Scanning;

namespace PrineMex.Deployment
{
    /// <summary>
    /// Starts the scheduled deployments on their assets: opens the asset's admin share with the
    /// package's account and registers a scheduled task named by the deployment's Guid that runs the
    /// deployment executable from there. A started deployment goes to the process queue, whose
    /// result DeploymentWorkflow polls every Timeout/20 seconds; one that can't be started is logged
    /// as failed and ended.
    /// </summary>
    public class PackageDeployer
    {
        public void CheckPackageDeployer(IDB db, IScanConfig conf, IFolderConnecter folderConnecter, IDateTimeService dateTimeService)
        {
            var deployQueues = conf.PackageDeploymentQueues;
            List<DeploymentPackage> packages;
            lock (deployQueues.PackageScheduleListLock)
            {
                // Copying and clearing under the same lock means no package is lost or taken twice
                // between the two steps.
                packages = deployQueues.PackageScheduleList.ToList();
                deployQueues.PackageScheduleList.Clear();
            }

            foreach (var package in packages)
            {
                var target = DeploymentConfig.ProcessScanDestination(package.ThisScanningAsset.ScanDestination, conf.ThisServer);
                try
                {
                    // The share is connected with the package's credentials first, and the
                    // executable is then started from that same share path.
                    var folder = $@"\\{target}\admin$";
                    folderConnecter.Connect(folder, package.UserName, package.Password);
                    // The password is converted from its SecureString for the task service. The
                    // last argument tells it whether the asset is older than Vista. The service is
                    // disposed once the task is added.
                    using (var taskService = new TaskService(target, package.UserName, null, package.Password.SecureStringToString(), package.ThisScanningAsset.IsPreWindowsVista))
                    {
                        // The task is named by the deployment's Guid, triggers at the local
                        // current time and gets the Guid as its argument.
                        taskService.AddTask(package.Guid, new TimeTrigger(DateTime.Now), new ExecAction($@"{folder}\remotedeployment_x.exe", package.Guid));
                    }

                    // The next poll is measured from database time, not local time. The double
                    // divisor keeps fractions: a Timeout of 30 gives 1.5 seconds, and 600 gives 30
                    // seconds.
                    var nextRun = dateTimeService.GetDatabaseDateTime().AddSeconds(package.Timeout / 20d).Ticks;
                    lock (deployQueues.DeploymentProcessPriorityQueueLock)
                    {
                        deployQueues.DeploymentProcessPriorityQueue.Add(nextRun, package);
                    }

                    lock (deployQueues.PackageProcessListLock)
                    {
                        deployQueues.PackageProcessList.Add(package);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure to connect, add the task or queue the package comes here. The
                    // row gets Errorcode -1 and LastStepID 0, and its message names the credential
                    // and share credential by display name.
                    var logging = new DeploymentLogging
                    {
                        AssetID = Convert.ToInt32(package.ThisScanningAsset.AssetID),
                        PackageID = package.PackageID,
                        TypeID = Convert.ToInt32(DeploymentConfig.Type.Deployment),
                        Servername = conf.ThisServer,
                        Ipaddress = package.ThisScanningAsset.IpAddress,
                        Guid = package.Guid,
                        Version = package.Version,
                        Errorcode = -1,
                        Errormessage = $"Couldn't start the deployment on {target}: {ex.Message} Credential: ({package.CredShowName}). ShareCredential: ({package.ShareUserName}).",
                        LastStepID = 0,
                        Success = false,
                        IsVisible = package.IsVisible,
                        PackageScheduleID = package.PackageScheduleID,
                        Executor = package.Executor,
                        ScheduleName = package.ScheduleName,
                        Destination = package.Destination,
                        RunMode = package.ExecutionMode
                    };
                    // The order is fixed: the message is logged, then the deployment is ended,
                    // then the log row is written.
                    Logger.LogSection(LogSection.Deployment, LogLevel.Info, logging.Errormessage, LoggingType.Log);
                    DeploymentConfig.EndDeployment(package, db, conf, dateTimeService);
                    DeploymentConfig.WriteDeploymentLog(logging, db, dateTimeService);
                }
            }
        }

        /// <summary>
        /// Notes the deployments that wait for the deployer.
        /// </summary>
        public static void DeploymentWaitForDeployer(IScanConfig conf, IDateTimeService dateTimeService)
        {
            var deployQueues = conf.PackageDeploymentQueues;
            int waiting;
            lock (deployQueues.PackageScheduleListLock)
            {
                // Only the count is read under the lock; logging happens after the lock is
                // released.
                waiting = deployQueues.PackageScheduleList.Count;
            }

            if (waiting > 0)
            {
                // The database time is formatted with the sortable "u" pattern.
                Logger.LogSection(LogSection.Deployment, LogLevel.Debug, $"{waiting} deployment(s) waiting for the deployer at {dateTimeService.GetDatabaseDateTime():u}", LoggingType.Log);
            }
        }
    }
}
