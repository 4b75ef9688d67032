/*
 * Takes due deployments from a shared priority queue, where each entry's key is its due time in
 * ticks. Each one is handed, as a new package instance, to a worker that reads the result values
 * the installer writes under a per-package registry key on the target, using WMI. Once a Success
 * value appears, the worker reads the other values and then, in order, deletes the scheduled task,
 * rescans or shuts the asset down, ends the deployment and writes the log. While no result exists,
 * the package is requeued Timeout/20 seconds later; after 20 requeues it is treated as timed out
 * and its installer process is terminated. The queue and the process list are shared across
 * threads, and each is touched only under its own lock.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Security.Principal;
using System.Text;
using System.Threading;
using PrineMex.BL;
using PrineMex.BL.Deployment;
using PrineMex.Domain.Deployment;
using PrineMex.Domain.PerformanceCounters;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Strings;
using PrineMex;
using PrineMex.BaseClasses;
using PrineMex.Deployment;
using Microsoft.Win32.TaskScheduler;
using Task = System.Threading.Tasks.Task;
using ITaskHandler = PrineMex.Deployment.ITaskHandler;

/// <summary>
/// The deployment process.
/// </summary>
internal static class DeploymentWorkflow
{
    /// <summary>
    /// Resolved once from the container, the first time the class is used, and shared by every call
    /// to Deploy.
    /// </summary>
    private static readonly ITaskHandler TaskHandler = DiContainer.GetInstance<ITaskHandler>();

    /// <summary>
    /// Processes the deployments.
    /// </summary>
    /// <param name="db">
    /// The dB.
    /// </param>
    /// <param name="conf">
    /// The configuration.
    /// </param>
    /// <param name="dateTimeService">
    /// The date time service.
    /// </param>
    /// <returns>
    /// The <see cref="Task"/>.
    /// </returns>
    public static async Task StartPackageQueuePump(IDB db, IScanConfig conf, IDateTimeService dateTimeService)
    {
        // Makes culture-sensitive conversions and formatting on this thread independent of the
        // machine locale.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        try
        {
            // Snapshot of the process list size, taken under the list's lock; the loop below is
            // entered only when it is greater than zero.
            int count;
            var deployQueues = conf.PackageDeploymentQueues;
            lock (deployQueues.PackageProcessListLock)
            {
                //Checks if there are deployments in the process list
                count = deployQueues.PackageProcessList.Count;
            }

            while (count > 0)
            {
                // The key is the due time in ticks and the value is the package; a null pair means
                // nothing is processed on this pass.
                KeyValuePair<long, DeploymentPackage>? value;
                lock (deployQueues.DeploymentProcessPriorityQueueLock)
                {
                    //Gets the most ready available deployment
                    value = deployQueues.DeploymentProcessPriorityQueue.Peek();
                }

                if (value != null)
                {
                    // The entry is due when its key is at or before the current database time. For
                    // example, key 1000 and now 1500 gives -500, so it is ready. Using database
                    // time matches the way DeployAsync computes requeue times.
                    if (value.Value.Key - dateTimeService.GetDatabaseDateTime().Ticks <= 0)
                    {
                        // The entry is taken under a second acquisition of the lock, and value is
                        // reassigned to whatever Pop returns, so the popped entry is the one
                        // processed.
                        lock (deployQueues.DeploymentProcessPriorityQueueLock)
                        {
                            //Dequeues an item if its ready
                            value = deployQueues.DeploymentProcessPriorityQueue.Pop();
                        }

                        DeploymentPackage nextDeployment = value.Value.Value;
                        if (nextDeployment != null)
                        {
                            Logger.LogSection(LogSection.Deployment, LogLevel.Info,
                                              $"Guid: {nextDeployment.Guid}  Name: {nextDeployment.PackageName}  Asset: {nextDeployment.ThisScanningAsset.AssetName}  " +
                                              $"Share path: {nextDeployment.SharePath}  Active threads: {conf.DeploymentThreads}  Active loops: {nextDeployment.Loops}", LoggingType.Log);

                            // The package leaves the process list while it is being worked on;
                            // DeployAsync and HandleDeploymentException add it back whenever they
                            // requeue it.
                            lock (deployQueues.PackageProcessListLock)
                            {
                                //Removes a package from the process list
                                if (deployQueues.PackageProcessList.Contains(nextDeployment))
                                {
                                    deployQueues.PackageProcessList.Remove(nextDeployment);
                                }
                            }

                            //Process the deployment
                            Deploy(db, conf, dateTimeService, nextDeployment);
                        }
                    }
                }

                // The 10 ms pause between passes keeps the loop from spinning while nothing is
                // due.
                await Task.Delay(10);
                lock (deployQueues.PackageProcessListLock)
                {
                    count = deployQueues.PackageProcessList.Count;
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception ends the pump; it is only logged.
            Logger.LogSection(LogSection.Deployment, LogLevel.Info, ex, "Deployment process: ", LoggingType.Log);
        }
    }

    /// <summary>
    /// Deploys the specified db.
    /// </summary>
    /// <param name="db">
    /// The dB.
    /// </param>
    /// <param name="conf">
    /// The configuration.
    /// </param>
    /// <param name="dateTimeService">
    /// The date time service.
    /// </param>
    /// <param name="package">
    /// The package.
    /// </param>
    private static void Deploy(IDB db, IScanConfig conf, IDateTimeService dateTimeService, DeploymentPackage package)
    {
        // The worker receives a new DeploymentPackage built from the dequeued one, and that new
        // instance is what DeployAsync changes (Loops, Version) and requeues.
        var packageCopy = new DeploymentPackage(package);
        // The task is created but not started here. Its body blocks on DeployAsync until it
        // completes, so an exception escaping DeployAsync surfaces from this task.
        var taskCompletionRetriever = new Task(() => DeployAsync(packageCopy, db, conf, dateTimeService).ConfigureAwait(false).GetAwaiter().GetResult());
        TaskHandler.AddTask(taskCompletionRetriever);
    }

    /// <summary>
    /// Reads the deployment result from the asset's registry and finishes the deployment, or requeues it when no result is present yet.
    /// </summary>
    /// <param name="package">
    /// The package.
    /// </param>
    /// <param name="db">
    /// The dB.
    /// </param>
    /// <param name="conf">
    /// The configuration.
    /// </param>
    /// <param name="dateTimeService">
    /// The date time service.
    /// </param>
    /// <returns>
    /// The <see cref="Task"/>.
    /// </returns>
    private static async Task DeployAsync(DeploymentPackage package, IDB db, IScanConfig conf, IDateTimeService dateTimeService)
    {
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        var logging = new DeploymentLogging();
        ManagementBaseObject inParams = null;
        ManagementBaseObject timeoutInParams = null;
        // Starts at -2 and stays -2 unless the registry holds a non-blank Errorcode, because
        // GetValue returns this value as its default; -2 is the code CheckFailureReason reports as
        // a stuck step.
        var errorCode = -2;
        var result = new StringBuilder("Result: ");
        // Declared as object because it holds a step number, the registry text, or DBNull.Value
        // once every step has succeeded.
        object lastStepId = 0;
        var success = false;
        package.Version = string.Empty;
        try
        {
            try
            {
                Logger.LogSection(LogSection.Threads, LogLevel.Debug, $"Start worker thread for assetID '{package.ThisScanningAsset.AssetID}'. Deployment thread counter: {conf.DeploymentThreads}", LoggingType.Log);
                logging.AssetID = Convert.ToInt32(package.ThisScanningAsset.AssetID);
                logging.Errorcode = 0;
                logging.LastStepID = 0;
                logging.PackageID = package.PackageID;
                logging.TypeID = Convert.ToInt32(DeploymentConfig.Type.Deployment);
                logging.Servername = conf.ThisServer;
                logging.Ipaddress = package.ThisScanningAsset.IpAddress;
                logging.Guid = package.Guid;
                logging.Version = package.Version;
                logging.Errormessage = $"Preliminary checks complete! Initializing. Credential: ({package.CredShowName}). ShareCredential: ({package.ShareUserName}).";
                logging.Success = true;
                logging.IsVisible = package.IsVisible;
                logging.PackageScheduleID = package.PackageScheduleID;
                logging.Executor = package.Executor;
                logging.ScheduleName = package.ScheduleName;
                logging.Destination = package.Destination;
                logging.RunMode = (int)package.ExecutionMode;
                // The "Preliminary checks" entry is written only on the first pass (Loops 0);
                // requeued passes skip it.
                if (package.Loops < 1)
                {
                    Logger.LogSection(LogSection.Deployment, LogLevel.Info, logging.Errormessage, LoggingType.Log);
                    DeploymentConfig.WriteDeploymentLog(logging, db, dateTimeService);
                }

                // Per-package registry key, named by the Guid, from which the result values
                // Success, Errorcode, LastStepID, Errormessage and Version are read.
                var keyPath = @"SOFTWARE\ralvorix\Remote Deployment\" + package.Guid;
                // Registry reads go through StdRegProv in root\default. The root\cimv2 scope
                // opened below is used only by HandlerPackageTimeOut to find and terminate the
                // installer process.
                using (var registryScope = new ManagementScopeDisposer(@"\\" + DeploymentConfig.ProcessScanDestination(package.ThisScanningAsset.ScanDestination, conf.ThisServer) + @"\root\default", package.ThisScanningAsset.WmiInfo.Options))
                {
                    var registryPath = new ManagementPath("StdRegProv");
                    registryScope.Scope.Connect();
                    using (var processScope = new ManagementScopeDisposer(@"\\" + DeploymentConfig.ProcessScanDestination(package.ThisScanningAsset.ScanDestination, conf.ThisServer) + @"\root\cimv2", package.ThisScanningAsset.WmiInfo.Options))
                    {
                        // Passes with Loops 0 to 19 poll for a result; later passes take the
                        // timeout branch. Each requeue waits Timeout/20 seconds, so the total wait
                        // is about Timeout. For example, Timeout 600 gives 20 waits of 30 s each.
                        if (package.Loops < 20)
                        {
                            using (var registry = new ManagementClass(registryScope.Scope, registryPath, null))
                            {
                                // One parameter object is reused for every value read; only
                                // sValueName changes between calls.
                                inParams = registry.GetMethodParameters("GetStringValue");
                                inParams["hDefKey"] = RegHive.HKEY_LOCAL_MACHINE;
                                inParams["sSubKeyName"] = keyPath;
                                inParams["sValueName"] = "Success";
                                object successValue;
                                using (var outParams = registry.InvokeMethod("GetStringValue", inParams, null))
                                {
                                    // A null value means the installer has not written Success
                                    // yet, which leads to the requeue branch below.
                                    successValue = outParams?.Properties["sValue"]?.Value;
                                }

                                if (successValue != null)
                                {
                                    try
                                    {
                                        try
                                        {
                                            // The text is parsed as an integer and then turned
                                            // into a boolean, so "0" gives false and any other
                                            // integer gives true. Non-numeric text throws and is
                                            // handled by the catch below.
                                            success = Convert.ToBoolean(Convert.ToInt32(successValue));
                                            // The remaining values are read 2 seconds after
                                            // Success was found.
                                            await Task.Delay(2000);
                                            inParams["sValueName"] = "Errorcode";
                                            // Non-numeric Errorcode text throws a FormatException,
                                            // which sends control to the catch below with the
                                            // deployment still finalized.
                                            errorCode = GetValue(registry, inParams, errorCode);
                                            inParams["sValueName"] = "LastStepID";
                                            // The default is passed as text, so a missing
                                            // LastStepID yields the string "0".
                                            lastStepId = GetValue(registry, inParams, lastStepId?.ToString());
                                            inParams["sValueName"] = "Errormessage";
                                            using (var outParams = registry.InvokeMethod("GetStringValue", inParams, null))
                                            {
                                                // CheckFailureReason appends to result only when an
                                                // Errormessage value exists; otherwise result stays
                                                // "Result: ".
                                                var message = outParams?.Properties["sValue"].Value;
                                                if (message != null)
                                                {
                                                    CheckFailureReason(package, errorCode, lastStepId, result, message, success);
                                                }
                                            }

                                            inParams["sValueName"] = "Version";
                                            package.Version = GetValue(registry, inParams, package.Version);
                                            var resultText = result.ToString();
                                            // Logged success needs both the Success flag and no
                                            // "stop(failure)" in the result text, matched
                                            // case-insensitively. For example, Success "1" with
                                            // the message "Stop(Failure) at step 2" is logged as
                                            // failed.
                                            logging.Success = !resultText.CaseInsensitiveContains("stop(failure)") & success;
                                            // When the last step reached equals StepCount and the
                                            // run succeeded, LastStepID is logged as DBNull. For
                                            // example, StepCount 5, LastStepID "5" and success
                                            // together give DBNull.
                                            if (Convert.ToInt32(lastStepId) == package.StepCount & success)
                                            {
                                                lastStepId = DBNull.Value;
                                            }

                                            logging.Errorcode = errorCode;
                                            logging.Errormessage = resultText;
                                            logging.LastStepID = lastStepId;
                                            logging.Version = package.Version;
                                            // RemoveDeploymentPackage and RescanOrShutdownAsset
                                            // can append to Errormessage, so the log is written
                                            // last to include their text.
                                            RemoveDeploymentPackage(package, logging);
                                            RescanOrShutdownAsset(package, logging, db, conf);
                                            DeploymentConfig.EndDeployment(package, db, conf, dateTimeService);
                                            DeploymentConfig.WriteDeploymentLog(logging, db, dateTimeService);
                                        }
                                        catch (Exception ex)
                                        {
                                            // Once Success was found, a failure while reading the
                                            // remaining values still finalizes the deployment,
                                            // with the exception message added to the result.
                                            result.Append(ex.Message);
                                            Logger.LogSection(LogSection.Deployment, LogLevel.Info, ex, "Error getting the result from the asset.", LoggingType.Log);
                                            logging.Errorcode = errorCode;
                                            logging.Success = success;
                                            logging.Errormessage = result.ToString();
                                            logging.LastStepID = Convert.ToInt32(lastStepId);
                                            logging.Version = package.Version;
                                            RemoveDeploymentPackage(package, logging);
                                            RescanOrShutdownAsset(package, logging, db, conf);
                                            DeploymentConfig.EndDeployment(package, db, conf, dateTimeService);
                                            DeploymentConfig.WriteDeploymentLog(logging, db, dateTimeService);
                                        }
                                    }
                                    finally
                                    {
                                        // ServiceReset runs after every finished or failed result
                                        // read, but not on the requeue path.
                                        DeploymentConfig.ServiceReset(package, logging, conf);
                                    }
                                }
                                else
                                {
                                    package.Loops++;
                                    // The next poll is due Timeout/20 seconds from now. For
                                    // example, Timeout 300 gives a due time 15 s ahead, stored as
                                    // ticks to match the queue's keys.
                                    var nextRun = dateTimeService.GetDatabaseDateTime().AddSeconds(package.Timeout / 20d).Ticks;
                                    var deployQueues = conf.PackageDeploymentQueues;
                                    lock (deployQueues.DeploymentProcessPriorityQueueLock)
                                    {
                                        deployQueues.DeploymentProcessPriorityQueue.Add(nextRun, package);
                                    }

                                    lock (deployQueues.PackageProcessListLock)
                                    {
                                        // The Contains check keeps the package from being listed
                                        // twice.
                                        if (!deployQueues.PackageProcessList.Contains(package))
                                        {
                                            deployQueues.PackageProcessList.Add(package);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            try
                            {
                                try
                                {
                                    registryPath = new ManagementPath("StdRegProv");
                                    // The timeout branch connects the registry scope separately to
                                    // read the last known Version and LastStepID before stopping
                                    // the installer.
                                    registryScope.Scope.Connect();
                                    using (var registry = new ManagementClass(registryScope.Scope, registryPath, null))
                                    {
                                        timeoutInParams = registry.GetMethodParameters("GetStringValue");
                                        timeoutInParams["hDefKey"] = RegHive.HKEY_LOCAL_MACHINE;
                                        timeoutInParams["sSubKeyName"] = keyPath;
                                        timeoutInParams["sValueName"] = "Version";
                                        package.Version = GetValue(registry, timeoutInParams, package.Version);
                                        // Failure to read LastStepID is ignored, so timeout
                                        // handling continues with the last value held (0 on a
                                        // fresh worker).
                                        try
                                        {
                                            timeoutInParams["sValueName"] = "LastStepID";
                                            lastStepId = GetValue(registry, timeoutInParams, lastStepId?.ToString());
                                        }
                                        catch
                                        {
                                        }
                                    }

                                    // Terminates the matching installer process, or queries the
                                    // task result, and appends the outcome to result.
                                    HandlerPackageTimeOut(processScope.Scope, package, result);
                                    // Error code -1 marks a deployment ended by timeout.
                                    logging.Errorcode = -1;
                                    logging.Success = false;
                                    logging.Errormessage = result.ToString();
                                    logging.LastStepID = Convert.ToInt32(lastStepId);
                                    logging.Version = package.Version;
                                    RemoveDeploymentPackage(package, logging);
                                    RescanOrShutdownAsset(package, logging, db, conf);
                                    DeploymentConfig.EndDeployment(package, db, conf, dateTimeService);
                                    DeploymentConfig.WriteDeploymentLog(logging, db, dateTimeService);
                                }
                                catch (Exception ex)
                                {
                                    // If any step of the timeout handling throws, the deployment
                                    // is still finalized, with a fixed timeout message.
                                    logging.Errorcode = -1;
                                    logging.Success = false;
                                    logging.Errormessage = $"Package timeout reached! Package probably did NOT execute correctly. Verification of deployment needed! Credential: ({package.CredShowName}). ShareCredential: ({package.ShareUserName}).";
                                    logging.LastStepID = Convert.ToInt32(lastStepId);
                                    logging.Version = package.Version;
                                    RemoveDeploymentPackage(package, logging);
                                    RescanOrShutdownAsset(package, logging, db, conf);
                                    DeploymentConfig.EndDeployment(package, db, conf, dateTimeService);
                                    DeploymentConfig.WriteDeploymentLog(logging, db, dateTimeService);
                                    Logger.LogSection(LogSection.Deployment, LogLevel.Info, ex, "Error during exception of worker thread of package process: " + logging.Errormessage, LoggingType.Log);
                                }
                            }
                            finally
                            {
                                DeploymentConfig.ServiceReset(package, logging, conf);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from connecting or polling are passed on with the state gathered so
                // far. The cimv2 path is rebuilt because the scopes above are already disposed
                // when this runs.
                HandleDeploymentException(new DeploymentErrorContext
                {
                    Package = package,
                    Database = db,
                    ScanConfig = conf,
                    DateTimeService = dateTimeService,
                    Exception = ex,
                    Logging = logging,
                    ErrorCode = errorCode,
                    Success = success,
                    LastStepId = lastStepId,
                    ScopePath = @"\\" + DeploymentConfig.ProcessScanDestination(package.ThisScanningAsset.ScanDestination, conf.ThisServer) + @"\root\cimv2",
                    ConnectionOptions = package.ThisScanningAsset.WmiInfo.Options,
                    Result = result
                });
            }
        }
        finally
        {
            // The parameter objects are created inside the scopes but live outside their using
            // blocks, so they are disposed here on every path.
            inParams?.Dispose();
            timeoutInParams?.Dispose();
            Logger.LogSection(LogSection.Threads, LogLevel.Debug, $"End worker thread for assetID '{package.ThisScanningAsset.AssetID}'. Deployment thread counter: {conf.DeploymentThreads}", LoggingType.Log);
        }
    }

    /// <summary>
    /// Requeues a failed deployment or, after too many loops, ends it with a timeout status.
    /// </summary>
    /// <param name="context">
    /// The state of the deployment when the error occurred.
    /// </param>
    private static void HandleDeploymentException(DeploymentErrorContext context)
    {
        var package = context.Package;
        var db = context.Database;
        var conf = context.ScanConfig;
        var dateTimeService = context.DateTimeService;
        var exception = context.Exception;
        var logging = context.Logging;
        Logger.LogSection(LogSection.Deployment, LogLevel.Info, exception, "Deploymentprocess: ", LoggingType.Log);
        // Same 20-loop rule and Timeout/20-second requeue delay as the polling branch of
        // DeployAsync.
        if (package.Loops < 20)
        {
            package.Loops++;
            var nextRun = dateTimeService.GetDatabaseDateTime().AddSeconds(package.Timeout / 20d).Ticks;
            var deployQueues = conf.PackageDeploymentQueues;
            lock (deployQueues.DeploymentProcessPriorityQueueLock)
            {
                deployQueues.DeploymentProcessPriorityQueue.Add(nextRun, package);
            }

            lock (deployQueues.PackageProcessListLock)
            {
                deployQueues.PackageProcessList.Add(package);
            }
        }
        else
        {
            // After 20 failed passes, the error code and success flag are whatever DeployAsync had
            // read, which is -2 and false when no result was ever read.
            logging.Errorcode = context.ErrorCode;
            logging.Success = context.Success;
            logging.Errormessage = $"Package timeout reached! The required registry key wasn't found. {exception.Message}. " + $"Credential: ({package.CredShowName}). ShareCredential: ({package.ShareUserName}).";
            logging.LastStepID = Convert.ToInt32(context.LastStepId);
            logging.Version = package.Version;
            RemoveDeploymentPackage(package, logging);
            // A new cimv2 scope is opened because the worker's scopes are already disposed;
            // everything after HandlerPackageTimeOut runs inside it.
            using (var scope = new ManagementScopeDisposer(context.ScopePath, context.ConnectionOptions))
            {
                HandlerPackageTimeOut(scope.Scope, package, context.Result);
                RescanOrShutdownAsset(package, logging, db, conf);
                DeploymentConfig.EndDeployment(package, db, conf, dateTimeService);
                DeploymentConfig.WriteDeploymentLog(logging, db, dateTimeService);
                DeploymentConfig.ServiceReset(package, logging, conf);
                Logger.LogSection(LogSection.Deployment, LogLevel.Info, exception, "Error during package loops bigger than 20 of worker thread of package process: " + logging.Errormessage, LoggingType.Log);
            }
        }
    }

    /// <summary>
    /// Builds the failure text by error code. For -2 with clostID "3" and the message "Step failed:
    /// {0}", it appends "Step failed: No return code. Package was stuck at step #3. Credential:
    /// (...)". A non-numeric clostID throws from Convert.ToInt32, which reaches the caller's catch.
    /// </summary>
    private static void CheckFailureReason(DeploymentPackage package, int result, object clostID, StringBuilder errormessage, object s, bool success)
    {
        switch (result)
        {
            case -2:

                // Package failed
                package.CommandDic.TryGetValue(Convert.ToInt32(clostID), out var commandFound2);
                // Line breaks are removed from the message, and a "Command:" line is added only
                // when the step exists in CommandDic and the run did not succeed.
                errormessage.Append($"{s.ToString().Replace("\r\n", string.Empty).Replace("{0}", "No return code. Package was stuck at step #" + clostID + ".")} Credential: ({package.CredShowName}).{(string.IsNullOrWhiteSpace(commandFound2) == false && success == false ? "\r\nCommand: " + commandFound2 : string.Empty)}");
                Logger.LogSection(LogSection.Deployment, LogLevel.Info, $"Error -2 in worker thread of package process: {errormessage}", LoggingType.Log);
                return;
            case -3:
                errormessage.Append($"Uninstalling software: The specified software (name/version) was not found. Credential: ({package.CredShowName}). ShareCredential: ({package.ShareUserName}).");
                Logger.LogSection(LogSection.Deployment, LogLevel.Info, $"Error -3 in worker thread of package process: {errormessage}", LoggingType.Log);
                return;
            case -4:
                errormessage.Append($"Error executing the command: The specified file was blocked by Windows because it was flagged as coming from an unknown source. Credential: ({package.CredShowName}). ShareCredential: ({package.ShareUserName}).");
                Logger.LogSection(LogSection.Deployment, LogLevel.Info, $"Error -4 in worker thread of package process: {errormessage}", LoggingType.Log);
                return;
            default:
                package.CommandDic.TryGetValue(Convert.ToInt32(clostID), out var commandFound);
                // For the remaining codes, {0} is replaced by FailErrorMsg's text for the code; a
                // blank message appends nothing, but the error is still logged.
                if (string.IsNullOrWhiteSpace(s.ToString().Trim()) == false)
                {
                    errormessage.Append($"{s.ToString().Replace("\r\n", string.Empty).Replace("{0}", DeploymentConfig.FailErrorMsg(Convert.ToInt32(result)).Replace("\r\n", string.Empty) + ".")} Credential: ({package.CredShowName}). ShareCredential: ({package.ShareUserName}). {(string.IsNullOrWhiteSpace(commandFound) == false && success == false ? "\r\nCommand: " + commandFound : string.Empty)}");
                }

                // A message that contains "stop(success)" in any casing is not logged as an error.
                if (s.ToString().ToLowerInvariant().Contains("stop(success)") == false)
                {
                    Logger.LogSection(LogSection.Deployment, LogLevel.Info, $"Error in worker thread of package process: {errormessage}", LoggingType.Log);
                }

                return;
        }
    }

    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <param name="mc">
    /// The mc.
    /// </param>
    /// <param name="inParams">
    /// The in params.
    /// </param>
    /// <param name="defaultValue">
    /// The default value.
    /// </param>
    /// <returns>
    /// The <see cref="string"/>.
    /// </returns>
    private static string GetValue(ManagementClass mc, ManagementBaseObject inParams, string defaultValue)
    {
        // Returns the value text when present, so an empty string is returned as is; the default
        // is returned only when there is no output or the value is null.
        using (var outParams = mc.InvokeMethod("GetStringValue", inParams, null))
        {
            if (outParams != null && outParams.Properties["sValue"].Value != null)
            {
                return outParams.Properties["sValue"].Value.ToString();
            }
        }

        return defaultValue;
    }

    /// <summary>
    /// Blank or whitespace text returns the default, or 0 when the default is null; non-numeric
    /// text throws a FormatException.
    /// </summary>
    private static int GetValue(ManagementClass mc, ManagementBaseObject inParams, int? defaultValue)
    {
        using (var outParams = mc.InvokeMethod("GetStringValue", inParams, null))
        {
            if (string.IsNullOrWhiteSpace(outParams?.Properties["sValue"].Value?.ToString()) == false)
            {
                return Convert.ToInt32(outParams.Properties["sValue"].Value);
            }
        }

        return defaultValue ?? 0;
    }

    /// <summary>
    /// Handles a deployment task and if needed a shutdown or rescan on the asset.
    /// </summary>
    /// <param name="package">
    /// The package to handle.
    /// </param>
    /// <param name="logging">
    /// The logging.
    /// </param>
    /// <param name="db">
    /// The db.
    /// </param>
    /// <param name="conf">
    /// The conf.
    /// </param>
    /// <returns>
    /// Returns true if it succeeds and false if it fails.
    /// </returns>
    public static bool RescanOrShutdownAsset(DeploymentPackage package, DeploymentLogging logging, IDB db, IScanConfig conf)
    {
        // A rescan takes precedence, and ShutDown with ShutDownTime is passed along with the
        // rescan request. Without a rescan, a nonzero ShutDown starts a shutdown command on the
        // asset.
        ManagementBaseObject inParams = null;
        try
        {
            if (package != null)
            {
                if (package.Rescan)
                {
                    using (var connection = db.NewDbConnection(conf.ConnectionString))
                    {
                        db.OpenConn(connection);
                        AssetScanner.ActivateSmartEventFromASS(Convert.ToInt32(package.ThisScanningAsset.AssetID), ScanMethod.Package, true, connection, package.ShutDown, package.ShutDownTime, PerformanceMetrics.All);
                    }
                }
                else if (package.ShutDown != 0)
                {
                    // ShutDown 1 powers off and any other nonzero value restarts, with /f forcing
                    // applications closed and /t the delay in seconds. For example, ShutDown 2
                    // with ShutDownTime 60 gives "shutdown /r /f /t 60".
                    var cmd = package.ShutDown == 1
                                  ? $"shutdown /s /f /t {package.ShutDownTime.ToString(CultureInfo.InvariantCulture)}"
                                  : $"shutdown /r /f /t {package.ShutDownTime.ToString(CultureInfo.InvariantCulture)}";

                    // When the asset is this server, its shared WMI options are changed and the
                    // scope is built without them; other assets use their options unchanged.
                    var isThisServer = string.Equals(package.ThisScanningAsset.AssetName, conf.ThisServer, StringComparison.InvariantCultureIgnoreCase);
                    var path = @"\\" + DeploymentConfig.ProcessScanDestination(package.ThisScanningAsset.ScanDestination, conf.ThisServer) + @"\ROOT\CIMV2";

                    if (isThisServer)
                    {
                        package.ThisScanningAsset.WmiInfo.Options.Impersonation = ImpersonationLevel.Impersonate;
                        package.ThisScanningAsset.WmiInfo.Options.Authentication = AuthenticationLevel.Default;
                        package.ThisScanningAsset.WmiInfo.Options.EnablePrivileges = true;
                    }

                    using (var scope = isThisServer ? new ManagementScopeDisposer(path) : new ManagementScopeDisposer(path, package.ThisScanningAsset.WmiInfo.Options))
                    {
                        var classPathProcess = new ManagementPath("Win32_Process");
                        using (var processClass = new ManagementClass(scope.Scope, classPathProcess, null))
                        using (var startup = new ManagementClass("Win32_ProcessStartup"))
                        {
                            scope.Scope.Connect();
                            startup.Scope = scope.Scope;
                            startup["CreateFlags"] = 0x1000000;
                            inParams = processClass.GetMethodParameters("Create");
                            inParams["CommandLine"] = cmd;
                            inParams["ProcessStartupInformation"] = startup;
                            // The output object is disposed at once and its return value is not
                            // checked, so reaching here means only that the call did not throw.
                            using (processClass.InvokeMethod("Create", inParams, null))
                            {
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The failure text is added to the log message and false is returned; callers in this
            // class do not check the return value.
            logging.Errormessage = logging.Errormessage + "Server Error. Couldn't rescan or shutdown the asset. " + ex.Message + ".";
            return false;
        }
        finally
        {
            inParams?.Dispose();
        }

        return true;
    }

    /// <summary>
    /// Gets the deployment result from the scheduled task.
    /// </summary>
    /// <param name="package">
    /// The package.
    /// </param>
    /// <returns>
    /// The <see cref="string"/>.
    /// </returns>
    private static string GetDeploymentResultFromTask(DeploymentPackage package)
    {
        // Runs GetTaskResult as the package's user. It returns the task's error text, a message
        // when impersonation fails or an error occurs, or an empty string when there is nothing to
        // report.
        try
        {
            using (var accessToken = Token.Impersonate(package.ThisScanningAsset, package.UserName, package.Password, LogSection.ScanEngine))
            {
                if (accessToken != null)
                {
                    var logMessage = WindowsIdentity.RunImpersonated(accessToken, () => GetTaskResult(package));
                    if (logMessage != string.Empty)
                    {
                        return logMessage;
                    }
                }
                else
                {
                    return " Task Error: Couldn't impersonate the user to check the task result";
                }
            }

            Token.RevertToSelfWrapper();
        }
        catch (Exception readAndWriteServerException)
        {
            return "Task Running Error: " + readAndWriteServerException.Message;
        }

        return string.Empty;
    }

    /// <summary>
    /// Gets result from the task scheduler.
    /// </summary>
    /// <param name="package">The package.</param>
    /// <returns>Any leftover results. Returns an empty string if nothing is found.</returns>
    private static string GetTaskResult(DeploymentPackage package)
    {
        // Null user, domain and password make the Task Scheduler connection use the current,
        // impersonated identity; the last argument forces the version 1 interface for pre-Vista
        // assets.
        using (var taskService = new TaskService(package.ThisScanningAsset.ScanDestination, null, null, (string)null, package.ThisScanningAsset.IsPreWindowsVista))
        {
            if (taskService.RootFolder.Tasks.Exists(package.Guid))
            {
                // A last result of 0 counts as no error; any other value is turned into text by
                // FailErrorMsg.
                var result = taskService.GetTask(package.Guid).LastTaskResult;
                if (result != 0)
                {
                    return " Task Error: " + DeploymentConfig.FailErrorMsg(result);
                }
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Removes the deployment package from the scheduled task.
    /// </summary>
    /// <param name="package">
    /// The package.
    /// </param>
    /// <param name="logging">
    /// The logging.
    /// </param>
    private static void RemoveDeploymentPackage(DeploymentPackage package, DeploymentLogging logging)
    {
        // Failures are added to the log message and not rethrown, so the finishing steps that
        // follow still run.
        try
        {
            using (var accessToken = Token.Impersonate(package.ThisScanningAsset, package.UserName, package.Password, LogSection.ScanEngine))
            {
                if (accessToken != null)
                {
                    WindowsIdentity.RunImpersonated(accessToken, () => RemovePackage(package, logging));
                }
                else
                {
                    logging.Errormessage += " Couldn't impersonate the user to delete a task.";
                }
            }

            Token.RevertToSelfWrapper();
        }
        catch (Exception)
        {
            logging.Errormessage += " Scheduled task couldn't be removed. ";
        }
    }

    /// <summary>
    /// Removes a specific package from the scheduled task.
    /// </summary>
    /// <param name="package">The package.</param>
    /// <param name="logging">The logging.</param>
    private static void RemovePackage(DeploymentPackage package, DeploymentLogging logging)
    {
        try
        {
            using (var taskService = new TaskService(package.ThisScanningAsset.ScanDestination, null, null, (string)null, package.ThisScanningAsset.IsPreWindowsVista))
            {
                Logger.LogSection(LogSection.Deployment, LogLevel.Info, package.ThisScanningAsset, "Accessing task service successful.", LoggingType.Log);
                if (taskService.RootFolder.Tasks.Exists(package.Guid))
                {
                    // A LastRunTime of DateTime.MinValue means the task never ran, so that is
                    // noted before the task is deleted.
                    if (taskService.GetTask(package.Guid).LastRunTime == DateTime.MinValue)
                    {
                        logging.Errormessage += " Schedule didn't run before timeout.";
                    }

                    taskService.RootFolder.DeleteTask(package.Guid, true);
                }
                else
                {
                    logging.Errormessage += " Scheduled Task not present.";
                }
            }
        }
        catch (Exception ex)
        {
            logging.Errormessage += ex.Message;
        }
    }

    /// <summary>
    /// Handles timout conditions of the package
    /// </summary>
    /// <param name="scope">The scope to use</param>
    /// <param name="package">The package itself</param>
    /// <param name="fe">The failure reason</param>
    private static void HandlerPackageTimeOut(ManagementScope scope, DeploymentPackage package, StringBuilder fe)
    {
        // Within WQL LIKE, % matches any run of characters and _ matches any single character, so
        // this pattern matches every process name of that shape.
        try
        {
            using (var mod = new ManagementObjectDisposer())
            {
                var result2 = mod.Get("SELECT handle FROM Win32_Process Where Name like 'remotedeployment_x%%.exe'", scope);
                var mdn2 = true;
                foreach (var disposable in result2.OfType<ManagementObject>())
                {
                    var path = (ManagementObject)disposable;
                    mdn2 = false;
                    // Each process found is queried again by ProcessId to read its command line,
                    // and the second space-separated token is compared with the package Guid. For
                    // example, "prog.exe 1234 /q" gives "1234"; a path containing spaces shifts
                    // the tokens.
                    var query = $"SELECT handle, Commandline FROM Win32_Process WHERE ProcessId = {path["Handle"]}";
                    using (var disposable1 = new ManagementObjectDisposer())
                    {
                        var result3 = disposable1.Get(query, scope);
                        // isthere stays true unless this process was terminated, so every
                        // name-matched process that belongs to another package appends a "Failed"
                        // line.
                        var isthere = true;
                        foreach (var l in result3.OfType<ManagementObject>())
                        {
                            var l1 = ((string)l["CommandLine"]).Split(' ');
                            if (l1.Length > 1 && l1[1] == package.Guid)
                            {
                                // The return value of Terminate is not inspected; "Successful" is
                                // appended whenever the call returns without throwing.
                                l.InvokeMethod("Terminate", null);
                                fe.Append("Package timeout reached. Stopping deployment executable: Successful. ");
                                fe.Append($"Timeout: ({package.Timeout}sec). Credential: ({package.CredShowName}). ShareCredential: ({package.ShareUserName}).");
                                Logger.LogSection(LogSection.Deployment, LogLevel.Info, fe.ToString(), LoggingType.Log);
                                isthere = false;
                            }
                        }

                        if (isthere)
                        {
                            fe.Append("Package timeout reached. Stopping deployment executable: Failed. ");
                            fe.Append($"Timeout: ({package.Timeout}sec). Credential: ({package.CredShowName}). ShareCredential: ({package.ShareUserName}).");
                            Logger.LogSection(LogSection.Deployment, LogLevel.Info, fe.ToString(), LoggingType.Log);
                        }
                    }
                }

                // mdn2 stays true only when no process matched the name; the result recorded by
                // Task Scheduler is then reported instead.
                if (mdn2)
                {
                    var lastResult = GetDeploymentResultFromTask(package);
                    fe.Append($"Package timeout reached. {(string.IsNullOrWhiteSpace(lastResult) ? "Unknown last result" : lastResult)}. Timeout: ({package.Timeout}Sec). Credential: ({package.CredShowName}). ShareCredential: ({package.ShareUserName}).");
                    Logger.LogSection(LogSection.Deployment, LogLevel.Info, fe.ToString(), LoggingType.Log);
                }
            }
        }
        catch (Exception ex)
        {
            // Errors are appended to the failure text rather than thrown, so the caller still
            // finalizes the deployment.
            fe.Append($"Stopping deployment executable after timeout({package.Timeout}sec): Failed. {ex.Message}. Credential: ({package.CredShowName}). ShareCredential: ({package.ShareUserName}).");
            Logger.LogSection(LogSection.Deployment, LogLevel.Info, ex, fe.ToString(), LoggingType.Log);
        }
    }
}
