/*
 * Handles the requests of the ticket content configuration page. Load reads the action from
 * ConfigActions and runs each case through ConfigActions.Answer, which takes a function that
 * returns a JsReturnObject. Adds, deletes and template edits run only on a postback, while the
 * in-place edits, defaults, colours and orderings run on any request. The adding helpers insert a
 * row, read the highest key back as the new row's id and hand it to ConfigActions.PageRow so the
 * page can draw the row. The deleting helpers first clear or repoint the rows that use an item and
 * then delete it. The static lookups map the page's table ids and posted field names to database
 * tables and columns, and the code here only reads them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;
using Newtonsoft.Json.Linq;

namespace LS.CF
{
    /// <summary>
    /// The actions of the ticket content page (configuration/TicketContent): the ticket types, states, priorities and sources
    /// added through their dialogs and deleted with a replacement for their tickets (newid), a team deleted, the defaults
    /// (selectchange, setdefsource, CHKtblticketstates), the tables' check boxes and lists (CHK and SELECT with the table's id), the colours of teams and states, the order of states and priorities, a team's ticket types
    /// (typeteamchange), the ticket templates and their categories (renamed and deleted in their tables too), the custom fields with their list values, and a ticket type's custom fields.
    /// </summary>
    public static class TicketContentActions
    {
        /// <summary>The page whose tables the added items' rows join.</summary>
        private const string ContentPage = "configuration/TicketContent/Default.aspx";

        /// <summary>The page's tables whose cells are edited in place, by their id: the table, its key and the columns (the name first).</summary>
        private static readonly Dictionary<string, string[]> Tables = new Dictionary<string, string[]>
        {
            { "tblteams", new[] { "htblteams", "teamid", "teamname" } },
            { "tbltickettypes", new[] { "htbltickettypes", "tickettypeid", "typename" } },
            { "tblticketstates", new[] { "htblticketstates", "ticketstateid", "statename", "description" } },
            { "tblpriorities", new[] { "htblpriorities", "priority", "name" } },
            { "tblticketsources", new[] { "htblsource", "sourceid", "name", "description" } },
            { "editcategories", new[] { "htbltemplatecategories", "categoryid", "name" } },
            { "tblcustomfields", new[] { "htblcustomfields", "fieldid", "name", "labeltext" } },
            { "tbltemplates", new[] { "htbltemplates", "templateid", "name" } }
        };

        /// <summary>The ticket types' check boxes and lists, by the title that ConfigTable.js posts: the column each sets.</summary>
        private static readonly Dictionary<string, string> TypeCells = new Dictionary<string, string>
        {
            { "defagent", "agentid" }, { "icon", "icon" }, { "agentteam", "teamid" }, { "defnotetype", "notetype" }, { "initialdescription", "initialdescription" },
            { "extraticketoptions", "extraticketoptions" }, { "showdifferenttype", "replacementid" }, { "addccusers", "addccusers" }, { "initialpriority", "initialpriority" },
            { "ignoredefaultstate", "ignoredefaultstate" }, { "timeworked", "timeworked" }, { "enabled", "enabled" }
        };

        /// <summary>The defaults that selectchange sets, by the select's id.</summary>
        private static readonly string[] Defaults = { "defaulttickettype", "defaultpriority" };

        /// <summary>
        /// The action chooses the case, and an action that no case lists does nothing here.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            HttpRequest request = ConfigActions.Request;
            NameValueCollection form = request.Form;
            // The sender is the page; the cases guarded by this flag do nothing on a plain GET.
            bool posted = ((Page)sender).IsPostBack;
            int id;
            // TryParse leaves id at 0 when the value is missing or not a number, so the cases that
            // use it then act on key 0.
            int.TryParse(request["id"], out id);
            switch (ConfigActions.Action)
            {
                case "addtickettype":
                    if (posted) ConfigActions.Answer(() => AddTicketType(form));
                    break;
                case "addticketstate":
                    // A state's description defaults to empty, and trackaswork is true whenever
                    // the box was posted at all, because a browser does not send an unchecked box.
                    if (posted) ConfigActions.Answer(() => Add("htblticketstates", "ticketstateid", form["statename"], form["color"],
                        new[] { "description", "trackaswork" }, new object[] { form["description"] ?? "", form["trackaswork"] != null }));
                    break;
                case "addpriority":
                    // A priority adds no column beyond the name, colour and sort order, and its
                    // posted priority field is the name.
                    if (posted) ConfigActions.Answer(() => Add("htblpriorities", "priority", form["priority"], form["color"], new string[0], new object[0]));
                    break;
                case "addticketsource":
                    // Unlike the adds for types, states and priorities, the add for a source
                    // checks its name only for being empty, and the source gets no colour or sort
                    // order.
                    if (posted) ConfigActions.Answer(() => AddSource((form["name"] ?? "").Trim(), form["icon"] ?? "", form["description"] ?? ""));
                    break;
                case "addtemplatecategory":
                    if (posted) ConfigActions.Answer(() =>
                    {
                        string name = (form["name"] ?? "").Trim();
                        if (name == "") return ConfigActions.Failed("Fill in a name.");
                        DB.ExecuteNonQuery("INSERT INTO htbltemplatecategories (name) VALUES (@name)", DB.NewDBParameter("@name", name));
                        // The highest categoryid after the insert is taken as the new row's key
                        // for PageRow to draw.
                        return ConfigActions.PageRow(ContentPage, "editcategories", "categoryid", DB.ExecuteScalar("SELECT MAX(categoryid) FROM htbltemplatecategories"), true);
                    });
                    break;
                case "deltickettype":
                    // Tickets, team links and automatic closing rules that point to the type are
                    // repointed to the replacement before the type's row is deleted.
                    if (posted) ConfigActions.Answer(() => Delete(id, form["newid"], "htbltickettypes", "tickettypeid", "htblticket", "htbltickettypeteams", "htblautomaticclosetickettypes"));
                    break;
                case "delticketstate":
                    if (posted) ConfigActions.Answer(() => Delete(id, form["newid"], "htblticketstates", "ticketstateid", "htblticket", "htblautomaticcloseticketstates"));
                    break;
                case "delpriority":
                    if (posted) ConfigActions.Answer(() => Delete(id, form["newid"], "htblpriorities", "priority", "htblticket"));
                    break;
                case "delsource":
                    // A source's id comes from sid rather than id, and Convert.ToInt32 turns a
                    // missing sid into 0.
                    if (posted) ConfigActions.Answer(() => Delete(Convert.ToInt32(request["sid"]), form["newid"], "htblsource", "sourceid", "htblticket"));
                    break;
                case "delteam":
                    if (posted) ConfigActions.Answer(() =>
                    {
                        // The team's agent memberships are dropped outright rather than moved;
                        // after that, the types and team links that name the team take newid.
                        DB.ExecuteNonQuery("DELETE FROM htblagentteam WHERE teamid = @id", DB.NewDBParameter("@id", id));
                        return Delete(id, form["newid"], "htblteams", "teamid", "htbltickettypes", "htbltickettypeteams");
                    });
                    break;
                case "selectchange":
                    ConfigActions.Answer(() =>
                    {
                        int value;
                        // The type must be one of Defaults and val must be a whole number; this
                        // check keeps the column name in the SQL below to a known value.
                        if (!Defaults.Contains(request["type"]) || !int.TryParse(request["val"], out value)) return ConfigActions.Failed("Nothing to change.");
                        // The setup table is updated without a WHERE, so every row of it takes the
                        // value.
                        DB.ExecuteNonQuery("UPDATE htblhdsetup SET " + request["type"] + " = @value", DB.NewDBParameter("@value", value));
                        return new JsReturnObject();
                    });
                    break;
                case "setdefsource":
                    ConfigActions.Answer(() =>
                    {
                        // A missing sid converts to 0, which is then stored as the default source.
                        DB.ExecuteNonQuery("UPDATE htblhdsetup SET defaultsourceid = @id", DB.NewDBParameter("@id", Convert.ToInt32(request["sid"])));
                        return new JsReturnObject();
                    });
                    break;
                case "CHKtblticketstates":
                    ConfigActions.Answer(() =>
                    {
                        int state = Convert.ToInt32(form["ticketstateid"]);
                        // the default state and the state of a client's reply are one state each (the page's radios)
                        foreach (string column in new[] { "statedefault", "clientreplies" }.Where(c => form[c] == "1"))
                        {
                            // The page's statedefault radio is stored in the isdefault column,
                            // while clientreplies has the same name in both.
                            string name = column == "statedefault" ? "isdefault" : column;
                            // One statement sets the chosen state to 1 and every other state to 0,
                            // so at most one state holds the flag afterwards, and none does if the
                            // id matches no row.
                            DB.ExecuteNonQuery("UPDATE htblticketstates SET " + name + " = CASE WHEN ticketstateid = @id THEN 1 ELSE 0 END", DB.NewDBParameter("@id", state));
                        }
                        // trackaswork changes only when statework was posted: it becomes true for
                        // 1 and false for any other value.
                        if (form["statework"] != null) ConfigActions.Update("htblticketstates", "trackaswork", form["statework"] == "1", "ticketstateid", state);
                        return new JsReturnObject();
                    });
                    break;
                case "tblteams":
                case "tbltickettypes":
                case "tblticketstates":
                case "tblpriorities":
                case "tblticketsources":
                case "editcategories":
                case "tblcustomfields":
                case "tbltemplates":
                    // The action itself is the table's id, which EditCell looks up in Tables.
                    ConfigActions.Answer(() => EditCell(ConfigActions.Action, form));
                    break;
                case "CHKtbltickettypes":
                case "SELECTtbltickettypes":
                    ConfigActions.Answer(() =>
                    {
                        // cell is the first TypeCells key present in the form. When none is
                        // present, value is read with an empty key, and the check below answers
                        // before that value is used.
                        string cell = TypeCells.Keys.FirstOrDefault(c => form[c] != null), value = form[cell ?? ""];
                        if (cell == null) return ConfigActions.Failed("Nothing to change.");
                        // a box is on or off; no default agent is none (as a type added without one), the icon is its file's name
                        object saved = ConfigActions.Action == "CHKtbltickettypes" ? value == "1" : cell == "icon" ? value : cell == "defagent" && value == "0" ? DBNull.Value : (object)Convert.ToInt32(value);
                        int type = Convert.ToInt32(form["tickettypeid"]);
                        if (cell == "agentteam")
                        {
                            // the team whose agents see the type's tickets: a type is in one team (the teams' table lists it there, typeteamchange)
                            DB.ExecuteNonQuery("DELETE FROM htbltickettypeteams WHERE tickettypeid = @type", DB.NewDBParameter("@type", type));
                            // saved holds the team id here, and the type's own teamid column is
                            // also set by the Update below.
                            DB.ExecuteNonQuery("INSERT INTO htbltickettypeteams (tickettypeid, teamid) VALUES (@type, @team)", DB.NewDBParameter("@type", type), DB.NewDBParameter("@team", saved));
                        }
                        // The column comes from TypeCells and never from the form, so only those
                        // columns can be set this way.
                        return ConfigActions.Update("htbltickettypes", TypeCells[cell], saved, "tickettypeid", type);
                    });
                    break;
                case "SELECTtblticketstates":
                    // differentstate names the state that the edited state's replacementid will
                    // point to.
                    ConfigActions.Answer(() => ConfigActions.Update("htblticketstates", "replacementid", Convert.ToInt32(form["differentstate"]), "ticketstateid", Convert.ToInt32(form["ticketstateid"])));
                    break;
                case "SELECTtblticketsources":
                    ConfigActions.Answer(() => ConfigActions.Update("htblsource", "icon", form["sourceicon"] ?? "", "sourceid", Convert.ToInt32(form["sourceid"])));
                    break;
                case "SELECTtblcustomfields":
                    ConfigActions.Answer(() =>
                    {
                        int type;
                        // Only a number that names a CustomFieldType member is stored; anything
                        // else answers "Select a type.".
                        if (!int.TryParse(form["type"], out type) || !Enum.IsDefined(typeof(Enums.CustomFieldType), type)) return ConfigActions.Failed("Select a type.");
                        return ConfigActions.Update("htblcustomfields", "type", type, "fieldid", Convert.ToInt32(form["fieldid"]));
                    });
                    break;
                case "deltemplate":
                    // The matching templates lose their attachment rows and files before their own
                    // rows are deleted.
                    ConfigActions.Answer(() => DeleteTemplates("templateid", Convert.ToInt32(form["templateid"])));
                    break;
                case "delCat":
                    ConfigActions.Answer(() =>
                    {
                        // a category goes with its templates
                        int category = Convert.ToInt32(form["categoryid"]);
                        DeleteTemplates("categoryid", category);
                        // The category row is deleted only after its templates, whose categoryid
                        // pointed to it.
                        return ConfigActions.Delete("htbltemplatecategories", "categoryid", category);
                    });
                    break;
                case "teamcolor":
                    // A missing colour is stored as black, #000000.
                    ConfigActions.Answer(() => ConfigActions.Update("htblteams", "color", form["color"] ?? "#000000", "teamid", id));
                    break;
                case "statecolor":
                    ConfigActions.Answer(() => ConfigActions.Update("htblticketstates", "color", form["color"] ?? "#000000", "ticketstateid", id));
                    break;
                case "statesortchange":
                    // oid is the item whose place this one takes, and Swap exchanges the two
                    // sortorder values.
                    ConfigActions.Answer(() => Swap("htblticketstates", "ticketstateid", id, Convert.ToInt32(request["oid"])));
                    break;
                case "prioritysortchange":
                    ConfigActions.Answer(() => Swap("htblpriorities", "priority", id, Convert.ToInt32(request["oid"])));
                    break;
                case "addtemplate":
                case "changetemplatetext":
                    if (posted) ConfigActions.Answer(() =>
                    {
                        string name = (form["name"] ?? "").Trim();
                        if (name == "") return ConfigActions.Failed("Fill in a name.");
                        // The category comes from templatecategory, or from cid when the form
                        // lacks it. The order of the parameters matters, because fields[2] is the
                        // id and fields[3] the category that are read back below.
                        IDbDataParameter[] fields = { DB.NewDBParameter("@name", name), DB.NewDBParameter("@text", form["templatetext"] ?? ""), DB.NewDBParameter("@id", id),
                            DB.NewDBParameter("@category", Convert.ToInt32(form["templatecategory"] ?? request["cid"])) };
                        if (ConfigActions.Action == "changetemplatetext")
                        {
                            // An edit rewrites the name, the text and the category together, so a
                            // form that omits the text clears it.
                            DB.ExecuteNonQuery("UPDATE htbltemplates SET name = @name, text = @text, categoryid = @category WHERE templateid = @id", fields);
                            // the page's edit reads the name, the category (the row leaves a category shown that it left) and whether it has attachments
                            return ConfigActions.Row(HttpUtility.HtmlEncode(name), fields[3].Value, (Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htbltemplateattachements WHERE templateid = @id", fields[2])) > 0).ToString());
                        }
                        // The same array is passed to the insert, although the statement names
                        // only @name, @text and @category.
                        DB.ExecuteNonQuery("INSERT INTO htbltemplates (name, text, categoryid) VALUES (@name, @text, @category)", fields);
                        // the row of the category's table: its id, name, attachments (none), and the two links that the table draws itself
                        return ConfigActions.Row(DB.ExecuteScalar("SELECT MAX(templateid) FROM htbltemplates"), HttpUtility.HtmlEncode(name), "", "", "");
                    });
                    break;
                case "altertypecustomfields":
                    // id is the ticket type whose custom fields the JSON replaces as a whole.
                    if (posted) ConfigActions.Answer(() => SetTypeFields(id, form["fieldsJSON"]));
                    break;
                case "addcustomfield":
                    if (posted) ConfigActions.Answer(() =>
                    {
                        string name = (form["name"] ?? "").Trim();
                        int type;
                        if (name == "") return ConfigActions.Failed("Fill in a name.");
                        // The name is checked before the type, so an empty name is reported even
                        // when the type is also wrong.
                        if (!int.TryParse(form["type"], out type) || !Enum.IsDefined(typeof(Enums.CustomFieldType), type)) return ConfigActions.Failed("Select a type.");
                        DB.ExecuteNonQuery("INSERT INTO htblcustomfields (name, type, labeltext) VALUES (@name, @type, @label)", DB.NewDBParameter("@name", name),
                            DB.NewDBParameter("@type", type), DB.NewDBParameter("@label", form["labeltext"] ?? ""));
                        // The new field's id is read back as the highest fieldid, and its list
                        // values are then added from the same form.
                        int field = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(fieldid) FROM htblcustomfields"));
                        AddValues(field, form);
                        return ConfigActions.PageRow(ContentPage, "tblcustomfields", "fieldid", field, true, false);
                    });
                    break;
                case "addvalues":
                    // Here id is the existing field that the new values join.
                    if (posted) ConfigActions.Answer(() => AddValues(id, form));
                    break;
                case "removevalue":
                    ConfigActions.Answer(() =>
                    {
                        // Links that show a field under this value are removed first, and then the
                        // value itself is deleted.
                        DB.ExecuteNonQuery("DELETE FROM htblcustomfieldvaluelinks WHERE fieldvalueid = @id", DB.NewDBParameter("@id", id));
                        return ConfigActions.Delete("htblcustomfieldvalues", "fieldvalueid", id);
                    });
                    break;
                case "editcustomfieldvaluetxt":
                    ConfigActions.Answer(() =>
                    {
                        string text = (form["text"] ?? "").Trim();
                        // An empty or blank text is refused, and the value's id comes from fvid.
                        return text == "" ? ConfigActions.Failed("Fill in a value.") : ConfigActions.Update("htblcustomfieldvalues", "value", text, "fieldvalueid", Convert.ToInt32(request["fvid"]));
                    });
                    break;
                case "setcustomfieldcolor":
                    ConfigActions.Answer(() =>
                    {
                        // Both colours are replaced at once, and a missing one is stored as an
                        // empty string. The value's id comes from the form's id, not from the
                        // request's id parameter.
                        DB.ExecuteNonQuery("UPDATE htblcustomfieldvalues SET color1 = @color, color2 = @color2 WHERE fieldvalueid = @id", DB.NewDBParameter("@color", form["color"] ?? ""),
                            DB.NewDBParameter("@color2", form["color2"] ?? ""), DB.NewDBParameter("@id", Convert.ToInt32(form["id"])));
                        return new JsReturnObject();
                    });
                    break;
                case "testcustomfieldusage":
                    // the fields shown under the field's values on a ticket type, and the tickets that hold a value of it
                    ConfigActions.Answer(() => new JsReturnObject { ReturnValues = new {
                        relatedFieldsCount = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblcustomfieldvaluelinks WHERE fieldvalueid IN (SELECT fieldvalueid FROM htblcustomfieldvalues WHERE fieldid = @id)",
                            DB.NewDBParameter("@id", Convert.ToInt32(request["cfid"])))),
                        relatedTicketCount = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblticketcustomfields WHERE fieldid = @id", DB.NewDBParameter("@id", Convert.ToInt32(request["cfid"])))) } });
                    break;
                case "delcustomfield":
                    ConfigActions.Answer(() =>
                    {
                        int field = Convert.ToInt32(request["fieldid"]);
                        // a link names the field's place on a ticket type (its fieldid) and the value it shows under
                        DB.ExecuteNonQuery(@"DELETE FROM htblcustomfieldvaluelinks WHERE fieldid IN (SELECT tickettypecustomfieldid FROM htbltickettypecustomfield WHERE fieldid = @id)
                            OR fieldvalueid IN (SELECT fieldvalueid FROM htblcustomfieldvalues WHERE fieldid = @id)", DB.NewDBParameter("@id", field));
                        // the confirm says so: the field is removed from the tickets that hold a value of it
                        foreach (string table in new[] { "htbltickettypecustomfield", "htblcustomfieldvalues", "htblticketcustomfields" })
                            DB.ExecuteNonQuery("DELETE FROM " + table + " WHERE fieldid = @id", DB.NewDBParameter("@id", field));
                        // The field's own row is deleted last, after its links, its places on
                        // ticket types, its values and its ticket values.
                        return ConfigActions.Delete("htblcustomfields", "fieldid", field);
                    });
                    break;
                case "typeteamchange":
                    ConfigActions.Answer(() =>
                    {
                        var answer = new JsReturnObject();
                        // Rows are grouped by teamid, and each group's non-empty type names are
                        // joined with commas and HTML-encoded. Each team is answered as one added
                        // row holding its id and that list, so a team whose rows carry no names
                        // gets an empty list.
                        foreach (IGrouping<string, DataRow> team in WS.HelpdeskUsers.TeamsWithTypes().Rows.Cast<DataRow>().GroupBy(row => row["teamid"].ToString()))
                            answer.AddedRows.Add(new object[] { team.Key, HttpUtility.HtmlEncode(string.Join(", ", team.Select(row => row["typename"].ToString()).Where(name => name != ""))) });
                        return answer;
                    });
                    break;
            }
        }

        /// <summary>The custom ticket fields with the number of ticket types that ask for each (linkcount).</summary>
        public static DataTable CustomFields()
        {
            // linkcount is a correlated count over htbltickettypecustomfield, so a field that no
            // type uses shows 0; the fields are sorted by name.
            return DB.ExecuteDataset(@"SELECT fieldid, name, labeltext, type, (SELECT COUNT(*) FROM htbltickettypecustomfield
                WHERE htbltickettypecustomfield.fieldid = htblcustomfields.fieldid) AS linkcount FROM htblcustomfields ORDER BY name");
        }

        /// <summary>What the delete dialog of a state lists: the automatic closing rules that use the state (none without a state).</summary>
        public static List<object> StateUses(string state)
        {
            var uses = new List<object>();
            int id;
            // A state that is not a number gives an empty list, and so does a state that no rule
            // uses.
            if (!int.TryParse(state, out id)) return uses;
            // The rules are found through htblautomaticcloseticketstates, sorted by name and keyed
            // by autocloseid.
            Dictionary<int, string> rules = DB.ExecuteDataset(@"SELECT htblautomaticclose.autocloseid, htblautomaticclose.name FROM htblautomaticclose
                INNER JOIN htblautomaticcloseticketstates ON htblautomaticcloseticketstates.autocloseid = htblautomaticclose.autocloseid
                WHERE htblautomaticcloseticketstates.ticketstateid = @id ORDER BY htblautomaticclose.name", DB.NewDBParameter("@id", id)).Rows.Cast<DataRow>()
                .ToDictionary(row => Convert.ToInt32(row["autocloseid"]), row => row["name"].ToString());
            if (rules.Count == 0) return uses;
            // the page reads the items as dynamic: an anonymous type's members would be hidden from it in another assembly
            IDictionary<string, object> use = new ExpandoObject();
            // The single item carries the icon, the title, the link to the closing rules' page and
            // the rules by id.
            use["Image"] = "clock.png";
            use["Title"] = "Automatic closing rules";
            use["Link"] = "configuration/HelpdeskEmail/Default.aspx";
            use["Data"] = rules;
            uses.Add(use);
            return uses;
        }

        /// <summary>
        /// Adds an enabled ticket type from its dialog, refusing an empty name or one already in
        /// use, and answers the new row of the types' table.
        /// </summary>
        private static JsReturnObject AddTicketType(NameValueCollection form)
        {
            string name = (form["typename"] ?? "").Trim();
            if (name == "") return ConfigActions.Failed("Fill in a name.");
            if (DB.ExecuteDataset("SELECT tickettypeid FROM htbltickettypes WHERE typename = @name", DB.NewDBParameter("@name", name)).Rows.Count > 0)
                return ConfigActions.Failed("A ticket type with this name already exists.");
            // zeroIsNone stores NULL for a missing, non-numeric, zero or negative id; for example,
            // defagent 0 gives NULL and 7 gives 7.
            Func<string, object> zeroIsNone = field => { int n; return int.TryParse(form[field], out n) && n > 0 ? (object)n : DBNull.Value; };
            // number falls back to its second argument when the field is missing or not a number,
            // which is 1 for notetype and initialdescription and 2 for extraticketoptions.
            Func<string, int, int> number = (field, none) => { int n; return int.TryParse(form[field], out n) ? n : none; };
            // The check boxes are true whenever they were posted, and enabled is always 1 for a
            // new type.
            DB.ExecuteNonQuery(@"INSERT INTO htbltickettypes (typename, icon, enabled, agentid, teamid, notetype, initialdescription, extraticketoptions, addccusers, initialpriority,
                ignoredefaultstate, timeworked) VALUES (@name, @icon, 1, @agent, @team, @notetype, @initialdescription, @extraticketoptions, @addccusers, @initialpriority, @ignoredefaultstate, @timeworked)",
                DB.NewDBParameter("@name", name), DB.NewDBParameter("@icon", form["icon"] ?? ""), DB.NewDBParameter("@agent", zeroIsNone("defagent")),
                DB.NewDBParameter("@team", zeroIsNone("defteam")), DB.NewDBParameter("@notetype", number("defnotetype", 1)),
                DB.NewDBParameter("@initialdescription", number("initialdescription", 1)), DB.NewDBParameter("@extraticketoptions", number("extraticketoptions", 2)),
                DB.NewDBParameter("@addccusers", form["addccusers"] != null), DB.NewDBParameter("@initialpriority", form["initialpriority"] != null),
                DB.NewDBParameter("@ignoredefaultstate", form["ignoredefaultstate"] != null), DB.NewDBParameter("@timeworked", form["timeworked"] != null));
            // The new type's id is taken as the highest tickettypeid after the insert.
            object added = DB.ExecuteScalar("SELECT MAX(tickettypeid) FROM htbltickettypes");
            // the teams' table lists a team's types from htbltickettypeteams, as a type's agent team changed in its table keeps it
            if (zeroIsNone("defteam") != DBNull.Value)
                DB.ExecuteNonQuery("INSERT INTO htbltickettypeteams (tickettypeid, teamid) VALUES (@type, @team)", DB.NewDBParameter("@type", added), DB.NewDBParameter("@team", zeroIsNone("defteam")));
            return ConfigActions.PageRow(ContentPage, "tbltickettypes", "tickettypeid", added, false);
        }

        /// <summary>A cell edited in place (ConfigTable.js posts it as "value", the row's other cells by their axis); a name is required.</summary>
        internal static JsReturnObject EditCell(string tableId, NameValueCollection form)
        {
            string[] table = Tables[tableId];
            // Skip(2) drops the table and the key, leaving the columns with the name first.
            return ConfigActions.EditCell(table[0], table[1], form, table.Skip(2).ToArray());
        }

        /// <summary>Adds a state or a priority (a name and a colour, and the columns given) last in the order.</summary>
        private static JsReturnObject Add(string table, string key, string name, string color, string[] columns, object[] values)
        {
            // States keep their name in statename and priorities in name; any table other than
            // htblticketstates is treated as using name.
            name = (name ?? "").Trim();
            string nameColumn = table == "htblticketstates" ? "statename" : "name";
            if (name == "") return ConfigActions.Failed("Fill in a name.");
            // Only the table and key names, which Load passes as literals, go into the SQL text,
            // while the name itself is a parameter.
            if (DB.ExecuteDataset("SELECT " + key + " FROM " + table + " WHERE " + nameColumn + " = @name", DB.NewDBParameter("@name", name)).Rows.Count > 0)
                return ConfigActions.Failed("This name is already in use.");
            // A missing or empty colour is stored as black.
            var parameters = new List<IDbDataParameter> { DB.NewDBParameter("@name", name), DB.NewDBParameter("@color", string.IsNullOrEmpty(color) ? "#000000" : color) };
            // Each extra column becomes a parameter named after it and paired with values by
            // position, so values needs an entry at each column's index.
            parameters.AddRange(columns.Select((c, i) => DB.NewDBParameter("@" + c, values[i])));
            // sortorder is one more than the current highest, or 1 for an empty table, so a new
            // item comes last; for example, with orders 1, 2 and 5 the new item gets 6.
            DB.ExecuteNonQuery("INSERT INTO " + table + " (" + nameColumn + ", color, sortorder" + string.Concat(columns.Select(c => ", " + c)) + ") VALUES (@name, @color, "
                + "(SELECT COALESCE(MAX(sortorder), 0) + 1 FROM " + table + ")" + string.Concat(columns.Select(c => ", @" + c)) + ")", parameters.ToArray());
            // A state answers a row of tblticketstates and any other table a row of tblpriorities,
            // keyed by the highest key after the insert.
            return ConfigActions.PageRow(ContentPage, table == "htblticketstates" ? "tblticketstates" : "tblpriorities", key, DB.ExecuteScalar("SELECT MAX(" + key + ") FROM " + table), false);
        }

        /// <summary>
        /// Adds a source from a name that the caller has already trimmed, refusing only an empty
        /// name.
        /// </summary>
        private static JsReturnObject AddSource(string name, string icon, string description)
        {
            if (name == "") return ConfigActions.Failed("Fill in a name.");
            DB.ExecuteNonQuery("INSERT INTO htblsource (name, icon, description) VALUES (@name, @icon, @description)",
                DB.NewDBParameter("@name", name), DB.NewDBParameter("@icon", icon), DB.NewDBParameter("@description", description));
            // The new source's id is taken as the highest sourceid after the insert.
            return ConfigActions.PageRow(ContentPage, "tblticketsources", "sourceid", DB.ExecuteScalar("SELECT MAX(sourceid) FROM htblsource"), false);
        }

        /// <summary>
        /// Deletes an item: what uses it (the tables <paramref name="users"/>: tickets, ticket types, teams' types, closing
        /// rules) takes the replacement chosen in the dialog (newid).
        /// </summary>
        private static JsReturnObject Delete(int id, string newid, string table, string key, params string[] users)
        {
            int replacement;
            // a refusal names the e-mail templates and closing rules in the way, which the dialog marks: a missing replacement names none
            if (!int.TryParse(newid, out replacement) || replacement == id)
                return new JsReturnObject { Error = true, Emsg = "Select a replacement.", ReturnValues = new { templateConflicts = new int[0], autoCloseConflicts = new int[0] } };
            // Each listed table has its key column repointed from id to the replacement, so the
            // key column must have the same name in each of them.
            foreach (string user in users)
                DB.ExecuteNonQuery("UPDATE " + user + " SET " + key + " = @new WHERE " + key + " = @id", DB.NewDBParameter("@new", replacement), DB.NewDBParameter("@id", id));
            // The item's own row is deleted only after nothing listed points to it.
            JsReturnObject answer = ConfigActions.Delete(table, key, id);
            // The answer gives the page both ids, for example oldid 4 and newid 2.
            answer.ReturnValues = new { oldid = id, newid = replacement };
            return answer;
        }

        /// <summary>Deletes the ticket templates whose column holds the id, with their attachments (the rows of their texts' files, and the files named after them).</summary>
        private static JsReturnObject DeleteTemplates(string column, int id)
        {
            // The folder is looked up once. Files are matched by the template id followed by an
            // underscore, so template 12 removes 12_a.pdf but not 120_a.pdf.
            string folder = Enums.FolderMethods.GetPath(Enums.LSFolder.TicketTemplateAttachments);
            foreach (DataRow template in DB.ExecuteDataset("SELECT templateid FROM htbltemplates WHERE " + column + " = @id", DB.NewDBParameter("@id", id)).Rows)
            {
                DB.ExecuteNonQuery("DELETE FROM htbltemplateattachements WHERE templateid = @id", DB.NewDBParameter("@id", template["templateid"]));
                // A missing folder skips only the file step, and the attachment rows are still
                // deleted.
                if (System.IO.Directory.Exists(folder))
                    foreach (System.IO.FileInfo file in new System.IO.DirectoryInfo(folder).GetFiles(template["templateid"] + "_*")) file.Delete();
            }
            // All templates that match the column are deleted in one statement, after their
            // attachments.
            return ConfigActions.Delete("htbltemplates", column, id);
        }

        /// <summary>
        /// Adds a list field's values from its form: the rows val1 to val(nroffields) with their colours (color, color2), or the
        /// values of delimitedfieldinput split on commas; answers each value's id, text and colours, as the page shows it.
        /// </summary>
        private static JsReturnObject AddValues(int field, NameValueCollection form)
        {
            var answer = new JsReturnObject();
            int rows;
            // A missing nroffields leaves rows at 0, so no numbered row is read.
            int.TryParse(form["nroffields"], out rows);
            // Comma-separated input takes precedence over the numbered rows when it has any
            // non-blank text, and its values get empty colours. For example, "red, ,blue" gives
            // red and blue, because the blank part is skipped below.
            IEnumerable<string[]> values = !string.IsNullOrWhiteSpace(form["delimitedfieldinput"])
                ? form["delimitedfieldinput"].Split(',').Select(v => new[] { v, "", "" })
                : Enumerable.Range(1, rows).Select(i => new[] { form["val" + i] ?? "", form["color" + i] ?? "", form["color2" + i] ?? "" });
            // Values are trimmed before they are stored and blank ones are skipped; each row's id
            // is read back as the highest fieldvalueid right after its insert.
            foreach (string[] value in values.Where(v => v[0].Trim() != ""))
            {
                DB.ExecuteNonQuery("INSERT INTO htblcustomfieldvalues (fieldid, value, color1, color2) VALUES (@field, @value, @color, @color2)", DB.NewDBParameter("@field", field),
                    DB.NewDBParameter("@value", value[0].Trim()), DB.NewDBParameter("@color", value[1]), DB.NewDBParameter("@color2", value[2]));
                // The text is HTML-encoded for the page, and the colours are answered as posted.
                answer.AddedRows.Add(new object[] { DB.ExecuteScalar("SELECT MAX(fieldvalueid) FROM htblcustomfieldvalues"), HttpUtility.HtmlEncode(value[0].Trim()), value[1], value[2] });
            }
            return answer;
        }

        /// <summary>
        /// Sets a ticket type's custom fields from the tree its dialog arranged (fieldsJSON: the fields by "custom_id", each with
        /// selected, its place, whether it must be filled in, is for agents only, shown folded, and the field and value
        /// "fieldvalue_id" it shows under).
        /// </summary>
        private static JsReturnObject SetTypeFields(int type, string json)
        {
            if (string.IsNullOrEmpty(json)) return ConfigActions.Failed("Nothing to change.");
            // Only properties whose selected is true are kept, ordered by their order value with a
            // missing order counted as 0; the property names themselves are not used.
            var fields = Newtonsoft.Json.Linq.JObject.Parse(json).Properties().Select(p => p.Value).Where(f => (bool?)f["selected"] == true).OrderBy(f => (int?)f["order"] ?? 0).ToList();
            // The type's value links are deleted before its field rows, because the links point to
            // those rows' tickettypecustomfieldid.
            DB.ExecuteNonQuery("DELETE FROM htblcustomfieldvaluelinks WHERE fieldid IN (SELECT tickettypecustomfieldid FROM htbltickettypecustomfield WHERE tickettypeid = @type)", DB.NewDBParameter("@type", type));
            // The type's fields are then rebuilt from scratch, so a field left unselected is no
            // longer on the type.
            DB.ExecuteNonQuery("DELETE FROM htbltickettypecustomfield WHERE tickettypeid = @type", DB.NewDBParameter("@type", type));
            Func<Newtonsoft.Json.Linq.JToken, string, string, int?> number = (field, name, prefix) =>
            {
                int n;
                // number strips a prefix and parses the rest; for example, custom_15 with the
                // prefix custom_ gives 15, and a value that does not parse gives null.
                return int.TryParse(((string)field[name] ?? "").Replace(prefix, ""), out n) ? n : (int?)null;
            };
            for (int i = 0; i < fields.Count; i++)
            {
                JToken field = fields[i];
                // A field counts as linked when parentvalueid is present and is not JSON null.
                bool linked = field["parentvalueid"] != null && field["parentvalueid"].Type != JTokenType.Null;
                // orderindex is the position after sorting, capped at 255 to fit a byte, so gaps
                // in the posted order close up; for example, orders 3, 7 and 9 store 0, 1 and 2.
                DB.ExecuteNonQuery(@"INSERT INTO htbltickettypecustomfield (tickettypeid, fieldid, orderindex, requiredOnCreation, requiredOnClosing, agentOnly, collapsed, linked)
                    VALUES (@type, @field, @order, @required, @closing, @agents, @collapsed, @linked)", DB.NewDBParameter("@type", type), DB.NewDBParameter("@field", number(field, "id", "custom_")),
                    DB.NewDBParameter("@order", (byte)Math.Min(i, byte.MaxValue)), DB.NewDBParameter("@required", (bool?)field["required"] == true),
                    DB.NewDBParameter("@closing", (bool?)field["requiredOnClosing"] == true), DB.NewDBParameter("@agents", (bool?)field["agentsOnly"] == true),
                    DB.NewDBParameter("@collapsed", (bool?)field["collapsed"] == true), DB.NewDBParameter("@linked", linked));
                // The link points at the type's field row just inserted, found as the highest
                // tickettypecustomfieldid, together with the value it shows under and the parent
                // field, or NULL when there is no parent.
                if (linked)
                    DB.ExecuteNonQuery("INSERT INTO htblcustomfieldvaluelinks (fieldid, fieldvalueid, parentfieldid) VALUES (@typefield, @value, @parent)",
                        DB.NewDBParameter("@typefield", DB.ExecuteScalar("SELECT MAX(tickettypecustomfieldid) FROM htbltickettypecustomfield")),
                        DB.NewDBParameter("@value", number(field, "parentvalueid", "fieldvalue_")), DB.NewDBParameter("@parent", (object)number(field, "parentid", "custom_") ?? DBNull.Value));
            }
            return new JsReturnObject();
        }

        /// <summary>Swaps the places of two states or priorities.</summary>
        private static JsReturnObject Swap(string table, string key, int id, int other)
        {
            // sort reads an item's sortorder by its key.
            Func<int, object> sort = item => DB.ExecuteScalar("SELECT sortorder FROM " + table + " WHERE " + key + " = @id", DB.NewDBParameter("@id", item));
            object first = sort(id), second = sort(other);
            // An id with no sortorder read back ends the swap without changes.
            if (first == null || second == null) return ConfigActions.Failed("Nothing to change.");
            // Equal orders would swap to no change, so the moved item's value is set one away from
            // the other's, in a direction chosen by comparing the ids. For example, with both at
            // 4, moving id 9 over 3 leaves id 9 at 4 and id 3 at 5.
            if (Convert.ToInt32(first) == Convert.ToInt32(second)) first = Convert.ToInt32(second) + (id > other ? 1 : -1);
            // id takes the other item's order and the other item takes id's, and both updates use
            // the values that were read before either ran.
            DB.ExecuteNonQuery("UPDATE " + table + " SET sortorder = @sort WHERE " + key + " = @id", DB.NewDBParameter("@sort", second), DB.NewDBParameter("@id", id));
            DB.ExecuteNonQuery("UPDATE " + table + " SET sortorder = @sort WHERE " + key + " = @id", DB.NewDBParameter("@sort", first), DB.NewDBParameter("@id", other));
            return new JsReturnObject();
        }
    }
}
