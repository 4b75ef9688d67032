using System;
using System.ComponentModel;
using PrineMex.Domain.Deployment;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;

namespace PrineMex.BL.Deployment
{
    /// <summary>
    /// The steps that every deployment shares: where its asset is reached, the deployment log, and
    /// its end.
    /// </summary>
    public static class DeploymentConfig
    {
        /// <summary>
        /// The kind of a deployment log entry.
        /// </summary>
        public enum Type
        {
            Deployment = 1
        }

        /// <summary>
        /// The machine that WMI and the task service are asked on: the asset's scan destination, or
        /// this server when the asset has none.
        /// </summary>
        public static string ProcessScanDestination(string scanDestination, string thisServer)
        {
            return string.IsNullOrWhiteSpace(scanDestination) ? thisServer : scanDestination;
        }

        /// <summary>
        /// Writes one entry of the deployment log (tsysPackageLogs).
        /// </summary>
        public static void WriteDeploymentLog(DeploymentLogging logging, IDB db, IDateTimeService dateTimeService)
        {
            db.ExecuteNonQuery(
                "INSERT INTO tsysPackageLogs (AssetID, PackageID, TypeID, Servername, Ipaddress, Guid, Version, Errorcode, Errormessage, LastStepID, Success, IsVisible, PackageScheduleID, Executor, ScheduleName, Destination, RunMode, Added) " +
                "VALUES (@AssetID, @PackageID, @TypeID, @Servername, @Ipaddress, @Guid, @Version, @Errorcode, @Errormessage, @LastStepID, @Success, @IsVisible, @PackageScheduleID, @Executor, @ScheduleName, @Destination, @RunMode, @Added)",
                db.NewDBParameter("@AssetID", logging.AssetID),
                db.NewDBParameter("@PackageID", logging.PackageID),
                db.NewDBParameter("@TypeID", logging.TypeID),
                db.NewDBParameter("@Servername", (object)logging.Servername ?? DBNull.Value),
                db.NewDBParameter("@Ipaddress", (object)logging.Ipaddress ?? DBNull.Value),
                db.NewDBParameter("@Guid", (object)logging.Guid ?? DBNull.Value),
                db.NewDBParameter("@Version", (object)logging.Version ?? DBNull.Value),
                db.NewDBParameter("@Errorcode", logging.Errorcode),
                db.NewDBParameter("@Errormessage", (object)logging.Errormessage ?? DBNull.Value),
                db.NewDBParameter("@LastStepID", logging.LastStepID ?? DBNull.Value),
                db.NewDBParameter("@Success", logging.Success),
                db.NewDBParameter("@IsVisible", logging.IsVisible),
                db.NewDBParameter("@PackageScheduleID", logging.PackageScheduleID),
                db.NewDBParameter("@Executor", (object)logging.Executor ?? DBNull.Value),
                db.NewDBParameter("@ScheduleName", (object)logging.ScheduleName ?? DBNull.Value),
                db.NewDBParameter("@Destination", (object)logging.Destination ?? DBNull.Value),
                db.NewDBParameter("@RunMode", logging.RunMode),
                db.NewDBParameter("@Added", dateTimeService.GetDatabaseDateTime()));
        }

        /// <summary>
        /// Takes the deployment out of this server's deployment lists.
        /// </summary>
        public static void EndDeployment(DeploymentPackage package, IDB db, IScanConfig conf, IDateTimeService dateTimeService)
        {
            var deployQueues = conf.PackageDeploymentQueues;
            lock (deployQueues.PackageScheduleListLock)
            {
                deployQueues.PackageScheduleList.RemoveAll(p => p.Guid == package.Guid);
            }

            lock (deployQueues.PackageProcessListLock)
            {
                deployQueues.PackageProcessList.RemoveAll(p => p.Guid == package.Guid);
            }

            Logger.LogSection(LogSection.Deployment, LogLevel.Info, $"Deployment ended. Guid: {package.Guid}  Name: {package.PackageName}  Asset: {package.ThisScanningAsset.AssetName}", LoggingType.Log);
        }

        /// <summary>
        /// Closes the deployment's run; the outcome is in the log written before.
        /// </summary>
        public static void ServiceReset(DeploymentPackage package, DeploymentLogging logging, IScanConfig conf)
        {
            Logger.LogSection(LogSection.Deployment, LogLevel.Debug, $"Deployment {package.Guid} closed (success: {logging.Success}). Deployment thread counter: {conf.DeploymentThreads}", LoggingType.Log);
        }

        /// <summary>
        /// The system's text for an error code.
        /// </summary>
        public static string FailErrorMsg(int errorCode)
        {
            return new Win32Exception(errorCode).Message;
        }
    }
}
