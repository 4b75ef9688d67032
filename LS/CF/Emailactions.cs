/*
 * Load routes each request by ConfigActions.Action. On first load, three dialog actions fill the
 * page's data and return: the event summary goes into result, and report or filter lists are bound
 * to a ListView. Every other request goes through the switch. There the helpers build a
 * JsReturnObject for ConfigActions.Answer, or the lists are written straight to the response.
 * Alerts and reports point to a mail group by its name, and an alert also keeps a copy of the
 * group's members in MailRecipients. So a group's rename or delete is carried into both tables,
 * and member changes are copied to the alerts.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.WS.Exclude;
using Newtonsoft.Json;

namespace LS.CF
{
    /// <summary>
    /// The actions of the e-mail alerts page (Emailactions.aspx): its dialogs (addeventalert lists the event sources
    /// scanned, addmailreport the reports not mailed yet, getalertdetails an alert's filters) and, posted back, what
    /// they add; the in-place edits and deletes of its tables (tsysMailgroups, tsyseventalerts with their filters in
    /// tsyseventalertsDetails, the mailed tsysreports); and the lists its scripts ask for as JSON (with the
    /// last message of an event and the mailed reports' export errors).
    /// </summary>
    public static partial class Emailactions
    {
        /// <summary>
        /// The position is the stored numeric event type, so 1 is Error and 5 is SuccessAudit.
        /// Position 0 is empty and Selectortext never uses it: "2" shows as Warning, while "0" or
        /// "9" shows as typed.
        /// </summary>
        private static readonly string[] EventTypes = { "", "Error", "Warning", "Information", "FailureAudit", "SuccessAudit" };

        /// <summary>
        /// result is set only for addeventalert on first load; every other path leaves it as the
        /// caller passed it.
        /// </summary>
        public static void Load(ref DataTable result)
        {
            HttpRequest request = ConfigActions.Request;
            Page page = (Page)HttpContext.Current.Handler;
            string action = ConfigActions.Action;
            // Each first-load action returns before the switch. On postback the same action name,
            // such as addeventalert, falls through to its case in the switch instead.
            if (!page.IsPostBack && action == "addeventalert")
            {
                // Groups the log by source and event code, with one row per pair. MAX picks a
                // single event type for the group and total counts the occurrences. SourcenameID
                // is kept because geteventdetails looks up a message by code and source id.
                result = DB.ExecuteDataset("SELECT s.Sourcename, n.Eventcode, MAX(n.Eventtype) AS Eventtype, COUNT(*) AS total, n.SourcenameID FROM tblNtlog n " +
                    "INNER JOIN tblNtlogSource s ON s.SourcenameID = n.SourcenameID GROUP BY s.Sourcename, n.Eventcode, n.SourcenameID ORDER BY s.Sourcename, n.Eventcode");
                return;
            }
            if (!page.IsPostBack && action == "addmailreport")
            {
                // Lists only reports not yet mailed (Sendmail 0 or NULL); Addreport sets Sendmail
                // to 1, which takes them off this list.
                Bind(page, "lstreports", DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports WHERE Sendmail = 0 OR Sendmail IS NULL ORDER BY Reporttitle"));
                return;
            }
            if (!page.IsPostBack && action == "getalertdetails")
            {
                // int.Parse throws when AlertID is missing or not a number.
                Bind(page, "lstAlertDetails", Details(int.Parse(request["AlertID"])));
                return;
            }
            switch (action)
            {
                case "addmailgroup":
                    // Only a postback adds a group; a plain request with this action does nothing.
                    if (page.IsPostBack) ConfigActions.Answer(() => AddMailgroup(request.Form["Mailgroup"], request.Form["Members"]));
                    break;
                case "edittsysmailgroups":
                    // EditMailgroup answers a failure when EditedColumn gives null for the posted
                    // edit.
                    ConfigActions.Answer(() => EditMailgroup(request.Form["MailgroupID"], ConfigActions.EditedColumn("Mailgroup", "Members"), request.Form["value"]));
                    break;
                case "deltsysMailgroups":
                    ConfigActions.Answer(() =>
                    {
                        // The name is read before the delete because alerts and reports refer to
                        // the group by name. Both tables are cleared before the group row goes, so
                        // no alert or report is left pointing to it. The deleted name goes back as
                        // ReturnValue, with the action, to the page's script.
                        string name = Convert.ToString(DB.ExecuteScalar("SELECT Mailgroup FROM tsysMailgroups WHERE MailgroupID = @id", DB.NewDBParameter("@id", request.Form["MailgroupID"])));
                        DB.ExecuteNonQuery("UPDATE tsyseventalerts SET Mailgroup = NULL, MailRecipients = NULL WHERE Mailgroup = @name", DB.NewDBParameter("@name", name));
                        DB.ExecuteNonQuery("UPDATE tsysreports SET Mailgroup = NULL WHERE Mailgroup = @name", DB.NewDBParameter("@name", name));
                        JsReturnObject answer = ConfigActions.Delete("tsysMailgroups", "MailgroupID", request.Form["MailgroupID"]);
                        answer.Action = action;
                        answer.ReturnValue = name;
                        return answer;
                    });
                    break;
                case "addeventalert":
                    if (page.IsPostBack) ConfigActions.Answer(() => AddEventAlert(request.Form["Sourcename"], request.Form["EventID"]));
                    break;
                case "edittsyseventalerts":
                case "SELECTedittsyseventalerts":
                    // row_id comes from an inline table edit and AlertID from the alert's dialog;
                    // either identifies the alert.
                    ConfigActions.Answer(() => EditEventAlert(request.Form["row_id"] ?? request.Form["AlertID"], request.Form));
                    break;
                case "deltsyseventalerts":
                case "removeeventalert":
                    ConfigActions.Answer(() =>
                    {
                        // The alert's filters are deleted first, so none stay behind without their
                        // alert; the answer is the alert delete's.
                        ConfigActions.Delete("tsyseventalertsDetails", "AlertID", request.Form["row_id"] ?? request.Form["AlertID"]);
                        return ConfigActions.Delete("tsyseventalerts", "AlertID", request.Form["row_id"] ?? request.Form["AlertID"]);
                    });
                    break;
                case "addneweventfilter":
                    ConfigActions.Answer(() =>
                    {
                        // A new filter starts as Source (Compare 5) Equal (Operator 1) with an
                        // empty value. MAX(DetailID) is then taken as the new filter's id.
                        DB.ExecuteNonQuery("INSERT INTO tsyseventalertsDetails (AlertID, Compare, Operator, Comparevalue) VALUES (@alert, 5, 1, '')", DB.NewDBParameter("@alert", int.Parse(request["alertid"])));
                        object id = DB.ExecuteScalar("SELECT MAX(DetailID) FROM tsyseventalertsDetails");
                        // the row as the alert's dialog draws it: its field (Source) and operator (Equal) lists, its id and an empty value
                        Func<string, string[], int, string> list = (title, names, chosen) => "<select title=\"" + title + "\">" + string.Concat(names.Select((name, i) =>
                            "<option value=\"" + (i + 1) + "\"" + (i + 1 == chosen ? " selected=\"selected\"" : "") + ">" + name + "</option>")) + "</select>";
                        // Option values are 1-based positions in these arrays. Source is fifth, so
                        // value 5 is selected, and EventID is 2 and Eventtype 3, as AddEventAlert
                        // and Selectortext number them.
                        return ConfigActions.Row(list("Compare", new[] { "Computer", "EventID", "Eventtype", "Logfile", "Source", "User", "Domain", "Message" }, 5),
                            list("Operator", new[] { "Equal", "Not Equal", "Like", "Not Like" }, 1), Convert.ToInt32(id), "");
                    });
                    break;
                case "tblAlertDetails":
                case "SELECTtblAlertDetails":
                    ConfigActions.Answer(() => EditFilter(request.Form));
                    break;
                case "delalertdetails":
                    // FilterID is the DetailID, under the name Details gives it.
                    ConfigActions.Answer(() => ConfigActions.Delete("tsyseventalertsDetails", "DetailID", request.Form["FilterID"]));
                    break;
                case "edittsysreports":
                case "SELECTedittsysreports":
                case "CHKedittsysreports":
                    ConfigActions.Answer(() => EditReport(request.Form));
                    break;
                case "setsendnow":
                    // Only flags the report with SendNow; request["id"] is read from the query
                    // string or the form.
                    ConfigActions.Answer(() => ConfigActions.Update("tsysreports", "SendNow", true, "Reportquery", request["id"]));
                    break;
                case "deledittsysreports":
                    // Deleting a row here keeps the report and only stops its mailing (Sendmail
                    // false), so it shows again in the addmailreport list.
                    ConfigActions.Answer(() => ConfigActions.Update("tsysreports", "Sendmail", false, "Reportquery", request.Form["row_id"]));
                    break;
                case "getemailgroups":
                    // Each name is both key and value. ToDictionary throws on a repeated name;
                    // AddMailgroup refuses a name that already exists.
                    Json(DB.ExecuteDataset("SELECT Mailgroup FROM tsysMailgroups ORDER BY Mailgroup").Rows.Cast<DataRow>().Select(r => r["Mailgroup"].ToString()).ToDictionary(name => name));
                    break;
                case "geteventdetails":
                    HttpContext.Current.Response.Clear();
                    // Writes plain text, not JSON: the message of the newest log entry with that
                    // event code and source. When none is found it writes an empty string.
                    HttpContext.Current.Response.Write(Convert.ToString(DB.ExecuteScalar("SELECT TOP 1 m.Message FROM tblNtlog n INNER JOIN tblNtlogMessage m ON m.MessageID = n.MessageID " +
                        "WHERE n.Eventcode = @code AND n.SourcenameID = @source ORDER BY n.TimeGenerated DESC", DB.NewDBParameter("@code", request["EventID"]), DB.NewDBParameter("@source", request["SourcenameID"]))));
                    break;
                case "getexportreporterrors":
                    var errors = new JsReturnObject();
                    // Only mailed reports with a non-empty export error; each added row pairs the
                    // report query with its HTML-encoded error.
                    foreach (DataRow row in DB.ExecuteDataset("SELECT Reportquery, ExportError FROM tsysreports WHERE Sendmail = 1 AND ExportError IS NOT NULL AND ExportError <> ''").Rows)
                        errors.AddedRows.Add(new object[] { row["Reportquery"].ToString(), HttpUtility.HtmlEncode(row["ExportError"].ToString()) });
                    HttpContext.Current.Response.Clear();
                    HttpContext.Current.Response.Write(errors.GetJson());
                    break;
                case "gettimeschedules":
                    HttpContext.Current.Response.Clear();
                    // TimeSchedules writes its own paged JSON, so the response is cleared first.
                    HttpContext.Current.Response.Write(TimeSchedules(request));
                    break;
                case "addalerttimeschedules":
                    // Missing values become empty strings. SetTimeSchedules then deletes the
                    // report's schedules and inserts none.
                    ConfigActions.Answer(() => SetTimeSchedules(request["reportquery"] ?? "", request["selectedtimeschedules"] ?? ""));
                    break;
                case "testmailconfig":
                    ConfigActions.Answer(() => TestMail(request["servername"] ?? ""));
                    break;
                case "getreportqueries":
                    // The report queries of every mailed report, as a JSON array of strings.
                    Json(DB.ExecuteDataset("SELECT Reportquery FROM tsysreports WHERE Sendmail = 1").Rows.Cast<DataRow>().Select(r => r["Reportquery"].ToString()).ToArray());
                    break;
            }
        }

        /// <summary>Mailreports.aspx posted back: the reports chosen (selected, a JSON list of report queries) are mailed from now on.</summary>
        public static void Addreport(object sender, EventArgs e)
        {
            // A missing field parses as "[]" and a JSON null becomes an empty array, so the empty
            // check below covers both.
            string[] selected = JsonConvert.DeserializeObject<string[]>(ConfigActions.Request.Form["selected"] ?? "[]") ?? new string[0];
            ConfigActions.Answer(() =>
            {
                // An empty choice answers a failure and changes nothing.
                if (selected.Length == 0) return ConfigActions.Failed("Select a report.");
                var answer = new JsReturnObject();
                foreach (string query in selected)
                {
                    // Sendmail is set before ReportRow reads the row back, so each added row shows
                    // the stored settings.
                    DB.ExecuteNonQuery("UPDATE tsysreports SET Sendmail = 1 WHERE Reportquery = @query", DB.NewDBParameter("@query", query));
                    answer.AddedRows.Add(ReportRow(query));
                }
                return answer;
            });
        }

        /// <summary>
        /// A mailed report's row of the list as the page draws it (its send button, lists and time schedules link work on
        /// it at once), less the export error cell that the table adds; the e-mail groups' list is filled by the page.
        /// </summary>
        private static object[] ReportRow(string query)
        {
            // Rows[0] throws when no report has this query.
            DataRow r = DB.ExecuteDataset("SELECT * FROM tsysreports WHERE Reportquery = @query", DB.NewDBParameter("@query", query)).Rows[0];
            // Reads the mail settings of the server named in the request; config stays null when
            // there are none.
            DataRow config = EmailAlerts.MailConfig(ConfigActions.Request["servername"] ?? "").Rows.Cast<DataRow>().FirstOrDefault();
            // && binds before ||, so mail && no group is a single condition. The send button is
            // idle when there is no config, the config doesn't send alert reports, or its Error
            // isn't "0" (TestMail stores 0 or 2). It is also idle for an e-mail report without a
            // group. For example, a Directory report with working settings stays active.
            bool mail = Utils.FixDbNull<bool>(r["AlertType"]), idle = config == null || !Utils.FixDbNull<bool>(config["SendAlertReports"]) || config["Error"].ToString() != "0" || mail && r["Mailgroup"].ToString() == "";
            string q = HttpUtility.HtmlEncode(query), type = r["ExportType"].ToString();
            // Value and text are both HTML-encoded, so report titles and formats can't break the
            // markup.
            Func<object, string, bool, string> option = (value, text, chosen) => "<option value=\"" + HttpUtility.HtmlEncode(value) + "\"" + (chosen ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(text) + "</option>";
            // Cell order: send button, icon, query, title, alert type, group list, export type,
            // schedules link, overwrite box, date format, an empty cell and the delete link. HTML
            // export is offered only for e-mail, and the group list is disabled and overwrite
            // enabled only for Directory. A date format option's value is its number, but it is
            // selected by its text, the form EditReport stores.
            return new object[] { "<a href=\"#\" id=\"sendnow\" rel=\"" + q + "\" class=\"btn scannow scanbtn\"" + (idle ? " disabled=\"disabled\"" : "") + "><img alt=\"\" src=\"" + General.PathPrefix() +
                    "images/scannow.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\"/>&nbsp;" + (mail ? "Send now" : "Export now") + "</a>",
                "<img src=\"" + General.PathPrefix() + "images/rep.png\" />", q, HttpUtility.HtmlEncode(r["Reporttitle"]),
                "<select class=\"loadalerttype\" title=\"AlertType\">" + option("true", "E-mail", mail) + option("false", "Directory", !mail) + "</select>",
                "<select" + (mail ? "" : " disabled") + " class=\"loademail\" title=\"Mailgroup\"><option></option></select>",
                "<select class=\"loadexporttype\" title=\"ExportType\">" + option(1, "Excel", type == "1") + option(2, "CSV", type == "2") + (mail ? option(3, "HTML", type == "3") : "") + "</select>",
                "<a href=\"#\" id=\"addTimeScheduleBtn\" class=\"loadtimeschedule\" rel=\"" + q + "\">Set time schedules</a>",
                "<input type=\"checkbox\" class=\"loadoverwrite\" title=\"Overwrite\"" + (Utils.FixDbNull<bool>(r["Overwrite"]) ? " checked" : "") + (mail ? " disabled" : "") + "/>",
                "<select class=\"loaddateformat\" title=\"DateFormat\" style=\"width: 90px;\">" + string.Concat(User.Current().AcceptedDateFormats.Select(f => option(f.Key, f.Value, r["DateFormat"].ToString() == f.Value))) + "</select>",
                "", "<a rel=\"deledittsysreports\" href=\"" + General.PathPrefix() + "configuration/Emailalerts/Emailactions.aspx?id=" + q + "\" class=\"table-action-deletelink\"><img src=\"" +
                    General.PathPrefix() + "images/delete16.png\" /></a>" };
        }

        /// <summary>"selected" where a filter's select option is the filter's own value.</summary>
        public static string CompareSelected(string value, string option)
        {
            return value == option ? "selected" : "";
        }

        /// <summary>A filter's value as shown: an event type (Compare 3) by its name.</summary>
        public static string Selectortext(string comparevalue, string compare)
        {
            int type;
            // Only a Compare of 3 with a number from 1 to 5 is shown by name; anything else is
            // shown as stored.
            if (compare == "3" && int.TryParse(comparevalue, out type) && type > 0 && type < EventTypes.Length) return EventTypes[type];
            return comparevalue;
        }

        private static void Bind(Page page, string id, DataTable table)
        {
            // The cast throws when the control isn't a ListView, and a missing id leaves list
            // null.
            var list = (ListView)page.FindControl(id);
            list.DataSource = table;
            list.DataBind();
        }

        private static DataTable Details(int alertId)
        {
            // DetailID is given as FilterID, the name the edit and delete requests post. The path
            // prefix becomes a column of every row, so the bound list can build image paths.
            return DB.ExecuteDataset("SELECT DetailID AS FilterID, AlertID, Compare, Operator, Comparevalue, @prefix AS PathPrefix FROM tsyseventalertsDetails WHERE AlertID = @id ORDER BY DetailID",
                DB.NewDBParameter("@id", alertId), DB.NewDBParameter("@prefix", General.PathPrefix()));
        }

        private static void Json(object value)
        {
            HttpResponse response = HttpContext.Current.Response;
            // The response is cleared so only the JSON is written, with a JSON content type.
            response.Clear();
            response.ContentType = "application/json";
            response.Write(JsonConvert.SerializeObject(value));
        }

        private static JsReturnObject AddMailgroup(string name, string members)
        {
            // Both a name and members are required; whitespace alone counts as empty.
            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(members)) return ConfigActions.Failed("Fill in a group name and its e-mail addresses.");
            // The duplicate check and the insert both use the trimmed name, so " Admins" matches
            // "Admins".
            if (DB.ExecuteScalar("SELECT MailgroupID FROM tsysMailgroups WHERE Mailgroup = @name", DB.NewDBParameter("@name", name.Trim())) != null) return ConfigActions.Failed("This e-mail group already exists.");
            DB.ExecuteNonQuery("INSERT INTO tsysMailgroups (Mailgroup, Members) VALUES (@name, @members)", DB.NewDBParameter("@name", name.Trim()), DB.NewDBParameter("@members", members.Trim()));
            // The highest id is taken as the group just inserted and sent back in the new row.
            object id = DB.ExecuteScalar("SELECT MAX(MailgroupID) FROM tsysMailgroups");
            return ConfigActions.Row(Convert.ToInt32(id), HttpUtility.HtmlEncode(name.Trim()), HttpUtility.HtmlEncode(members.Trim()));
        }

        /// <summary>A group renamed or given other members; the alerts that mail it get its members as their recipients.</summary>
        private static JsReturnObject EditMailgroup(string id, string column, string value)
        {
            // column is null when the posted edit matched neither column.
            if (column == null || string.IsNullOrWhiteSpace(value)) return ConfigActions.Failed("Fill in a group name and its e-mail addresses.");
            // The old name is read before the update, because alerts and reports must be moved
            // from it to the new one.
            string old = Convert.ToString(DB.ExecuteScalar("SELECT Mailgroup FROM tsysMailgroups WHERE MailgroupID = @id", DB.NewDBParameter("@id", id)));
            JsReturnObject answer = ConfigActions.Update("tsysMailgroups", column, value.Trim(), "MailgroupID", id);
            if (column == "Mailgroup")
            {
                DB.ExecuteNonQuery("UPDATE tsyseventalerts SET Mailgroup = @name WHERE Mailgroup = @old", DB.NewDBParameter("@name", value.Trim()), DB.NewDBParameter("@old", old));
                DB.ExecuteNonQuery("UPDATE tsysreports SET Mailgroup = @name WHERE Mailgroup = @old", DB.NewDBParameter("@name", value.Trim()), DB.NewDBParameter("@old", old));
                // The script gets old and new names, for example "edittsysmailgroups||Admins||IT"
                // when Admins is renamed IT.
                answer.ReturnValue = "edittsysmailgroups||" + old + "||" + value.Trim();
            }
            // This runs after either edit. After a rename the group row already has its new name,
            // so the subquery finds the alerts just moved to it and copies in the current members.
            DB.ExecuteNonQuery("UPDATE tsyseventalerts SET MailRecipients = (SELECT Members FROM tsysMailgroups WHERE MailgroupID = @id) WHERE Mailgroup = (SELECT Mailgroup FROM tsysMailgroups WHERE MailgroupID = @id)", DB.NewDBParameter("@id", id));
            return answer;
        }

        /// <summary>An alert on an event source (and its event ID, when one is chosen): the alert with its filters, Source (5) and EventID (2) equal (1).</summary>
        private static JsReturnObject AddEventAlert(string source, string eventId)
        {
            // A source is required; the event ID is optional but must parse as a number.
            if (string.IsNullOrWhiteSpace(source)) return ConfigActions.Failed("Select an event or fill in its source.");
            int code = 0;
            if (!string.IsNullOrWhiteSpace(eventId) && !int.TryParse(eventId.Trim(), out code)) return ConfigActions.Failed("An event ID is a number.");
            // Source " Disk " with event ID " 7 " gives "Disk 7". Without an event ID the name is
            // just "Disk", and "abc" fails above.
            string name = source.Trim() + (string.IsNullOrWhiteSpace(eventId) ? "" : " " + code);
            DB.ExecuteNonQuery("INSERT INTO tsyseventalerts (Alertname) VALUES (@name)", DB.NewDBParameter("@name", name));
            // The highest AlertID is taken as the alert just inserted, and its filters are
            // attached to it.
            int id = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(AlertID) FROM tsyseventalerts"));
            DB.ExecuteNonQuery("INSERT INTO tsyseventalertsDetails (AlertID, Compare, Operator, Comparevalue) VALUES (@id, 5, 1, @source)", DB.NewDBParameter("@id", id), DB.NewDBParameter("@source", source.Trim()));
            if (!string.IsNullOrWhiteSpace(eventId))
                DB.ExecuteNonQuery("INSERT INTO tsyseventalertsDetails (AlertID, Compare, Operator, Comparevalue) VALUES (@id, 2, 1, @code)", DB.NewDBParameter("@id", id), DB.NewDBParameter("@code", code.ToString()));
            // the row's cells after the icon that the table puts first: the id, the name, its e-mail group's list and its edit link
            string groups = string.Concat(DB.ExecuteDataset("SELECT Mailgroup FROM tsysMailgroups ORDER BY Mailgroup").Rows.Cast<DataRow>()
                .Select(group => "<option value=\"" + HttpUtility.HtmlEncode(group["Mailgroup"]) + "\">" + HttpUtility.HtmlEncode(group["Mailgroup"]) + "</option>"));
            return ConfigActions.Row(id, HttpUtility.HtmlEncode(name), "<select class=\"loademail\" title=\"Mailgroup\"><option value=\"\"></option>" + groups + "</select>",
                "<a href=\"#\" class=\"editeventalert\" title=\"" + id + "\"><img src=\"" + General.PathPrefix() + "images/edit.png\"/></a>");
        }

        /// <summary>An alert renamed in place, or given another e-mail group (its members become the alert's recipients).</summary>
        private static JsReturnObject EditEventAlert(string id, System.Collections.Specialized.NameValueCollection form)
        {
            // Without Alertname the post is an inline rename carrying value. With Alertname it
            // comes from the alert's dialog and sets the e-mail group.
            if (form["Alertname"] == null)
            {
                if (string.IsNullOrWhiteSpace(form["value"])) return ConfigActions.Failed("Fill in a name.");
                return ConfigActions.Update("tsyseventalerts", "Alertname", form["value"].Trim(), "AlertID", id);
            }
            // An empty choice stores NULL. Then the subquery finds no group, so MailRecipients
            // becomes NULL too.
            string group = string.IsNullOrEmpty(form["Mailgroup"]) ? null : form["Mailgroup"];
            DB.ExecuteNonQuery("UPDATE tsyseventalerts SET Mailgroup = @group, MailRecipients = (SELECT Members FROM tsysMailgroups WHERE Mailgroup = @group) WHERE AlertID = @id",
                DB.NewDBParameter("@group", (object)group ?? DBNull.Value), DB.NewDBParameter("@id", id));
            return new JsReturnObject();
        }

        /// <summary>A filter's field (Compare), operator or value changed.</summary>
        private static JsReturnObject EditFilter(System.Collections.Specialized.NameValueCollection form)
        {
            // The posted field decides the column: value or filter edits Comparevalue, Compare
            // edits Compare, and anything else edits Operator.
            string column = form["value"] != null || form["filter"] != null ? "Comparevalue" : form["Compare"] != null ? "Compare" : "Operator";
            string value = form["value"] ?? form["Compare"] ?? form["Operator"] ?? form["filter"];
            int number;
            // Compare and Operator must be numbers; a filter's value is free text. For example,
            // Compare "abc" fails.
            if (column != "Comparevalue" && !int.TryParse(value, out number)) return ConfigActions.Failed("Choose a field and an operator.");
            return ConfigActions.Update("tsyseventalertsDetails", column, value, "DetailID", form["FilterID"]);
        }

        /// <summary>
        /// A mailed report's settings changed in its row: the alert type, e-mail group, export type, overwrite or date format.
        /// A list or check box changed in the row posts the row's alert and export type with it (their cells' axis), so each
        /// setting posted is saved.
        /// </summary>
        private static JsReturnObject EditReport(System.Collections.Specialized.NameValueCollection form)
        {
            string[] columns = { "AlertType", "Mailgroup", "ExportType", "Overwrite", "DateFormat" };
            JsReturnObject answer = ConfigActions.Failed("Nothing to change.");
            // Only posted settings are saved. The answer stays "Nothing to change" when none is
            // posted, and otherwise it is the last update's.
            foreach (string column in columns.Where(c => form[c] != null))
            {
                object value = form[column];
                // True for "true", "1" or "on", the value a checked box posts; anything else
                // stores false.
                if (column == "AlertType" || column == "Overwrite") value = form[column] == "true" || form[column] == "1" || form[column] == "on";
                // the page's list posts a format's number and selects the row's format by its text
                if (column == "DateFormat") value = User.Current().AcceptedDateFormats.TryGetValue(int.TryParse(form[column], out int format) ? format : 0, out string text) ? text : form[column];
                // row_id comes from an inline edit and Reportquery from other posts; either names
                // the report.
                answer = ConfigActions.Update("tsysreports", column, value, "Reportquery", form["row_id"] ?? form["Reportquery"]);
            }
            return answer;
        }
    }
}
