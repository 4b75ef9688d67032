using System.Data;
using System.Linq;
using System.Web;
using LS.Models.Licensing;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The e-mail alerts page (~/configuration/Emailalerts/): the event alerts (tsyseventalerts), the mailed reports
    /// (tsysreports with Sendmail set), the e-mail groups (tsysMailgroups) and the mail settings of the scan server
    /// chosen (tsysMailConfig, one row a server, made when the page first opens for it).
    /// </summary>
    public static class EmailAlerts
    {
        public static void Load(ref DataTable tsysEventAlerts, ref DataTable reports, ref DataTable mailgroups, ref DataTable servers, ref string scanserver,
            ref DataTable reportSchedules, ref DataTable mailConfig, ref AllowExportResponse isExportAllowed)
        {
            tsysEventAlerts = DB.ExecuteDataset("SELECT AlertID, Alertname, Mailgroup FROM tsyseventalerts ORDER BY Alertname");
            reports = DB.ExecuteDataset("SELECT * FROM tsysreports WHERE Sendmail = 1 ORDER BY Reporttitle");
            mailgroups = DB.ExecuteDataset("SELECT MailgroupID, Mailgroup, Members FROM tsysMailgroups ORDER BY Mailgroup");
            servers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            string asked = HttpContext.Current.Request["server"];
            scanserver = servers.Rows.Cast<DataRow>().Select(r => r["Servername"].ToString()).FirstOrDefault(s => asked == null || s == asked) ?? "";
            reportSchedules = DB.ExecuteDataset("SELECT AlertId, ScheduleName FROM tsysReportSchedules ORDER BY ScheduleName");
            mailConfig = MailConfig(scanserver);
            License license = License.Current();
            bool allowed = license.Status != LicenseStatus.Expired && license.Status != LicenseStatus.Banned;
            isExportAllowed = new AllowExportResponse { IsAllowed = allowed, Message = allowed ? "" : "Your license has expired: exporting is not possible until it is renewed." };
        }

        /// <summary>The mail settings of a scan server, its row made when it has none yet; Error is 0 once a test mail went out with them.</summary>
        public static DataTable MailConfig(string servername)
        {
            if (servername != "")
                DB.ExecuteNonQuery("INSERT INTO tsysMailConfig (ServerName, SMTPport, SMTPAuthenticate, SendAlertReports, SendEventAlerts, SMTPUseSSL) SELECT @server, 25, 0, 0, 0, 0 WHERE NOT EXISTS (SELECT ServerName FROM tsysMailConfig WHERE ServerName = @server)",
                    DB.NewDBParameter("@server", servername));
            return DB.ExecuteDataset("SELECT * FROM tsysMailConfig WHERE ServerName = @server",
                DB.NewDBParameter("@server", servername));
        }

        /// <summary>The mail options' actions: savealertsetting and savereportsetting switch the event alerts or the report mails of a server on (state=1, as the page's check boxes post it) or off.</summary>
        public static void SaveSetting(string action)
        {
            HttpRequest request = ConfigActions.Request;
            string column = action == "savealertsetting" ? "SendEventAlerts" : "SendAlertReports";
            ConfigActions.Answer(() =>
            {
                MailConfig(request["scanserver"] ?? "");
                DB.ExecuteNonQuery("UPDATE tsysMailConfig SET " + column + " = @state WHERE ServerName = @server",
                    DB.NewDBParameter("@state", request["state"] == "1"), DB.NewDBParameter("@server", request["scanserver"] ?? ""));
                return new JsReturnObject();
            });
        }

        /// <summary>mailnow: every mailed report goes out at once, as the scanning service's report mailing takes those with SendNow set.</summary>
        public static void SendAllNow()
        {
            ConfigActions.Answer(() =>
            {
                DB.ExecuteNonQuery("UPDATE tsysreports SET SendNow = 1 WHERE Sendmail = 1");
                return new JsReturnObject();
            });
        }

        /// <summary>savemailconfig: the mail options form of a server (servername), with the protocol and the mail server, sender and account.</summary>
        public static void SaveMailConfig()
        {
            HttpRequest request = ConfigActions.Request;
            ConfigActions.Answer(() =>
            {
                string server = request["servername"] ?? "";
                int protocol, port;
                if (!int.TryParse(request.Form["Protocol"], out protocol)) protocol = 1;
                if (protocol == 1 && string.IsNullOrWhiteSpace(request.Form["SMTPserver"])) return ConfigActions.Failed("Fill in the mail server.");
                if (protocol == 1 && !int.TryParse(request.Form["SMTPport"], out port)) return ConfigActions.Failed("Fill in the mail server's port.");
                int.TryParse(request.Form["SMTPport"], out port);
                MailConfig(server);
                DB.ExecuteNonQuery("UPDATE tsysMailConfig SET Protocol = @protocol, SMTPserver = @smtp, SMTPport = @port, SMTPFrom = @from, SMTPFromDisplay = @display, SMTPAuthenticate = @auth, SMTPUsername = @user, SMTPUseSSL = @ssl, Error = 1, ErrorText = NULL" +
                    (string.IsNullOrEmpty(request.Form["SMTPPassword"]) ? "" : ", SMTPPassword = @password") + " WHERE ServerName = @server",
                    DB.NewDBParameter("@protocol", protocol), DB.NewDBParameter("@smtp", (request.Form["SMTPserver"] ?? "").Trim()), DB.NewDBParameter("@port", port),
                    DB.NewDBParameter("@from", request.Form["SMTPFROM"] ?? ""), DB.NewDBParameter("@display", request.Form["SMTPFROMDISPLAY"] ?? ""),
                    DB.NewDBParameter("@auth", request.Form["SMTPAuthenticate"] == "on"), DB.NewDBParameter("@user", request.Form["SMTPUsername"] ?? ""),
                    DB.NewDBParameter("@ssl", request.Form["SMTPSSL"] != null && request.Form["SMTPSSL"] != "0"), DB.NewDBParameter("@password", request.Form["SMTPPassword"] ?? ""),
                    DB.NewDBParameter("@server", server));
                return new JsReturnObject();
            });
        }
    }
}
