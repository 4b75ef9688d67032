/*
 * Answers the helpdesk e-mail page's actions, chosen by ConfigActions.Action in Load, mostly
 * through ConfigActions.Answer with a JsReturnObject that the page's script reads. Dialog actions
 * answer only on a postback and hand their work to SaveAccount, SaveRule, SaveTemplate and
 * AddClosingRule. These write a main row and then replace its linked rows; Link and ClearRule
 * empty those link tables first. Deletions remove linked rows before the main one. Test and
 * Connect try each account's mail servers over TCP and keep the outcome in laststatus and
 * lasttried, which testemailaccounts reads back for the page.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;
using Newtonsoft.Json.Linq;

namespace LS.CF
{
    /// <summary>
    /// The actions of the helpdesk e-mail page (configuration/HelpdeskEmail): the e-mail accounts added and changed through
    /// their dialogs, deleted, the default one; the settings (editsetting); the filters; the dispatching rules added, changed,
    /// ordered and deleted; the e-mail templates; the automatic closing rules added, their times, ticket types and states, their
    /// deletion; a template's inline image (getemailtemplateattachment); the connection test of the accounts.
    /// </summary>
    public static class HelpdeskEmailActions
    {
        /// <summary>The page whose tables the added rules and templates join.</summary>
        private const string EmailPage = "configuration/HelpdeskEmail/Default.aspx";

        /// <summary>The e-mail settings that editsetting changes (htblhdsetup), by their field; servername is the scanning server that sends mail.</summary>
        private static readonly Dictionary<string, string> Settings = new[] { "emailprefix", "footer", "footertype", "addnewclient", "cannotaddclient", "cannotaddclienttext",
            "accepteddomains", "rejectunknownid", "threshold", "timeout", "servername", "disableemails" }.ToDictionary(field => field, field => field == "disableemails" ? "disablenoteemails" : field);

        /// <summary>How long the test waits for a mail server to answer.</summary>
        private const int TestTimeout = 5000;

        /// <summary>
        /// Actions not listed in the switch answer nothing here.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            HttpRequest request = ConfigActions.Request;
            NameValueCollection form = request.Form;
            // Without a postback, the dialog actions below leave the request to the page itself.
            bool posted = ((Page)sender).IsPostBack;
            int id;
            // id stays 0 when the request's id is missing or not a number; the save methods read 0
            // as adding.
            int.TryParse(request["id"], out id);
            switch (ConfigActions.Action)
            {
                case "addemailaccount":
                    // An add has id 0 and no field suffix; an edit passes the 2 that ends the edit
                    // dialog's fields.
                    if (posted) ConfigActions.Answer(() => SaveAccount(0, form, ""));
                    break;
                case "editemailaccount":
                    if (posted) ConfigActions.Answer(() => SaveAccount(id, form, "2"));
                    break;
                case "deleteemailaccount":
                    ConfigActions.Answer(() =>
                    {
                        // The account id may be posted as accountid or come in the query as id.
                        // Its aliases go first, then its row.
                        int account = Convert.ToInt32(form["accountid"] ?? request["id"]);
                        DB.ExecuteNonQuery("DELETE FROM htblemailaccountaliases WHERE accountid = @id", DB.NewDBParameter("@id", account));
                        return ConfigActions.Delete("htblemailaccounts", "accountid", account);
                    });
                    break;
                case "changedefaultaccount":
                    ConfigActions.Answer(() =>
                    {
                        // Exactly the chosen account gets [default] 1 and all others get 0; an id
                        // that matches none leaves no default.
                        DB.ExecuteNonQuery("UPDATE htblemailaccounts SET [default] = CASE WHEN accountid = @id THEN 1 ELSE 0 END", DB.NewDBParameter("@id", Convert.ToInt32(request["accountid"])));
                        return new JsReturnObject();
                    });
                    break;
                case "editsetting":
                    ConfigActions.Answer(() =>
                    {
                        // Only the fields of Settings pass, so the column spliced into the UPDATE
                        // below always comes from that list.
                        string field = request["field"] ?? "";
                        if (!Settings.ContainsKey(field)) return ConfigActions.Failed("Nothing to change.");
                        // a field posts {"field": value} (a checkbox, type 2: "on" or ""); the footer its text URL-encoded
                        string posted = form["value"] ?? "";
                        // {"threshold":"5"} gives 5, and a JSON value without the field's key
                        // reads as empty. Text that doesn't start with { is URL-decoded: a%20b
                        // gives "a b".
                        string value = posted.StartsWith("{") ? (string)JObject.Parse(posted)[field] ?? "" : HttpUtility.UrlDecode(posted);
                        object setting = value;
                        // These three must be whole numbers of 0 or more; other fields stay text
                        // unless type 2 makes them a checkbox value.
                        if (field == "threshold" || field == "timeout" || field == "footertype")
                        {
                            int number;
                            if (!int.TryParse(value, out number) || number < 0) return ConfigActions.Failed("Fill in a number.");
                            setting = number;
                        }
                        else if (request["type"] == "2") setting = value == "on";
                        // servername is no htblhdsetup column: the named scanning server gets
                        // Mailserver 1 and every other one gets 0, so an unknown name clears them
                        // all.
                        if (field == "servername")
                            DB.ExecuteNonQuery("UPDATE tsysASServers SET Mailserver = CASE WHEN Servername = @value THEN 1 ELSE 0 END", DB.NewDBParameter("@value", value));
                        else DB.ExecuteNonQuery("UPDATE htblhdsetup SET " + Settings[field] + " = @value", DB.NewDBParameter("@value", setting));
                        return new JsReturnObject();
                    });
                    break;
                case "addfilter":
                    ConfigActions.Answer(() =>
                    {
                        // A new filter starts with empty text and is filled through editfilter.
                        // The answer gives the highest filterid as the new row's id.
                        DB.ExecuteNonQuery("INSERT INTO htblemailfilters (type, filter) VALUES (@type, '')", DB.NewDBParameter("@type", Convert.ToInt32(request["type"])));
                        return ConfigActions.Row(DB.ExecuteScalar("SELECT MAX(filterid) FROM htblemailfilters"));
                    });
                    break;
                case "editfilter":
                    // The filter's text comes as JSON under filter. A missing form value reads as
                    // {}, which stores an empty filter.
                    ConfigActions.Answer(() => ConfigActions.Update("htblemailfilters", "filter", (string)JObject.Parse(form["filter"] ?? "{}")["filter"] ?? "", "filterid", id));
                    break;
                case "deletefilter":
                    // Removes the filter whose id came in the request.
                    ConfigActions.Answer(() => ConfigActions.Delete("htblemailfilters", "filterid", id));
                    break;
                case "dispatchingsort":
                    ConfigActions.Answer(() =>
                    {
                        int order = 0;
                        // The list may come as ids or, posted as an array, as ids[]. A repeated
                        // key reads back from the form as one comma-joined string, so both split
                        // alike. 7,3,9 gives rule 7 sortorder 1, rule 3 sortorder 2 and rule 9
                        // sortorder 3; rules not listed keep theirs.
                        foreach (string rule in (form["ids"] ?? form["ids[]"] ?? "").Split(',').Where(s => s != ""))
                            DB.ExecuteNonQuery("UPDATE htblspecialrules SET sortorder = @order WHERE ruleid = @id", DB.NewDBParameter("@order", ++order), DB.NewDBParameter("@id", Convert.ToInt32(rule)));
                        return new JsReturnObject();
                    });
                    break;
                case "addrule":
                    if (posted) ConfigActions.Answer(() => SaveRule(0, form));
                    break;
                case "editrule":
                    if (posted) ConfigActions.Answer(() => SaveRule(id, form));
                    break;
                case "deleterule":
                    ConfigActions.Answer(() =>
                    {
                        // ClearRule removes the rule's conditions, actions and tasks before its
                        // own row goes.
                        int rule = Convert.ToInt32(form["ruleid"] ?? request["id"]);
                        ClearRule(rule);
                        return ConfigActions.Delete("htblspecialrules", "ruleid", rule);
                    });
                    break;
                case "autoclosechange":
                    // The rule's id is read from the posted id field, not from the query.
                    ConfigActions.Answer(() => ChangeClosingTimes(Convert.ToInt32(form["id"]), form));
                    break;
                case "deleteautomaticclose":
                    ConfigActions.Answer(() =>
                    {
                        int rule = Convert.ToInt32(form["autocloseid"] ?? request["id"]);
                        // A closing rule's ticket type and state links go before the rule.
                        DB.ExecuteNonQuery("DELETE FROM htblautomaticclosetickettypes WHERE autocloseid = @id", DB.NewDBParameter("@id", rule));
                        DB.ExecuteNonQuery("DELETE FROM htblautomaticcloseticketstates WHERE autocloseid = @id", DB.NewDBParameter("@id", rule));
                        return ConfigActions.Delete("htblautomaticclose", "autocloseid", rule);
                    });
                    break;
                case "addtemplate":
                    if (posted) ConfigActions.Answer(() => SaveTemplate(0, form));
                    break;
                case "changetemplatetext":
                    if (posted) ConfigActions.Answer(() => SaveTemplate(id, form));
                    break;
                case "addautomaticclose":
                    if (posted) ConfigActions.Answer(() => AddClosingRule(form));
                    break;
                case "alterautoclosetypes":
                    if (posted) ConfigActions.Answer(() =>
                    {
                        // Both link lists are replaced as posted, and the answer's names come from
                        // the same id lists.
                        Link("htblautomaticclosetickettypes", "autocloseid", "tickettypeid", id, form["showntypes"]);
                        Link("htblautomaticcloseticketstates", "autocloseid", "ticketstateid", id, form["shownstates"]);
                        // the names that the page's script writes into the rule's cells
                        return new JsReturnObject { ReturnValues = new { states = Models.Helpdesk.HelpdeskEmailNames.TicketStates(HelpdeskUsersActions.Ids(form["shownstates"])),
                            types = Models.Helpdesk.HelpdeskEmailNames.TicketTypes(HelpdeskUsersActions.Ids(form["showntypes"])) } };
                    });
                    break;
                case "emailaccounts":
                    // Cell edits of the page's tables, each call with its table, key column and
                    // the column names given for it.
                    ConfigActions.Answer(() => ConfigActions.EditCell("htblemailaccounts", "accountid", form, "displayname"));
                    break;
                case "tbldispatching":
                    ConfigActions.Answer(() => ConfigActions.EditCell("htblspecialrules", "ruleid", form, "name", "description"));
                    break;
                case "tblautomaticclose":
                    ConfigActions.Answer(() => ConfigActions.EditCell("htblautomaticclose", "autocloseid", form, "name"));
                    break;
                case "tbltemplates":
                    ConfigActions.Answer(() => ConfigActions.EditCell("htblemailtemplates", "templateid", form, "name"));
                    break;
                case "CHKtbldispatching":
                    // Checkbox cells, where Check works out which of the named boxes was posted.
                    ConfigActions.Answer(() => Check("htblspecialrules", "ruleid", form, "enabled", "stopdispatching"));
                    break;
                case "CHKtbltemplates":
                    ConfigActions.Answer(() => Check("htblemailtemplates", "templateid", form, "addnotehistory", "enabled"));
                    break;
                case "deltemplate":
                    ConfigActions.Answer(() =>
                    {
                        int template = Convert.ToInt32(form["templateid"]);
                        // The template's ticket type, state, priority and attachment links go
                        // before the template row.
                        foreach (string table in new[] { "htblemailtemplatestickettypes", "htblemailtemplatesticketstates", "htblemailtemplatespriorities", "htblemailtemplatesattachements" })
                            ConfigActions.Delete(table, "templateid", template);
                        return ConfigActions.Delete("htblemailtemplates", "templateid", template);
                    });
                    break;
                case "getemailtemplateattachment":
                    // The file is found by its uid, and only when it is attached to the given
                    // template.
                    object data = DB.ExecuteScalar(@"SELECT htblfiles.data FROM htblfiles INNER JOIN htblemailtemplatesattachements ON htblemailtemplatesattachements.fileid = htblfiles.fileid
                        WHERE htblfiles.uid = @uid AND htblemailtemplatesattachements.templateid = @template", DB.NewDBParameter("@uid", request["fileuid"] ?? ""),
                        DB.NewDBParameter("@template", Convert.ToInt32(request["templateid"])));
                    HttpContext.Current.Response.Clear();
                    // No row, or data that is no byte array, answers 404 with an empty body.
                    if (data is byte[]) HttpContext.Current.Response.BinaryWrite((byte[])data);
                    else HttpContext.Current.Response.StatusCode = 404;
                    // End stops the request after the file or the 404, so nothing of the page
                    // follows.
                    HttpContext.Current.Response.End();
                    break;
                case "basicemailauthentication":
                    ConfigActions.Answer(() =>
                    {
                        DataTable accounts; DataRow setup; DataTable filters; Dictionary<int, Models.Helpdesk.EmailTemplate> templates; DataTable rules;
                        Dictionary<int, Models.Helpdesk.AutomaticClosingRule> closing; DataTable servers; bool hashError, basic;
                        // The whole page's data is loaded only to read basic, which goes back as
                        // Emsg 1 or 0; the other outputs are dropped.
                        WS.HelpdeskEmail.Load(out accounts, out setup, out filters, out templates, out rules, out closing, out servers, out hashError, out basic);
                        return new JsReturnObject { Emsg = basic ? "1" : "0" };
                    });
                    break;
                case "testEmailSettings":
                    ConfigActions.Answer(() =>
                    {
                        // Accounts are tried one after another. A server can take about 10
                        // seconds, 5 to connect and 5 to read its greeting, so this answer can be
                        // slow with many accounts.
                        foreach (DataRow account in DB.ExecuteDataset("SELECT * FROM htblemailaccounts").Rows) Test(account);
                        return new JsReturnObject();
                    });
                    break;
                case "testemailaccounts":
                    ConfigActions.Answer(() =>
                    {
                        // a row as the page's script reads it: the account, its state (1 tried, 2 no scanning server sends and receives mail, 4 not
                        // tried yet), its name, the incoming and outgoing error ("" none, "-1" no such server), when it was tried, whether each error is Gmail's
                        var answer = new JsReturnObject();
                        // State 2 goes to every account when no scanning server is marked as mail
                        // server.
                        bool mailServer = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysASServers WHERE Mailserver = 1")) > 0;
                        foreach (DataRow account in DB.ExecuteDataset("SELECT * FROM htblemailaccounts ORDER BY displayname").Rows)
                        {
                            // The appended | makes sure a second part exists: an empty laststatus
                            // gives two empty errors, and "err" gives err and an empty outgoing
                            // error.
                            string[] status = (account["laststatus"].ToString() + "|").Split('|');
                            // A side the account doesn't use shows -1, whatever was stored.
                            string incoming = (bool)account["noincoming"] ? "-1" : status[0], outgoing = (bool)account["nooutgoing"] ? "-1" : status[1];
                            // Gives "true" or "false" as text; only a real error on a server whose
                            // name holds gmail counts.
                            Func<string, string, string> gmail = (error, server) => (error != "" && error != "-1" && server.Contains("gmail")).ToString().ToLower();
                            // Accounts never tried (no lasttried) get state 4 and an empty time;
                            // the fourth cell always stays empty.
                            answer.AddedRows.Add(new object[] { account["accountid"], !mailServer ? "2" : account["lasttried"] == DBNull.Value ? "4" : "1",
                                HttpUtility.HtmlEncode(account["displayname"]), "", HttpUtility.HtmlEncode(incoming), HttpUtility.HtmlEncode(outgoing),
                                account["lasttried"] == DBNull.Value ? "" : Convert.ToDateTime(account["lasttried"]).ToString("yyyy-MM-dd HH:mm:ss"),
                                gmail(incoming, account["incomingmailserver"].ToString()), gmail(outgoing, account["SMTPserver"].ToString()) });
                        }
                        return answer;
                    });
                    break;
            }
        }

        /// <summary>
        /// Adds an account (id 0) or changes one from its dialog: the edit dialog's fields end in 2 and its authentication,
        /// user, password and protocol fields are numbered 3 (incoming) and 4 (outgoing); the add dialog's in nothing and 2.
        /// A password left empty on an edit, or as the edit form shows a stored one (*****), keeps the one stored.
        /// </summary>
        private static JsReturnObject SaveAccount(int id, NameValueCollection form, string edit)
        {
            // The add dialog reads displayname, the edit dialog displayname2.
            Func<string, string> field = name => (form[name + edit] ?? "").Trim();
            // These suffixes number the protocol, SSL, user, password and authentication fields:
            // an add reads password and password2, an edit reads password3 and password4.
            string incoming = edit == "" ? "" : "3", outgoing = edit == "" ? "2" : "4";
            string name = field("displayname"), address = field("address");
            if (name == "") return ConfigActions.Failed("Fill in a display name.");
            // Only the presence of @ is checked.
            if (address == "" || !address.Contains("@")) return ConfigActions.Failed("Fill in an e-mail address.");
            // Falls back to none when a value is missing or not a whole number: ports fall back to
            // 110 and 25, graph endpoints to 1, and the rest to 0.
            Func<string, int, int> number = (value, none) => { int n; return int.TryParse(value, out n) ? n : none; };
            var values = new Dictionary<string, object>
            {
                { "displayname", name }, { "address", address },
                { "noincoming", form["noincomingmail"] != null }, { "nooutgoing", form["nooutgoingmail"] != null },
                { "protocol", (byte)number(form["protocol" + incoming], 0) }, { "protocoloutgoing", (byte)number(form["protocol" + outgoing], 0) },
                { "incomingmailserver", field("mailserver") }, { "serverport", number(field("serverport"), 110) },
                { "sslincoming", number(form["ssl" + incoming], 0) }, { "ssloutgoing", number(form["ssl" + outgoing], 0) },
                { "usernameincoming", (form["username" + incoming] ?? "").Trim() }, { "usernameoutgoing", (form["username" + outgoing] ?? "").Trim() },
                { "authenticationincoming", form["authentication" + incoming] != null ? 1 : 0 }, { "authenticationoutgoing", form["authentication" + outgoing] != null ? 1 : 0 },
                { "graphendpointincoming", number(form[edit == "" ? "graphEndpointIncoming" : "graphEndpointIncomingEdit"], 1) },
                { "graphendpointoutgoing", number(form[edit == "" ? "graphEndpointOutgoing" : "graphEndpointOutgoingEdit"], 1) },
                { "TenantIdIncoming", (form["tenantIdIncoming"] ?? "").Trim() }, { "ClientIdIncoming", (form["clientIdIncoming"] ?? "").Trim() },
                { "TenantIdOutgoing", (form["tenantIdOutgoing"] ?? "").Trim() }, { "ClientIdOutgoing", (form["clientIdOutgoing"] ?? "").Trim() },
                { "inboxfolders", field("inboxfolders") }, { "archivefolder", field("archivefolder") }, { "trashfolder", field("ignoredfolder") },
                { "SMTPserver", field("SMTPserver") }, { "SMTPport", number(field("SMTPport"), 25) }
            };
            // On an add every secret is written, empty where none is posted. On an edit, a secret
            // left out of values is also left out of the UPDATE's SET, so the stored one stays.
            foreach (var secret in new[] { new[] { "passwordincoming", "password" + incoming }, new[] { "passwordoutgoing", "password" + outgoing },
                new[] { "ClientSecretIncoming", "clientSecretIncoming" }, new[] { "ClientSecretOutgoing", "clientSecretOutgoing" } })
                if (id == 0 || !string.IsNullOrEmpty(form[secret[1]]) && form[secret[1]] != "*****") values[secret[0]] = form[secret[1]] ?? "";
            // The dictionary's keys are both column names and parameter names, so the INSERT and
            // UPDATE below name the same columns as the parameters.
            IDbDataParameter[] parameters = values.Select(v => DB.NewDBParameter("@" + v.Key, v.Value)).ToArray();
            if (id == 0)
            {
                // The first account added becomes the default.
                bool first = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblemailaccounts")) == 0;
                DB.ExecuteNonQuery("INSERT INTO htblemailaccounts (" + string.Join(", ", values.Keys) + ", [default]) VALUES (" + string.Join(", ", values.Keys.Select(k => "@" + k)) + ", "
                    + (first ? "1" : "0") + ")", parameters);
                // The new account is read back as the one with the highest accountid.
                id = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(accountid) FROM htblemailaccounts"));
            }
            else DB.ExecuteNonQuery("UPDATE htblemailaccounts SET " + string.Join(", ", values.Keys.Select(k => k + " = @" + k)) + " WHERE accountid = @accountid",
                parameters.Concat(new[] { DB.NewDBParameter("@accountid", id) }).ToArray());
            // Aliases are replaced as a whole: all stored ones go, then the posted ones are added.
            DB.ExecuteNonQuery("DELETE FROM htblemailaccountaliases WHERE accountid = @id", DB.NewDBParameter("@id", id));
            // aliasteller is the highest alias index, inclusive, so 2 reads aliasemail0 to
            // aliasemail2. Without it only aliasemail0 is read, and empty addresses are skipped.
            for (int alias = 0; alias <= number(form["aliasteller"], 0); alias++)
            {
                string email = (form["aliasemail" + alias] ?? "").Trim();
                if (email != "")
                    DB.ExecuteNonQuery("INSERT INTO htblemailaccountaliases (accountid, displayname, email) VALUES (@id, @name, @email)", DB.NewDBParameter("@id", id),
                        DB.NewDBParameter("@name", (form["aliasemailname" + alias] ?? "").Trim()), DB.NewDBParameter("@email", email));
            }
            // an edited account's row takes its name; a new one the cells of the page's table between its first and last (which the table's script adds)
            if (edit != "") return ConfigActions.Row(HttpUtility.HtmlEncode(name));
            // The new row's three status cells each show this small spinner image.
            string spinner = "<img src=\"" + General.PathPrefix() + "img/spinnerSmall.gif\" width=\"16\" height=\"16\"/>";
            return ConfigActions.Row(id, HttpUtility.HtmlEncode(name), spinner, spinner, spinner, "",
                "<a href=\"#\" class=\"editemailaccount\" rel=\"" + id + "\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/edit.png\" width=\"16\" height=\"16\"/></a>",
                "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"emailaccount\" data-id=\"" + id + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" width=\"16\" height=\"16\"/></a>");
        }

        /// <summary>
        /// Adds a dispatching rule (id 0, last in the order) or changes one: its conditions and actions, numbered from 1 to
        /// nrofconditions and nrofactions in the add form (conditiontype1...) and repeated under one name in the edit form.
        /// An action of type 6 adds an event (a task) for the agents and teams listed.
        /// </summary>
        private static JsReturnObject SaveRule(int id, NameValueCollection form)
        {
            string name = (form["name"] ?? "").Trim();
            if (name == "") return ConfigActions.Failed("Fill in a name.");
            // stopdispatching is true when its box is posted at all, whatever its value.
            IDbDataParameter[] fields = { DB.NewDBParameter("@name", name), DB.NewDBParameter("@description", form["description"] ?? ""),
                DB.NewDBParameter("@stop", form["stopdispatching"] != null), DB.NewDBParameter("@id", id) };
            bool added = id == 0;
            if (added)
            {
                // The new rule sorts last: one above the highest sortorder, or 1 when there are no
                // rules.
                DB.ExecuteNonQuery("INSERT INTO htblspecialrules (name, description, stopdispatching, sortorder) VALUES (@name, @description, @stop, (SELECT COALESCE(MAX(sortorder), 0) + 1 FROM htblspecialrules))", fields);
                // The new rule's id is read back as the highest ruleid.
                id = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(ruleid) FROM htblspecialrules"));
            }
            else
            {
                DB.ExecuteNonQuery("UPDATE htblspecialrules SET name = @name, description = @description, stopdispatching = @stop WHERE ruleid = @id", fields);
                // An edit drops the rule's conditions, actions and tasks, so the loops below write
                // them anew from the form.
                ClearRule(id);
            }
            // The add form's numbered field wins, else the i-th of the edit form's repeated
            // values. i 0 reads conditiontype1 or the first conditiontype, and gives null when
            // neither exists.
            Func<string, int, string> value = (field, i) =>
            {
                string[] values = form.GetValues(field);
                return form[field + (i + 1)] ?? (values != null && i < values.Length ? values[i] : null);
            };
            // Missing or non-numeric values read as 0.
            Func<string, int, int> number = (field, i) => { int n; return int.TryParse(value(field, i), out n) ? n : 0; };
            // The loop bound is the larger of the counter and the count of repeated values.
            // nrofconditions 3 in the add form gives 3; two repeated conditiontype values without
            // a counter give 2.
            Func<string, string, int> count = (counter, field) => Math.Max(number(counter, 0), (form.GetValues(field) ?? new string[0]).Length);
            // A slot without a condition type is skipped; a missing condition number reads as 0
            // and missing text as empty.
            for (int i = 0; i < count("nrofconditions", "conditiontype"); i++)
                if (value("conditiontype", i) != null)
                    DB.ExecuteNonQuery("INSERT INTO htblspecialrulesconditions (ruleid, type, condition, text) VALUES (@id, @type, @condition, @text)", DB.NewDBParameter("@id", id),
                        DB.NewDBParameter("@type", number("conditiontype", i)), DB.NewDBParameter("@condition", number("conditioncondition", i)), DB.NewDBParameter("@text", value("conditiontext", i) ?? ""));
            for (int i = 0; i < count("nrofactions", "actiontype"); i++)
            {
                int type = number("actiontype", i);
                // Type 0 means the action's type is missing or not a number, and nothing is
                // written for it.
                if (type == 0) continue;
                if (type != 6)
                {
                    // Type 7 stores its follow-up days in typeid; the other types store the chosen
                    // action there.
                    DB.ExecuteNonQuery("INSERT INTO htblspecialrulesactions (ruleid, type, typeid) VALUES (@id, @type, @typeid)", DB.NewDBParameter("@id", id), DB.NewDBParameter("@type", type),
                        DB.NewDBParameter("@typeid", type == 7 ? number("followupdays", i) : number("actionaction", i)));
                    continue;
                }
                // Type 6 writes a task instead of an action. allday and showtoteam count as set
                // when posted as on or 1.
                DB.ExecuteNonQuery(@"INSERT INTO htblspecialrulestasks (ruleid, typeid, minutesdelay, minutesrequired, title, description, allday, showtoteam)
                    VALUES (@id, @type, @delay, @required, @title, @description, @allday, @showtoteam)", DB.NewDBParameter("@id", id), DB.NewDBParameter("@type", number("tasktypeselect", i)),
                    DB.NewDBParameter("@delay", number("taskdelay", i)), DB.NewDBParameter("@required", number("taskrequired", i)), DB.NewDBParameter("@title", value("tasktitle", i) ?? ""),
                    DB.NewDBParameter("@description", value("taskdescription", i) ?? ""), DB.NewDBParameter("@allday", value("allday", i) == "on" || value("allday", i) == "1"),
                    DB.NewDBParameter("@showtoteam", value("showtoteam", i) == "on" || value("showtoteam", i) == "1"));
                // The task just written is read back as the highest taskid, and its agents and
                // teams link to it.
                int task = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(taskid) FROM htblspecialrulestasks"));
                foreach (int agent in HelpdeskUsersActions.Ids(value("agents", i)))
                    DB.ExecuteNonQuery("INSERT INTO htblspecialrulestaskagents (ruletaskid, agentid) VALUES (@task, @agent)", DB.NewDBParameter("@task", task), DB.NewDBParameter("@agent", agent));
                foreach (int team in HelpdeskUsersActions.Ids(value("teams", i)))
                    DB.ExecuteNonQuery("INSERT INTO htblspecialrulestaskteams (ruletaskid, TeamID) VALUES (@task, @team)", DB.NewDBParameter("@task", task), DB.NewDBParameter("@team", team));
            }
            // A new rule answers with its whole row as the page builds it.
            if (added) return ConfigActions.PageRow(EmailPage, "tbldispatching", "ruleid", id, true);
            // the page's edit writes the rows into the rule's cells: its name, description and whether it stops the dispatching
            var answer = new JsReturnObject();
            answer.AddedRows.AddRange(new[] { new object[] { HttpUtility.HtmlEncode(name) }, new object[] { HttpUtility.HtmlEncode(form["description"] ?? "") },
                new object[] { form["stopdispatching"] != null ? "1" : "0" } });
            return answer;
        }

        /// <summary>
        /// Removes everything written for a rule except its own row.
        /// </summary>
        private static void ClearRule(int id)
        {
            // Task agents and teams go first, because they are found through the rule's tasks,
            // which the next loop deletes.
            foreach (string table in new[] { "htblspecialrulestaskagents", "htblspecialrulestaskteams" })
                DB.ExecuteNonQuery("DELETE FROM " + table + " WHERE ruletaskid IN (SELECT taskid FROM htblspecialrulestasks WHERE ruleid = @id)", DB.NewDBParameter("@id", id));
            foreach (string table in new[] { "htblspecialrulestasks", "htblspecialrulesactions", "htblspecialrulesconditions" })
                DB.ExecuteNonQuery("DELETE FROM " + table + " WHERE ruleid = @id", DB.NewDBParameter("@id", id));
        }

        /// <summary>Adds an e-mail template (id 0) or changes one: its text, reply and the ticket types, states and priorities it is sent for.</summary>
        private static JsReturnObject SaveTemplate(int id, NameValueCollection form)
        {
            string name = (form["name"] ?? "").Trim();
            if (name == "") return ConfigActions.Failed("Fill in a name.");
            int reply;
            // A missing or non-numeric reply type reads as 0.
            int.TryParse(form["autoreplyoptions"], out reply);
            // The text comes as templatetext or text. A reply number not defined in ReplyType is
            // stored as 0.
            IDbDataParameter[] parameters = { DB.NewDBParameter("@name", name), DB.NewDBParameter("@subject", (form["subject"] ?? "").Trim()),
                DB.NewDBParameter("@text", form["templatetext"] ?? form["text"] ?? ""), DB.NewDBParameter("@enabled", form["enabled"] != null),
                DB.NewDBParameter("@reply", Enum.IsDefined(typeof(Enums.ReplyType), reply) ? reply : 0), DB.NewDBParameter("@history", form["addnotehistory"] != null),
                DB.NewDBParameter("@id", id) };
            bool added = id == 0;
            if (added)
            {
                DB.ExecuteNonQuery("INSERT INTO htblemailtemplates (name, subject, text, enabled, replytype, addnotehistory) VALUES (@name, @subject, @text, @enabled, @reply, @history)", parameters);
                id = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(templateid) FROM htblemailtemplates"));
            }
            else DB.ExecuteNonQuery(@"UPDATE htblemailtemplates SET name = @name, subject = @subject, text = @text, enabled = @enabled, replytype = @reply, addnotehistory = @history
                WHERE templateid = @id", parameters);
            // Ticket types, states and priorities are replaced with the posted lists on both add
            // and edit.
            Link("htblemailtemplatestickettypes", "templateid", "tickettypeid", id, form["showntypes"]);
            Link("htblemailtemplatesticketstates", "templateid", "ticketstateid", id, form["shownstates"]);
            Link("htblemailtemplatespriorities", "templateid", "priority", id, form["shownpriorities"]);
            JsReturnObject row = ConfigActions.PageRow(EmailPage, "tbltemplates", "templateid", id, true);
            // the page's edit writes the name, reply type, states, types and priorities into their cells and sets the two boxes
            if (!added) row.AddedRows[0] = row.AddedRows[0].Skip(1).Take(5).Concat(new object[] { form["addnotehistory"] != null ? "1" : "0", form["enabled"] != null ? "1" : "0" }).ToArray();
            return row;
        }

        /// <summary>Adds an automatic closing rule: its reminders and closing (a number of hours or days each), its mails and ticket types.</summary>
        private static JsReturnObject AddClosingRule(NameValueCollection form)
        {
            string name = (form["autoclosename"] ?? "").Trim();
            if (name == "") return ConfigActions.Failed("Fill in a name.");
            var parameters = new List<IDbDataParameter> { DB.NewDBParameter("@name", name), DB.NewDBParameter("@mail1", form["mail1"] != null),
                DB.NewDBParameter("@mail2", form["mail2"] != null), DB.NewDBParameter("@message1", form["message1"] ?? ""), DB.NewDBParameter("@message2", form["message2"] ?? "") };
            // Each of the three times must be a whole number of 0 or more; the first bad one
            // refuses the rule before anything is written.
            for (int i = 1; i <= 3; i++)
            {
                int time;
                if (!int.TryParse(form["time" + i + "a"], out time) || time < 0) return ConfigActions.Failed("Fill in a number.");
                parameters.Add(DB.NewDBParameter("@time" + i, time));
                // day{i} is true unless time{i}b is "0", so a missing unit also counts as true.
                parameters.Add(DB.NewDBParameter("@day" + i, form["time" + i + "b"] != "0"));
            }
            DB.ExecuteNonQuery(@"INSERT INTO htblautomaticclose (name, time1, day1, mail1, message1, time2, day2, mail2, message2, time3, day3)
                VALUES (@name, @time1, @day1, @mail1, @message1, @time2, @day2, @mail2, @message2, @time3, @day3)", parameters.ToArray());
            // The new rule's id is read back as the highest autocloseid.
            int id = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(autocloseid) FROM htblautomaticclose"));
            // Only ticket types are linked here; states come through alterautoclosetypes.
            Link("htblautomaticclosetickettypes", "autocloseid", "tickettypeid", id, form["selectedactypes"]);
            return ConfigActions.PageRow(EmailPage, "tblautomaticclose", "autocloseid", id, true);
        }

        /// <summary>A box of a row checked or cleared (ConfigTable.js posts it by its title as 1 or 0, the row's cells by their axis).</summary>
        private static JsReturnObject Check(string table, string key, NameValueCollection form, params string[] boxes)
        {
            // The first of the named boxes that the form holds is the one changed.
            string box = boxes.First(b => form[b] != null);
            // Only 1 checks the box, and any other value clears it. The row is found by its key as
            // posted in the form.
            return ConfigActions.Update(table, box, form[box] == "1", key, Convert.ToInt32(form[key]));
        }

        /// <summary>Sets the items (a comma list of ids) linked to a template or rule.</summary>
        private static void Link(string table, string key, string column, int id, string items)
        {
            // Links are replaced as a whole: all of the id's rows go, then one row is added for
            // each id of the list.
            DB.ExecuteNonQuery("DELETE FROM " + table + " WHERE " + key + " = @id", DB.NewDBParameter("@id", id));
            foreach (int item in HelpdeskUsersActions.Ids(items))
                DB.ExecuteNonQuery("INSERT INTO " + table + " (" + key + ", " + column + ") VALUES (@id, @item)", DB.NewDBParameter("@id", id), DB.NewDBParameter("@item", item));
        }

        /// <summary>
        /// Changes a closing rule's three times, their units and its two mail boxes; its name,
        /// messages and links stay as they are.
        /// </summary>
        private static JsReturnObject ChangeClosingTimes(int rule, NameValueCollection form)
        {
            var parameters = new List<IDbDataParameter> { DB.NewDBParameter("@id", rule) };
            for (int i = 1; i <= 3; i++)
            {
                int time;
                // A bad time refuses the change before anything is written.
                if (!int.TryParse(form["time" + i], out time) || time < 0) return ConfigActions.Failed("Fill in a number.");
                parameters.Add(DB.NewDBParameter("@time" + i, time));
                // Units and mail boxes count as set when posted as 1 or true.
                parameters.Add(DB.NewDBParameter("@day" + i, form["day" + i] == "1" || form["day" + i] == "true"));
            }
            parameters.Add(DB.NewDBParameter("@mail1", form["mail1"] == "1" || form["mail1"] == "true"));
            parameters.Add(DB.NewDBParameter("@mail2", form["mail2"] == "1" || form["mail2"] == "true"));
            DB.ExecuteNonQuery(@"UPDATE htblautomaticclose SET time1 = @time1, day1 = @day1, mail1 = @mail1, time2 = @time2, day2 = @day2, mail2 = @mail2, time3 = @time3, day3 = @day3
                WHERE autocloseid = @id", parameters.ToArray());
            return new JsReturnObject();
        }

        /// <summary>Connects to an account's incoming and outgoing mail servers and keeps why one failed (laststatus: incoming|outgoing, empty where none did).</summary>
        private static void Test(DataRow account)
        {
            // A side the account doesn't use stores an empty error.
            string incoming = (bool)account["noincoming"] ? "" : Connect(account["incomingmailserver"].ToString(), Convert.ToInt32(account["serverport"]));
            string outgoing = (bool)account["nooutgoing"] ? "" : Connect(account["SMTPserver"].ToString(), Convert.ToInt32(account["SMTPport"]));
            // laststatus holds both errors as incoming|outgoing; "|No server" means only the
            // outgoing side failed. lasttried takes the database's clock.
            DB.ExecuteNonQuery("UPDATE htblemailaccounts SET laststatus = @status, lasttried = GETDATE() WHERE accountid = @id",
                DB.NewDBParameter("@status", incoming + "|" + outgoing), DB.NewDBParameter("@id", account["accountid"]));
        }

        /// <summary>Empty where a mail server greets (POP3, IMAP and SMTP servers greet first), else why it didn't.</summary>
        private static string Connect(string server, int port)
        {
            // An empty server name answers without connecting.
            if (server == "") return "No server";
            try
            {
                using (var client = new TcpClient())
                {
                    // Connecting, the name lookup included, gets TestTimeout milliseconds.
                    if (!client.ConnectAsync(server, port).Wait(TestTimeout)) return "Timed out connecting to " + server + ":" + port;
                    // Reading the greeting gets the same time, and a server that stays silent ends
                    // in the catch below.
                    client.ReceiveTimeout = TestTimeout;
                    using (var reader = new StreamReader(client.GetStream()))
                    {
                        // Only the first line is read. Null at the end of the stream reads as
                        // empty and counts as an unexpected answer.
                        string greeting = reader.ReadLine() ?? "";
                        // 220 is the SMTP greeting, +OK the POP3 one and * OK the IMAP one; any
                        // other first line is returned as the error.
                        return greeting.StartsWith("220") || greeting.StartsWith("+OK") || greeting.StartsWith("* OK") ? "" : "Unexpected answer: " + greeting;
                    }
                }
            }
            catch (Exception ex)
            {
                // Wait wraps a failed connect in an AggregateException, so the inner exception's
                // message is the one kept.
                Exception error = ex.InnerException ?? ex;
                return error.Message;
            }
        }
    }
}
