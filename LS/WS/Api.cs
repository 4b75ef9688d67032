/*
 * Answers helpdesk API requests. Load checks the key, passes the lower-cased action to Run, and
 * writes the dictionary a handler returns as JSON. Handlers read their parameters by name from the
 * request and look up names with ByName, TicketId, UserId and AgentId, which throw ApiException
 * for unknown values. Load turns that exception into a Fail answer with its message. Ticket
 * answers come from TicketAnswer, note answers from NoteAnswer, and the asset and note lists start
 * from Found, so every answer carries Success and Message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LS.WS
{
    /// <summary>
    /// api.aspx, the helpdesk API that configuration/Api/HelpdeskApi.aspx documents: with a key of tsysApiKeys (<c>Key</c>),
    /// <c>Action</c> is AddTicket, EditTicket, GetTicket, AddNote, EditNote, GetNotes, AddAsset, RemoveAsset, GetAssets,
    /// SearchTickets, SearchUsers, EditTicketCustomField or DeleteTicketCustomField, its parameters named as there; the answer is JSON with Success and Message. Users are
    /// found by Username (domain\name) or Email, else made from the directory user of that name or e-mail, else from the
    /// Email and Displayname; types, priorities, states and teams are given by name.
    /// </summary>
    public static class Api
    {
        /// <summary>
        /// Load is wired as a page event handler. Any exception other than ApiException is not
        /// caught here and leaves the JSON unwritten.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            HttpRequest request = HttpContext.Current.Request;
            HttpResponse response = HttpContext.Current.Response;
            Dictionary<string, object> answer;
            try
            {
                // A missing Key is looked up as an empty string, and the action runs only when the
                // key has a row in tsysApiKeys. The action is lower-cased, so AddTicket, addticket
                // and ADDTICKET all match.
                answer = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysApiKeys WHERE [key] = @key", DB.NewDBParameter("@key", request["Key"] ?? ""))) == 0
                    ? Fail("Invalid API key.") : Run((request["Action"] ?? "").ToLowerInvariant(), request);
            }
            catch (ApiException ex)
            {
                answer = Fail(ex.Message);
            }
            // Clearing the response first drops any page output buffered before, so the body holds
            // only the JSON.
            response.Clear();
            response.ContentType = "application/json";
            response.Write(JsonConvert.SerializeObject(answer));
        }

        /// <summary>
        /// This is the only exception type that Load reports as an answer, so handlers throw it for
        /// input that names something unknown.
        /// </summary>
        private class ApiException : Exception
        {
            public ApiException(string message) : base(message) { }
        }

        /// <summary>
        /// Gives the shape of every failed answer, which has only Success false and the message.
        /// </summary>
        private static Dictionary<string, object> Fail(string message)
        {
            return new Dictionary<string, object> { { "Success", false }, { "Message", message } };
        }

        /// <summary>
        /// GetTicket needs no handler of its own, because TicketId already fails for an unknown
        /// ticket. AddAsset serves both AddAsset and RemoveAsset through its flag.
        /// </summary>
        private static Dictionary<string, object> Run(string action, HttpRequest request)
        {
            switch (action)
            {
                case "addticket": return AddTicket(request);
                case "editticket": return EditTicket(request);
                case "getticket": return TicketAnswer(TicketId(request), "The ticket was found.");
                case "addnote": return AddNote(request);
                case "editnote": return EditNote(request);
                case "getnotes": return GetNotes(request);
                case "addasset": return AddAsset(request, true);
                case "removeasset": return AddAsset(request, false);
                case "getassets": return GetAssets(request);
                case "searchtickets": return SearchTickets(request);
                case "searchusers": return SearchUsers(request);
                case "editticketcustomfield": return EditCustomField(request);
                case "deleteticketcustomfield": return DeleteCustomField(request);
                default: return Fail("Unknown action.");
            }
        }

        /// <summary>
        /// Null or DBNull gives a JSON null. Other values must be DateTime and are written to the
        /// second, with no time zone or fraction.
        /// </summary>
        private static string Iso(object date)
        {
            return date == DBNull.Value || date == null ? null : ((DateTime)date).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A null value becomes DBNull, so a missing request value is sent to SQL as NULL.
        /// </summary>
        private static IDbDataParameter P(string name, object value)
        {
            return DB.NewDBParameter(name, value ?? DBNull.Value);
        }

        /// <summary>The id of a row that <paramref name="sql"/> finds by the name given (@name), 0 where none is given; an unknown name fails.</summary>
        private static int ByName(string sql, string name, string what)
        {
            // An absent name gives 0, which callers read as "not given" and keep a default or
            // leave the column unchanged. A name that finds no row throws with the name quoted in
            // the message.
            if (string.IsNullOrEmpty(name)) return 0;
            object id = DB.ExecuteScalar(sql, P("@name", name));
            if (id == null || id == DBNull.Value) throw new ApiException("The " + what + " '" + name + "' doesn't exist.");
            return Convert.ToInt32(id);
        }

        /// <summary>
        /// TicketID must parse as an integer and name a ticket that is not deleted; otherwise the
        /// same error is thrown, so a deleted ticket looks like a missing one.
        /// </summary>
        private static int TicketId(HttpRequest request)
        {
            if (!int.TryParse(request["TicketID"], out int id) || Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblticket WHERE ticketid = @id AND deleted = 0", P("@id", id))) == 0)
                throw new ApiException("The ticket doesn't exist.");
            return id;
        }

        /// <summary>The helpdesk user of Username (domain\name) or Email, made from the directory user or the e-mail where there is none; 0 where none is given.</summary>
        private static int UserId(string username, string email, string displayname, bool create)
        {
            // CORP\jsmith gives domain CORP and name jsmith. A name without a backslash keeps an
            // empty domain and matches only users stored with an empty domain.
            string domain = "", name = username ?? "";
            if (name.Contains("\\")) { domain = name.Substring(0, name.IndexOf('\\')); name = name.Substring(name.IndexOf('\\') + 1); }
            object id = name != "" ? DB.ExecuteScalar("SELECT userid FROM htblusers WHERE username = @name AND userdomain = @domain", P("@name", name), P("@domain", domain)) : null;
            // The e-mail is tried only when the user name gave no row, so a found name wins over a
            // different e-mail.
            if (id == null && !string.IsNullOrEmpty(email)) id = DB.ExecuteScalar("SELECT userid FROM htblusers WHERE email = @email", P("@email", email));
            if (id != null) return Convert.ToInt32(id);
            // With create false, as for agents, an unknown user gives 0 instead of a new row; with
            // neither a name nor an e-mail there is nothing to create from.
            if (!create || name == "" && string.IsNullOrEmpty(email)) return 0;
            // The @email <> '' test keeps an empty e-mail from matching directory users whose
            // e-mail is empty.
            DataTable ad = DB.ExecuteDataset("SELECT Username, Userdomain, Displayname, email FROM tblADusers WHERE (Username = @name AND Userdomain = @domain) OR (email = @email AND @email <> '')",
                P("@name", name), P("@domain", domain), P("@email", email ?? ""));
            // The first directory row is copied, and its user name serves as the display name when
            // it has none.
            if (ad.Rows.Count > 0)
                DB.ExecuteNonQuery("INSERT INTO htblusers (username, userdomain, name, email) VALUES (@name, @domain, @display, @email)", P("@name", ad.Rows[0]["Username"]),
                    P("@domain", ad.Rows[0]["Userdomain"]), P("@display", ad.Rows[0]["Displayname"] == DBNull.Value ? ad.Rows[0]["Username"] : ad.Rows[0]["Displayname"]), P("@email", ad.Rows[0]["email"].ToString()));
            else if (!string.IsNullOrEmpty(email))
                DB.ExecuteNonQuery("INSERT INTO htblusers (username, userdomain, name, email) VALUES ('', '', @display, @email)", P("@display", string.IsNullOrEmpty(displayname) ? email : displayname), P("@email", email));
            else
                return 0;
            // The new user's id is read back as the highest userid in htblusers.
            return Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(userid) FROM htblusers"));
        }

        /// <summary>
        /// Gives 0 when no agent is named or found as a user. A user who is found but has no active
        /// agent row fails the request.
        /// </summary>
        private static int AgentId(HttpRequest request)
        {
            int user = UserId(request["AgentUsername"], request["AgentEmail"], null, false);
            if (user == 0) return 0;
            object agent = DB.ExecuteScalar("SELECT agentid FROM htblagents WHERE userid = @user AND active = 1", P("@user", user));
            if (agent == null) throw new ApiException("The agent doesn't exist.");
            return Convert.ToInt32(agent);
        }

        /// <summary>
        /// Only text that bool.TryParse accepts as true, such as true or True, gives true; yes, 1
        /// and absent values give false.
        /// </summary>
        private static bool Flag(HttpRequest request, string name)
        {
            return bool.TryParse(request[name], out bool value) && value;
        }

        /// <summary>
        /// Deleting before inserting keeps a single team row per ticket, which TicketAnswer reads
        /// back as the ticket's team.
        /// </summary>
        private static void SetTeam(int ticket, int team)
        {
            DB.ExecuteNonQuery("DELETE FROM htblticketteam WHERE ticketid = @id", P("@id", ticket));
            DB.ExecuteNonQuery("INSERT INTO htblticketteam (ticketid, teamid) VALUES (@id, @team)", P("@id", ticket), P("@team", team));
        }

        private static Dictionary<string, object> AddTicket(HttpRequest request)
        {
            // Whitespace-only text counts as missing for both the subject and the description.
            if (string.IsNullOrWhiteSpace(request["Subject"]) || string.IsNullOrWhiteSpace(request["Description"])) return Fail("A subject and a description are required.");
            int user = UserId(request["Username"], request["Email"], request["Displayname"], true);
            if (user == 0) return Fail("No user was found or could be created.");
            // The first htblhdsetup row supplies the type and priority used when the request names
            // none.
            DataRow setup = DB.ExecuteDataset("SELECT defaulttickettype, defaultpriority FROM htblhdsetup").Rows[0];
            // An unknown type, priority or team name throws here before the ticket is inserted,
            // but a user created just above is kept.
            int type = ByName("SELECT tickettypeid FROM htbltickettypes WHERE typename = @name", request["Type"], "type");
            int priority = ByName("SELECT priority FROM htblpriorities WHERE name = @name", request["Priority"], "priority");
            int team = ByName("SELECT teamid FROM htblteams WHERE teamname = @name", request["Team"], "team");
            int agent = AgentId(request);
            // The date is parsed with the invariant culture and falls back to now; the same value
            // is stored as the creation date and as lastchanged.
            DateTime date = DateTime.TryParse(request["Date"], CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime given) ? given : DateTime.Now;
            // The state is the one flagged isdefault, else state id 2. A null agent stores NULL
            // for an unassigned ticket, and type and priority fall back to the setup row.
            DB.ExecuteNonQuery(@"INSERT INTO htblticket (ticketstateid, subject, description, [date], lastchanged, fromuserid, agentid, tickettypeid, priority, agentinitiated, ispersonal)
                VALUES (@state, @subject, @description, @date, @date, @user, @agent, @type, @priority, @agentinit, @personal)",
                P("@state", DB.ExecuteScalar("SELECT ticketstateid FROM htblticketstates WHERE isdefault = 1") ?? 2), P("@subject", request["Subject"].Trim()),
                P("@description", request["Description"]), P("@date", date), P("@user", user), P("@agent", agent > 0 ? (object)agent : null),
                P("@type", type > 0 ? type : setup["defaulttickettype"]), P("@priority", priority > 0 ? priority : setup["defaultpriority"]),
                P("@agentinit", Flag(request, "AgentInitiated")), P("@personal", Flag(request, "Personal")));
            // The new ticket's id is read back as this user's highest ticketid.
            int ticket = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(ticketid) FROM htblticket WHERE fromuserid = @user", P("@user", user)));
            if (team > 0) SetTeam(ticket, team);
            // The description is also stored as the first note with type 3, which NoteType reports
            // as System.
            HelpdeskActions2.AddNote(ticket, user, request["Description"], 3);
            Dictionary<string, object> answer = TicketAnswer(ticket, "The creation was successful.");
            if (string.IsNullOrEmpty(request["CustomFields"])) return answer;
            JToken fields = JToken.Parse(request["CustomFields"]);
            // CustomFields may be a JSON array of fields or an object whose customFields property
            // holds one. Each field goes through SetCustomField, and the stored name and value
            // pairs are added to the answer.
            answer["CustomFields"] = (fields.Type == JTokenType.Array ? fields : fields["customFields"]).Select(field => SetCustomField(ticket, field)).ToList();
            return answer;
        }

        private static Dictionary<string, object> EditTicket(HttpRequest request)
        {
            int ticket = TicketId(request);
            var set = new List<string>();
            var parameters = new List<IDbDataParameter> { P("@id", ticket), P("@now", DateTime.Now) };
            // Adds the column assignment and its parameter together, so every name in the SET list
            // has a matching parameter.
            Action<string, string, object> change = (column, name, value) => { set.Add(column + " = " + name); parameters.Add(P(name, value)); };
            if (!string.IsNullOrWhiteSpace(request["Subject"])) change("subject", "@subject", request["Subject"].Trim());
            // A Description sent empty clears the description; only an absent one leaves it as it
            // is. The subject, by contrast, needs non-blank text.
            if (request["Description"] != null) change("description", "@description", request["Description"]);
            int value = ByName("SELECT tickettypeid FROM htbltickettypes WHERE typename = @name", request["Type"], "type");
            if (value > 0) change("tickettypeid", "@type", value);
            if ((value = ByName("SELECT priority FROM htblpriorities WHERE name = @name", request["Priority"], "priority")) > 0) change("priority", "@priority", value);
            if ((value = ByName("SELECT ticketstateid FROM htblticketstates WHERE statename = @name", request["State"], "state")) > 0) change("ticketstateid", "@state", value);
            // Username or Email may create a new user here, as in AddTicket, and that user becomes
            // the ticket's requester.
            if ((value = UserId(request["Username"], request["Email"], request["Displayname"], true)) > 0) change("fromuserid", "@user", value);
            // A named agent wins; Unassign sets the agent to NULL only when no agent is named.
            if ((value = AgentId(request)) > 0) change("agentid", "@agent", value);
            else if (Flag(request, "Unassign")) change("agentid", "@agent", null);
            // Personal and FollowUp change whenever they are sent, so Personal=no stores false.
            if (request["Personal"] != null) change("ispersonal", "@personal", Flag(request, "Personal"));
            if (request["FollowUp"] != null) change("followup", "@followup", Flag(request, "FollowUp"));
            if (DateTime.TryParse(request["FollowUpDate"], CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime followup)) change("followupdate", "@followupdate", followup);
            // lastchanged is always set, so the SET list is never empty even when nothing else was
            // sent.
            set.Add("lastchanged = @now");
            DB.ExecuteNonQuery("UPDATE htblticket SET " + string.Join(", ", set) + " WHERE ticketid = @id", parameters.ToArray());
            // The team changes after the update and only for a known, non-empty team name.
            if ((value = ByName("SELECT teamid FROM htblteams WHERE teamname = @name", request["Team"], "team")) > 0) SetTeam(ticket, value);
            return TicketAnswer(ticket, "The update was successful.");
        }

        /// <summary>A custom field's value (<c>value</c>, or a multiselect's <c>values</c>, kept comma-joined as the ticket form posts them) set for the ticket.</summary>
        private static Dictionary<string, object> SetCustomField(int ticket, JToken field)
        {
            string name = (string)field["name"];
            // A values array is joined with commas, so ["a","b"] is stored as a,b. Otherwise the
            // value text is used, or an empty string when there is none.
            string value = field["values"] != null ? string.Join(",", field["values"].Select(x => (string)x)) : (string)field["value"] ?? "";
            IDbDataParameter[] row = { P("@id", ticket), P("@field", ByName("SELECT fieldid FROM htblcustomfields WHERE name = @name", name ?? "", "custom field")), P("@value", value) };
            // A missing name reaches ByName as an empty string and gives 0, which fails here; an
            // unknown name has already thrown inside ByName.
            if ((int)row[1].Value == 0) throw new ApiException("A custom field name is required.");
            // Deleting before inserting keeps one value per ticket and field. The delete takes
            // only the id and field parameters, and the insert adds the value.
            DB.ExecuteNonQuery("DELETE FROM htblticketcustomfields WHERE ticketid = @id AND fieldid = @field", row[0], row[1]);
            DB.ExecuteNonQuery("INSERT INTO htblticketcustomfields (ticketid, fieldid, value) VALUES (@id, @field, @value)", row);
            return new Dictionary<string, object> { { "name", name }, { "value", value } };
        }

        private static Dictionary<string, object> EditCustomField(HttpRequest request)
        {
            int ticket = TicketId(request);
            // CustomFieldJSON wins when given. Otherwise the name and value come from separate
            // parameters, with CustomFieldValue preferred over CustomFieldValues, and the chosen
            // text is stored as it is, without joining.
            JToken field = !string.IsNullOrEmpty(request["CustomFieldJSON"]) ? JToken.Parse(request["CustomFieldJSON"])
                : new JObject { ["name"] = request["CustomFieldName"], ["value"] = request["CustomFieldValue"] ?? request["CustomFieldValues"] ?? "" };
            Dictionary<string, object> set = SetCustomField(ticket, field);
            return new Dictionary<string, object> { { "Success", true }, { "Message", "The update was successful." }, { "TicketID", ticket },
                { "CustomFieldName", set["name"] }, { "CustomFieldValue", set["value"] } };
        }

        private static Dictionary<string, object> DeleteCustomField(HttpRequest request)
        {
            int ticket = TicketId(request);
            // A missing name gives 0 and the failure below; an unknown name throws inside ByName.
            int field = ByName("SELECT fieldid FROM htblcustomfields WHERE name = @name", request["CustomFieldName"], "custom field");
            if (field == 0) return Fail("A custom field name is required.");
            DB.ExecuteNonQuery("DELETE FROM htblticketcustomfields WHERE ticketid = @id AND fieldid = @field", P("@id", ticket), P("@field", field));
            return new Dictionary<string, object> { { "Success", true }, { "Message", "The value was cleared." }, { "TicketID", ticket }, { "CustomFieldName", request["CustomFieldName"] } };
        }

        private static Dictionary<string, object> TicketAnswer(int ticket, string message)
        {
            // The outer joins keep a ticket without a type, priority, state, requester or agent,
            // and those fields come back as null. The agent's name comes through htblagents from a
            // second htblusers alias.
            DataRow row = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.subject, htblticket.description, htblticket.[date], htblticket.fromuserid, htblticket.agentid,
                htblticket.followup, htblticket.followupdate, htblticket.agentinitiated, htblticket.ispersonal, htbltickettypes.typename, htblpriorities.name AS priorityname,
                htblticketstates.statename, htblusers.name AS username, agentusers.name AS agentname
                FROM htblticket LEFT OUTER JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid
                LEFT OUTER JOIN htblpriorities ON htblpriorities.priority = htblticket.priority
                LEFT OUTER JOIN htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid
                LEFT OUTER JOIN htblusers ON htblusers.userid = htblticket.fromuserid
                LEFT OUTER JOIN htblagents ON htblagents.agentid = htblticket.agentid
                LEFT OUTER JOIN htblusers agentusers ON agentusers.userid = htblagents.userid
                WHERE htblticket.ticketid = @id", P("@id", ticket)).Rows[0];
            return new Dictionary<string, object>
            {
                { "Success", true }, { "Message", message }, { "TicketID", ticket }, { "Subject", row["subject"] }, { "Description", row["description"] },
                { "CreationDate", Iso(row["date"]) }, { "Type", row["typename"] }, { "Priority", row["priorityname"] }, { "State", row["statename"] },
                { "Team", DB.ExecuteScalar("SELECT htblteams.teamname FROM htblteams INNER JOIN htblticketteam ON htblticketteam.teamid = htblteams.teamid WHERE htblticketteam.ticketid = @id", P("@id", ticket)) },
                { "Agent", row["agentname"] }, { "AgentID", row["agentid"] }, { "User", row["username"] }, { "UserID", row["fromuserid"] },
                { "FollowUp", row["followup"] }, { "FollowUpDate", Iso(row["followupdate"]) }, { "AgentInitiated", row["agentinitiated"] }, { "Personal", row["ispersonal"] }
            };
        }

        private static Dictionary<string, object> NoteAnswer(int note, string message)
        {
            // Inner-joined to its ticket, so a note whose ticket row is gone would give no row.
            DataRow row = DB.ExecuteDataset(@"SELECT htblnotes.noteid, htblnotes.ticketid, htblnotes.note, htblnotes.[date], htblnotes.notetype, htblnotes.userid, htblusers.name, htblticket.subject
                FROM htblnotes INNER JOIN htblticket ON htblticket.ticketid = htblnotes.ticketid LEFT OUTER JOIN htblusers ON htblusers.userid = htblnotes.userid
                WHERE htblnotes.noteid = @note", P("@note", note)).Rows[0];
            return new Dictionary<string, object>
            {
                { "Success", true }, { "Message", message }, { "TicketID", row["ticketid"] }, { "Subject", row["subject"] }, { "NoteID", note }, { "Text", row["note"] },
                { "User", row["name"] }, { "UserID", row["userid"] }, { "CreationDate", Iso(row["date"]) }, { "Type", NoteType(row["notetype"]) }
            };
        }

        private static string NoteType(object type)
        {
            // Type 2 is Internal and 3 is System; every other type, 1 included, is Public.
            return Convert.ToInt32(type) == 2 ? "Internal" : Convert.ToInt32(type) == 3 ? "System" : "Public";
        }

        private static Dictionary<string, object> AddNote(HttpRequest request)
        {
            int ticket = TicketId(request);
            if (string.IsNullOrWhiteSpace(request["Text"])) return Fail("A text is required.");
            int user = UserId(request["Username"], request["Email"], request["Displayname"], true);
            if (user == 0) return Fail("No user was found or could be created.");
            // Only the Type Internal, in any case, stores type 2; anything else stores a public
            // note, type 1. The note id that HelpdeskActions2.AddNote returns is read back for the
            // answer.
            return NoteAnswer(HelpdeskActions2.AddNote(ticket, user, request["Text"], string.Equals(request["Type"], "Internal", StringComparison.OrdinalIgnoreCase) ? 2 : 1), "The creation was successful.");
        }

        private static Dictionary<string, object> EditNote(HttpRequest request)
        {
            // The note is found by NoteID alone; no TicketID is needed or checked, and only the
            // note's text changes.
            if (!int.TryParse(request["NoteID"], out int note) || DB.ExecuteScalar("SELECT ticketid FROM htblnotes WHERE noteid = @note", P("@note", note)) == null)
                return Fail("The note doesn't exist.");
            if (string.IsNullOrWhiteSpace(request["Text"])) return Fail("A text is required.");
            DB.ExecuteNonQuery("UPDATE htblnotes SET note = @text WHERE noteid = @note", P("@text", request["Text"]), P("@note", note));
            return NoteAnswer(note, "The update was successful.");
        }

        private static Dictionary<string, object> GetNotes(HttpRequest request)
        {
            int ticket = TicketId(request);
            Dictionary<string, object> answer = Found(ticket);
            // Notes are ordered by date, with noteid breaking ties between notes of the same date.
            answer["Notes"] = DB.ExecuteDataset(@"SELECT htblnotes.noteid, htblnotes.note, htblnotes.[date], htblnotes.notetype, htblnotes.userid, htblusers.name FROM htblnotes
                LEFT OUTER JOIN htblusers ON htblusers.userid = htblnotes.userid WHERE htblnotes.ticketid = @id ORDER BY htblnotes.[date], htblnotes.noteid", P("@id", ticket)).Rows.Cast<DataRow>()
                .Select(row => new Dictionary<string, object> { { "NoteID", row["noteid"] }, { "Text", row["note"] }, { "User", row["name"] }, { "UserID", row["userid"] },
                    { "CreationDate", Iso(row["date"]) }, { "Type", NoteType(row["notetype"]) } }).ToList();
            return answer;
        }

        private static Dictionary<string, object> Found(int ticket)
        {
            return new Dictionary<string, object> { { "Success", true }, { "Message", "The ticket was found." }, { "TicketID", ticket },
                { "Subject", DB.ExecuteScalar("SELECT subject FROM htblticket WHERE ticketid = @id", P("@id", ticket)) } };
        }

        /// <summary>Links the asset of AssetName or IPAddress to the ticket, or unlinks it.</summary>
        private static Dictionary<string, object> AddAsset(HttpRequest request, bool add)
        {
            int ticket = TicketId(request);
            // The asset matches by name or by IP address, each ignored when empty. When several
            // rows match, the first returned is used.
            DataTable asset = DB.ExecuteDataset("SELECT AssetID, AssetName, IPAddress FROM tblAssets WHERE (AssetName = @name AND @name <> '') OR (IPAddress = @ip AND @ip <> '')",
                P("@name", request["AssetName"] ?? ""), P("@ip", request["IPAddress"] ?? ""));
            if (asset.Rows.Count == 0) return Fail("The asset doesn't exist.");
            IDbDataParameter[] link = { P("@id", ticket), P("@asset", asset.Rows[0]["AssetID"]) };
            // The link is checked first, so adding twice inserts no second row and removing an
            // unlinked asset deletes nothing.
            bool linked = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblticketasset WHERE ticketid = @id AND assetid = @asset", link)) > 0;
            if (add && !linked) DB.ExecuteNonQuery("INSERT INTO htblticketasset (ticketid, assetid) VALUES (@id, @asset)", link);
            if (!add && linked) DB.ExecuteNonQuery("DELETE FROM htblticketasset WHERE ticketid = @id AND assetid = @asset", link);
            Dictionary<string, object> answer = Found(ticket);
            // Adding reports success whether or not the asset was already linked; removing tells
            // whether there was a link.
            answer["Message"] = add ? "The asset was added." : linked ? "The asset was removed." : "The asset wasn't linked to the ticket.";
            answer["AssetName"] = asset.Rows[0]["AssetName"];
            answer["IPAddress"] = asset.Rows[0]["IPAddress"];
            return answer;
        }

        private static Dictionary<string, object> GetAssets(HttpRequest request)
        {
            int ticket = TicketId(request);
            Dictionary<string, object> answer = Found(ticket);
            answer["Assets"] = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.IPAddress FROM tblAssets INNER JOIN htblticketasset ON htblticketasset.assetid = tblAssets.AssetID
                WHERE htblticketasset.ticketid = @id ORDER BY tblAssets.AssetName", P("@id", ticket)).Rows.Cast<DataRow>()
                .Select(row => new Dictionary<string, object> { { "AssetID", row["AssetID"] }, { "AssetName", row["AssetName"] }, { "IPAddress", row["IPAddress"] } }).ToList();
            return answer;
        }

        private static int MaxResults(HttpRequest request)
        {
            // A missing, zero, negative or non-numeric MaxResults gives 100.
            return int.TryParse(request["MaxResults"], out int max) && max > 0 ? max : 100;
        }

        private static Dictionary<string, object> SearchTickets(HttpRequest request)
        {
            // Deleted tickets are always left out. Each given filter adds one condition, joined by
            // AND with its own parameter.
            var where = new List<string> { "htblticket.deleted = 0" };
            var parameters = new List<IDbDataParameter>();
            Action<string, string, object> filter = (sql, name, value) => { where.Add(sql); parameters.Add(P(name, value)); };
            int id = ByName("SELECT ticketstateid FROM htblticketstates WHERE statename = @name", request["State"], "state");
            if (id > 0) filter("htblticket.ticketstateid = @state", "@state", id);
            if ((id = ByName("SELECT priority FROM htblpriorities WHERE name = @name", request["Priority"], "priority")) > 0) filter("htblticket.priority = @priority", "@priority", id);
            // The requester and agent are filtered by numeric id here, not by name as in the other
            // actions.
            if (int.TryParse(request["FromUserId"], out id)) filter("htblticket.fromuserid = @from", "@from", id);
            if (int.TryParse(request["AgentId"], out id)) filter("htblticket.agentid = @agent", "@agent", id);
            if (DateTime.TryParse(request["MinDate"], CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime min)) filter("htblticket.[date] >= @min", "@min", min);
            if (DateTime.TryParse(request["MaxDate"], CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime max)) filter("htblticket.[date] <= @max", "@max", max);
            if (!string.IsNullOrEmpty(request["Subject"])) filter("htblticket.subject LIKE @subject", "@subject", "%" + request["Subject"] + "%");
            // All matching ids are read newest first and then cut to MaxResults in memory, so the
            // answer holds at most that many ticket ids and no details.
            List<object> tickets = DB.ExecuteDataset("SELECT htblticket.ticketid FROM htblticket WHERE " + string.Join(" AND ", where) + " ORDER BY htblticket.ticketid DESC", parameters.ToArray())
                .Rows.Cast<DataRow>().Take(MaxResults(request)).Select(row => row["ticketid"]).ToList();
            return new Dictionary<string, object> { { "Success", true }, { "Message", tickets.Count + " tickets found." }, { "Count", tickets.Count }, { "Tickets", tickets } };
        }

        private static Dictionary<string, object> SearchUsers(HttpRequest request)
        {
            // Column names come only from this fixed list, lower-cased: UserDomain filters
            // htblusers.userdomain through the parameter @UserDomain. Address can be searched but
            // is not part of the answer.
            string[] fields = { "Email", "Name", "Username", "UserDomain", "Address", "Telephone", "Mobile", "Company", "Department" };
            // 1 = 1 keeps the WHERE clause valid when no field is given, and then every user is
            // listed, up to MaxResults.
            var where = new List<string> { "1 = 1" };
            var parameters = new List<IDbDataParameter>();
            foreach (string field in fields.Where(x => !string.IsNullOrEmpty(request[x])))
            {
                where.Add("htblusers." + field.ToLowerInvariant() + " LIKE @" + field);
                parameters.Add(P("@" + field, "%" + request[field] + "%"));
            }
            List<Dictionary<string, object>> users = DB.ExecuteDataset("SELECT userid, username, userdomain, name, email, telephone, mobile, company, department FROM htblusers WHERE "
                + string.Join(" AND ", where) + " ORDER BY name", parameters.ToArray()).Rows.Cast<DataRow>().Take(MaxResults(request))
                .Select(row => new Dictionary<string, object> { { "UserID", row["userid"] }, { "Name", row["name"] }, { "Username", row["username"] }, { "UserDomain", row["userdomain"] },
                    { "Email", row["email"] }, { "Telephone", row["telephone"] }, { "Mobile", row["mobile"] }, { "Company", row["company"] }, { "Department", row["department"] } }).ToList();
            return new Dictionary<string, object> { { "Success", true }, { "Message", users.Count + " users found." }, { "Count", users.Count }, { "Users", users } };
        }
    }
}
