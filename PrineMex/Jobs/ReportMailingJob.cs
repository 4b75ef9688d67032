using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using PrineMex.BL;
using PrineMex.BL.Mailing;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Jobs;

namespace PrineMex.Jobs
{
    /// <summary>
    /// Every 10 seconds, on the mail server (tsysASServers.Mailserver) while its mail settings have
    /// SendAlertReports set: each mailed report (tsysreports.Sendmail) that is to be sent now (SendNow, set by
    /// the web console's Export now) or whose time schedules (tsysReportSchedules, the deployment schedules of
    /// that name) ran since the previous pass is run (its SQL, tsysdbobjects.query by Reportquery, or the view
    /// on SQL Server). A report with rows is mailed to its e-mail group (AlertType) or written into the export
    /// folder beside the program, as Excel (ExportType 1: an HTML table, as the web console's exports write
    /// it), CSV (2) or HTML (3), its dates in its DateFormat; then LastAlert is set, or ExportError and
    /// ErrorDate where it failed.
    /// </summary>
    public class ReportMailingJob : JobDefinition
    {
        private static readonly string[] Extensions = { ".xls", ".xls", ".csv", ".html" };
        private readonly IScanConfig scanConfig;
        private readonly IDB db;
        private readonly IDateTimeService dateTimeService;
        private DateTime? lastPass;

        public ReportMailingJob(IScanConfig scanConfig, IDB db, IDateTimeService dateTimeService)
            : base(TimeSpan.FromSeconds(10))
        {
            this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this.db = db ?? throw new ArgumentNullException(nameof(db));
            this.dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
        }

        public static string ExportFolder => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "export");

        public override void Execute(JobExecutionResultEventArgs e)
        {
            DateTime now = dateTimeService.GetDatabaseDateTime(), since = lastPass ?? now;
            lastPass = now;
            using (IDbConnection connection = db.NewDbConnection())
            {
                AlertMailer mailer = AlertMailer.Read(db, connection, scanConfig.ThisServer);
                object mailServer = db.ExecuteScalar(connection, "SELECT Mailserver FROM tsysASServers WHERE Servername = @server", db.NewDBParameter("@server", scanConfig.ThisServer));
                if (mailer == null || !mailer.SendAlertReports || mailServer == null || !Convert.ToBoolean(mailServer)) return;
                foreach (DataRow report in db.ExecuteDataset(connection, "SELECT * FROM tsysreports WHERE Sendmail = 1").Rows)
                {
                    if (!Convert.ToBoolean(report["SendNow"]) && !Due(connection, report["Reportquery"], since, now)) continue;
                    db.ExecuteNonQuery(connection, "UPDATE tsysreports SET SendNow = 0 WHERE Reportquery = @report", db.NewDBParameter("@report", report["Reportquery"]));
                    string error;
                    try
                    {
                        DataTable rows = db.ExecuteDataset(connection, scanConfig.IsSqlServer ? "SELECT * FROM [" + report["Reportquery"].ToString().Replace("]", "]]") + "]"
                            : Convert.ToString(db.ExecuteScalar(connection, "SELECT query FROM tsysdbobjects WHERE dbobjname = @report", db.NewDBParameter("@report", report["Reportquery"]))));
                        if (rows.Rows.Count == 0) continue;
                        error = Export(connection, mailer, report, rows, now);
                    }
                    catch (Exception ex)
                    {
                        error = ex.Message;
                    }

                    db.ExecuteNonQuery(connection, error == null ? "UPDATE tsysreports SET LastAlert = @now, ExportError = NULL, ErrorDate = NULL WHERE Reportquery = @report"
                        : "UPDATE tsysreports SET ExportError = @error, ErrorDate = @now WHERE Reportquery = @report",
                        db.NewDBParameter("@now", now), db.NewDBParameter("@error", (object)error ?? DBNull.Value), db.NewDBParameter("@report", report["Reportquery"]));
                }
            }
        }

        /// <summary>Whether one of the report's time schedules ran after <paramref name="since"/>, up to <paramref name="now"/>.</summary>
        private bool Due(IDbConnection connection, object report, DateTime since, DateTime now)
        {
            return db.ExecuteDataset(connection, "SELECT s.* FROM tsysReportSchedules r INNER JOIN tsysPackageSchedules s ON s.ScheduleName = r.ScheduleName WHERE r.AlertId = @report", db.NewDBParameter("@report", report))
                .Rows.Cast<DataRow>().Select(s => s["ExecutionMode"].ToString() == "Once" ? Convert.ToDateTime(s["StartTime"])
                    : DeploymentScheduler.NextExecution(Convert.ToDateTime(s["StartTime"]), s["ExecutionMode"].ToString(), Convert.ToInt64(s["Interval"]), Convert.ToInt32(s["WeekDays"]), Convert.ToInt32(s["MonthDays"]), since.AddTicks(1)))
                .Any(run => run > since && run <= now);
        }

        /// <summary>The report's rows mailed or written as a file; the error, null where they went out.</summary>
        private string Export(IDbConnection connection, AlertMailer mailer, DataRow report, DataTable rows, DateTime now)
        {
            int type = Convert.ToInt32(report["ExportType"]);
            string title = report["Reporttitle"].ToString(), content = Content(rows, type, report["DateFormat"] as string);
            string name = string.Concat(title.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c));
            if (Convert.ToBoolean(report["AlertType"]))
            {
                string members = Convert.ToString(db.ExecuteScalar(connection, "SELECT Members FROM tsysMailgroups WHERE Mailgroup = @group", db.NewDBParameter("@group", report["Mailgroup"])));
                return type == 3 ? mailer.Send(connection, members, title, content, true)
                    : mailer.Send(connection, members, title, "The report " + title + " (" + rows.Rows.Count + " rows) is attached.", false, name + Extensions[type], content);
            }

            Directory.CreateDirectory(ExportFolder);
            File.WriteAllText(Path.Combine(ExportFolder, name + (Convert.ToBoolean(report["Overwrite"]) ? string.Empty : now.ToString("_yyyyMMddHHmmss")) + Extensions[type]), content, Encoding.UTF8);
            return null;
        }

        private static string Content(DataTable rows, int type, string dateFormat)
        {
            DataColumn[] columns = rows.Columns.Cast<DataColumn>().ToArray();
            string Text(object value) => value is DateTime date && !string.IsNullOrEmpty(dateFormat) ? date.ToString(dateFormat + " HH:mm:ss") : Convert.ToString(value);
            if (type == 2)
            {
                string Csv(string value) => value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
                return string.Concat(new[] { columns.Select(c => c.ColumnName) }.Concat(rows.Rows.Cast<DataRow>().Select(r => columns.Select(c => Text(r[c]))))
                    .Select(cells => string.Join(",", cells.Select(Csv)) + "\r\n"));
            }

            return "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"/></head><body><table border=\"1\"><tr>" +
                string.Concat(columns.Select(c => "<th>" + WebUtility.HtmlEncode(c.ColumnName) + "</th>")) + "</tr>" +
                string.Concat(rows.Rows.Cast<DataRow>().Select(r => "<tr>" + string.Concat(columns.Select(c => "<td>" + WebUtility.HtmlEncode(Text(r[c])) + "</td>")) + "</tr>")) +
                "</table></body></html>";
        }
    }
}
