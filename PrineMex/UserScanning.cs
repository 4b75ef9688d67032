/*
 * The user scan (IUserScanning, run by UserScanningJob): this server's due user-path schedules
 * (tsysUserschedule, as the web console's scanning targets keep them) import the directory's users
 * and groups under their path through IActiveDirectory.EnqueueScheduleUserAdsiPath; each row then
 * gets its time, its ScanNow cleared and the import's error.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using PrineMex.BL;
using PrineMex.Interfaces;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Strings;

namespace PrineMex
{
    public class UserScanning : IUserScanning
    {
        private readonly IScanConfig scanConfig;
        private readonly IDB db;
        private readonly IActiveDirectory activeDirectory;
        private readonly IDateTimeService dateTimeService;

        public UserScanning(IScanConfig scanConfig, IDB db, IActiveDirectory activeDirectory, IDateTimeService dateTimeService)
        {
            this.scanConfig = scanConfig;
            this.db = db;
            this.activeDirectory = activeDirectory;
            this.dateTimeService = dateTimeService;
        }

        /// <summary>
        /// Runs synchronously and returns an already completed task. A failed import for one
        /// schedule is caught and recorded on its row. A failure of GetData or of the UPDATE leaves
        /// the method by exception and skips the remaining due schedules.
        /// </summary>
        public Task UserSchedule()
        {
            // The time is read once, so every row is tested for being due against the same
            // database time. The time written as LastScanned is read again after the import.
            DateTime now = dateTimeService.GetDatabaseDateTime();
            foreach (var schedule in scanConfig.TsysUserSchedule.GetData().Where(row => row.IsScheduledNow(now)))
            {
                string errorText;
                // Each schedule gets its own connection, disposed before the UPDATE, which runs
                // through db rather than this connection.
                using (IDbConnection connection = db.NewDbConnection())
                {
                    try
                    {
                        Logger.LogSection(LogSection.Schedule, LogLevel.Info, "Scanning users of " + schedule.ScanTarget + " in domain " + schedule.NetbiosDomain);
                        activeDirectory.EnqueueScheduleUserAdsiPath(schedule.ScanTarget, schedule.NetbiosDomain, connection, out errorText);
                    }
                    catch (Exception e)
                    {
                        Logger.Info(e, "Error during user schedule");
                        // With the exception's message as errorText, the row records the failure.
                        // errorText is assigned on both paths before the UPDATE reads it.
                        errorText = e.Message;
                    }
                }

                // ScanNow is cleared whether or not the import succeeded, so a failed manual
                // request is not repeated through ScanNow.
                db.ExecuteNonQuery("UPDATE tsysUserschedule SET LastScanned = @lastscanned, ScanNow = 0, ErrorText = @error WHERE ScheduleID = @id",
                    db.NewDBParameter("@lastscanned", dateTimeService.GetDatabaseDateTime()), db.NewDBParameter("@error", errorText.Left(500)), db.NewDBParameter("@id", schedule.Id));
            }

            return Task.CompletedTask;
        }
    }
}
