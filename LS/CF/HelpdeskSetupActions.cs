/*
 * Handles the helpdesk setup page's POSTed actions, dispatched on the action parameter. They cover
 * one setting of htblhdsetup, assignment exclusions, schedule event types, shown client relations,
 * deadlines, SLAs with their targets, API key deletion, and removal of demo users with their
 * tickets. GET requests, unknown actions and an editsetting for an unknown column return without
 * writing any answer. Validation goes through Refused, which marks the shared JsReturnObject with
 * a translated message. Every handled action then writes that object as JSON. Number and Ids turn
 * form text into ints, giving 0 or dropping the entry for anything that does not parse.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using LS.WS.Exclude;
using Newtonsoft.Json.Linq;

namespace LS.CF
{
    /// <summary>
    /// The helpdesk setup's actions (configuration/HelpdeskSetup/HelpdeskSetupActions.aspx): what its pop-up forms post back
    /// (the page draws each form on a GET of the same action) and a setting of htblhdsetup (editsetting: the column as field,
    /// the JSON {"field":"value"} as value; type 2 a check box, "on" or empty). Each answers a <see cref="JsReturnObject"/>.
    /// </summary>
    public static class HelpdeskSetupActions
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            HttpRequest request = context.Request;
            // Only a POST does anything; any other method ends here with no output.
            if (request.HttpMethod != "POST") return;
            var ret = new JsReturnObject();
            switch (request["action"])
            {
                case "editsetting":
                    string field = request["field"] ?? "";
                    // The columns of the cached Application["hdsetup"] table decide which fields
                    // may be set. DataColumnCollection.Contains ignores case, and the SQL uses the
                    // column's own ColumnName rather than the posted text.
                    var setup = (DataTable)context.Application["hdsetup"];
                    if (!setup.Columns.Contains(field)) return;
                    // The value is looked up by the field's key in the posted JSON. For example,
                    // field=title with value {"title":"Help"} gives "Help". A missing key or
                    // missing value gives "".
                    string value = (string)JObject.Parse(request.Form["value"] ?? "{}")[field] ?? "";
                    DB.ExecuteNonQuery("UPDATE htblhdsetup SET " + setup.Columns[field].ColumnName + " = @value",
                        DB.NewDBParameter("@value", request["type"] == "2" ? (object)(value == "on") : value));
                    // The cache is reloaded so that later requests read the changed setting.
                    context.Application["hdsetup"] = DB.ExecuteDataset("SELECT * FROM htblhdsetup");
                    break;
                case "addagentexclusion":
                    // Agent exclusions always use type 1.
                    AddExclusion(1, request.Form["agentid"], ret);
                    break;
                case "addexclusion":
                    AddExclusion(Number(request.Form["selectedtype"]), request.Form["itemid"], ret);
                    break;
                case "addscheduletype":
                    string name = (request.Form["name"] ?? "").Trim();
                    // After a refusal the switch still breaks to the JSON write, so the page
                    // receives the error message.
                    if (Refused(name == "", "A name is required", ret)) break;
                    DB.ExecuteNonQuery("INSERT INTO htbleventtypes (name, color, isdefault) VALUES (@name, @color, 0)", DB.NewDBParameter("@name", name),
                        DB.NewDBParameter("@color", request.Form["color"] ?? "#000000"));
                    // The new type is taken to be the highest typeid. The reply row is [typeid,
                    // name, posted color].
                    ret.AddedRows.Add(new object[] { DB.ExecuteScalar("SELECT MAX(typeid) FROM htbleventtypes"), name, request.Form["color"] });
                    break;
                case "deletescheduletype":
                    int type = Number(request["id"]), replacement = Number(request.Form["newid"]);
                    // The replacement must be a positive type other than the one being removed.
                    if (Refused(replacement <= 0 || replacement == type, "Select the type that its events change to", ret)) break;
                    // Events are moved before the type row is deleted, so no schedule row keeps
                    // the removed typeid.
                    DB.ExecuteNonQuery("UPDATE htblschedule SET typeid = @newid WHERE typeid = @id", DB.NewDBParameter("@newid", replacement), DB.NewDBParameter("@id", type));
                    DB.ExecuteNonQuery("DELETE FROM htbleventtypes WHERE typeid = @id", DB.NewDBParameter("@id", type));
                    break;
                case "addshownrelations":
                    // showthese is separated by semicolons. The NOT EXISTS makes adding a relation
                    // that is already shown do nothing.
                    foreach (int relation in Ids(request.Form["showthese"], ';'))
                        DB.ExecuteNonQuery(@"INSERT INTO htblshownclientrelations (RelationTypeID) SELECT @id
                            WHERE NOT EXISTS (SELECT 1 FROM htblshownclientrelations WHERE RelationTypeID = @id)", DB.NewDBParameter("@id", relation));
                    break;
                case "adddeadline":
                    string description = (request.Form["description"] ?? "").Trim();
                    int time;
                    if (Refused(description == "", "A description is required", ret)) break;
                    // Example: time 2 with deadlinetype 60 stores 120 minutes. A missing or zero
                    // deadlinetype multiplies by 1.
                    if (Refused(!int.TryParse(request.Form["time"], out time) || time <= 0, "The time must be a number above 0", ret)) break;
                    DB.ExecuteNonQuery("INSERT INTO htbldeadlines (description, minutes, image, color) VALUES (@description, @minutes, @image, @color)",
                        DB.NewDBParameter("@description", description), DB.NewDBParameter("@minutes", time * Math.Max(1, Number(request.Form["deadlinetype"]))),
                        DB.NewDBParameter("@image", request.Form["image"] ?? ""), DB.NewDBParameter("@color", request.Form["color"] ?? "#ffffff"));
                    break;
                case "addsla":
                    AddSla(request, ret);
                    break;
                case "deleteapikey":
                    // A keyid that does not parse becomes 0.
                    DB.ExecuteNonQuery("DELETE FROM tsysApiKeys WHERE keyid = @id", DB.NewDBParameter("@id", Number(request.Form["keyid"])));
                    break;
                case "deletedemotickets":
                    // Demo users are those whose name contains "(DEMO)". Notes go first, then
                    // tickets, then users, because each delete finds its rows through the next
                    // table. Reversing the order would leave the earlier rows unmatched.
                    const string demo = "SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%'";
                    DB.ExecuteNonQuery("DELETE FROM htblnotes WHERE ticketid IN (SELECT ticketid FROM htblticket WHERE fromuserid IN (" + demo + "))");
                    DB.ExecuteNonQuery("DELETE FROM htblticket WHERE fromuserid IN (" + demo + ")");
                    DB.ExecuteNonQuery("DELETE FROM htblusers WHERE name LIKE '%(DEMO)%'");
                    break;
                default:
                    return;
            }
            context.Response.Write(ret.GetJson());
            context.Response.End();
        }

        /// <summary>An SLA (htblsla: its times in minutes) and its targets: types, priorities, sources and users by id, companies and departments by text.</summary>
        private static void AddSla(HttpRequest request, JsReturnObject ret)
        {
            string name = (request.Form["name"] ?? "").Trim();
            if (Refused(name == "", "A name is required", ret)) return;
            // Days count 1440 minutes and hours 60. For example, 1 day, 2 hours, 30 minutes gives
            // 1440 + 120 + 30 = 1590. Missing parts count as 0.
            int initial = Number(request.Form["days1"]) * 1440 + Number(request.Form["hours1"]) * 60 + Number(request.Form["minutes1"]);
            int resolve = Number(request.Form["days2"]) * 1440 + Number(request.Form["hours2"]) * 60 + Number(request.Form["minutes2"]);
            DB.ExecuteNonQuery(@"INSERT INTO htblsla (name, businesshours, initialresponse, resolvetime, enabled, color1, color2)
                VALUES (@name, @businesshours, @initial, @resolve, @enabled, @color1, @color2)", DB.NewDBParameter("@name", name),
                DB.NewDBParameter("@businesshours", request.Form["hours"] == "1"), DB.NewDBParameter("@initial", initial), DB.NewDBParameter("@resolve", resolve),
                DB.NewDBParameter("@enabled", request.Form["enabled"] == "on"), DB.NewDBParameter("@color1", request.Form["slacolor1"] ?? ""),
                DB.NewDBParameter("@color2", request.Form["slacolor2"] ?? ""));
            // The new SLA is taken to be the highest slaid, and it keys every target row below.
            int sla = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(slaid) FROM htblsla"));
            Targets(sla, "htblslatickettypes", "tickettypeid", Ids(request.Form["selectedslatypes"], ',').Cast<object>());
            Targets(sla, "htblslapriorities", "priority", Ids(request.Form["selectedslapriorities"], ',').Cast<object>());
            Targets(sla, "htblslasource", "sourceid", Ids(request.Form["selectedslasources"], ',').Cast<object>());
            Targets(sla, "htblslausers", "userid", Ids(request.Form["selectedslaclients"], ',').Cast<object>());
            // selectedslacompanies lists indexes, and each index names a form field. For example,
            // "1,3" reads slacompanies1 and slacompanies3. Names that trim to empty are dropped in
            // Targets.
            Targets(sla, "htblslacompanies", "company", Ids(request.Form["selectedslacompanies"], ',').Select(i => (object)(request.Form["slacompanies" + i] ?? "").Trim()));
            Targets(sla, "htblsladepartments", "department", Ids(request.Form["selectedsladeps"], ',').Select(i => (object)(request.Form["sladeps" + i] ?? "").Trim()));
            // The new slaid goes back to the page as ReturnValue.
            ret.ReturnValue = sla.ToString();
        }

        /// <summary>
        /// Inserts one (slaid, value) row into the table for each value. The table and column are
        /// concatenated into the SQL; the only callers pass constant names.
        /// </summary>
        private static void Targets(int sla, string table, string column, System.Collections.Generic.IEnumerable<object> values)
        {
            // Values whose text is empty are skipped. Ids never yields 0, so only blank company or
            // department names fall out here.
            foreach (object value in values.Where(v => v.ToString() != ""))
                DB.ExecuteNonQuery("INSERT INTO " + table + " (slaid, " + column + ") VALUES (@sla, @value)", DB.NewDBParameter("@sla", sla), DB.NewDBParameter("@value", value));
        }

        /// <summary>What automatic assigning leaves out: type 1 an agent, 2 a team, 3 a ticket type, 4 a state, 5 a priority.</summary>
        private static void AddExclusion(int type, string item, JsReturnObject ret)
        {
            int id = Number(item);
            // Both the type (1 to 5) and a positive item id are required. The NOT EXISTS keeps one
            // row per type and item.
            if (Refused(id <= 0 || type < 1 || type > 5, "Select an item to exclude", ret)) return;
            DB.ExecuteNonQuery(@"INSERT INTO htblassignexclusions (type, typeid) SELECT @type, @id
                WHERE NOT EXISTS (SELECT 1 FROM htblassignexclusions WHERE type = @type AND typeid = @id)", DB.NewDBParameter("@type", type), DB.NewDBParameter("@id", id));
        }

        /// <summary>
        /// Returns true after setting Error and the translated Emsg, so callers can break or return
        /// in one step. When the check passes, ret is left untouched.
        /// </summary>
        private static bool Refused(bool bad, string message, JsReturnObject ret)
        {
            if (!bad) return false;
            ret.Error = true;
            ret.Emsg = Tr.Do(message);
            return true;
        }

        private static int Number(string value)
        {
            int number;
            // Null, empty or non-numeric text gives 0, which callers treat as "none chosen".
            return int.TryParse(value, out number) ? number : 0;
        }

        private static System.Collections.Generic.IEnumerable<int> Ids(string list, char separator)
        {
            // Example: "3;;x;-2;5" with ';' gives 3 and 5. Unparsable and non-positive entries are
            // dropped, and repeats are kept.
            return (list ?? "").Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries).Select(Number).Where(i => i > 0);
        }
    }
}
