/*
 * Serves the credential pages' actions, each answered as JSON through Answer, which ends the
 * response so the page never renders after an action. Load dispatches on the action name. The add
 * and edit forms post to Save, the deletes and the clearing of a global credential run SQL
 * directly against tsysCredentialMappings and tsysCredentials, an upload goes to Import and a
 * reordering to Priorities. SelectLoad and Save both reach Map, which appends credentials to a
 * target's mappings with priorities counted from the rows already there. LoadCredential reads one
 * row back as a Credential, both for Map's answer and for Save's fallback name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.Enums;
using LS.Extensions;
using LS.Models;
using LS.WS.Exclude;
using Newtonsoft.Json;

namespace LS.CF
{
    /// <summary>
    /// The scanning credentials' actions (Scanning/Credentials/credentialsactions.aspx and SelectCredential.aspx): the add and
    /// edit forms of a credential posted back (tsysCredentials; a secret posted as ***** keeps the stored one), a credential
    /// deleted, cleared (the global ones) or taken off a target, the order of a target's credentials, a mapping deleted, and
    /// the credentials mapped to a target (tsysCredentialMappings), which the scanning service tries in that order.
    /// </summary>
    public static class Credentialsactions
    {
        /// <summary>
        /// Save's secrets loop compares against this exactly, so a secret of precisely these five
        /// characters is never written as a new value.
        /// </summary>
        private const string Unchanged = "*****";

        /// <summary>The clear actions of the global credentials (CurrentCredentials.aspx), by the credential's name.</summary>
        private static readonly Dictionary<string, string> GlobalClearActions = new Dictionary<string, string>
        {
            { "clearsshcred", "Global SSH" }, { "clearvmwarecred", "Global ESXi" }, { "clearawscred", "Global AWS" }, { "clearcitrixcred", "Global Citrix" }
        };

        /// <summary>
        /// Reads the one row with this CredID and copies its columns into a Credential, casting the
        /// integer columns straight to their enums. A missing id throws CustomException instead of
        /// returning null, and Map and Save let that exception pass up.
        /// </summary>
        public static Credential LoadCredential(int id)
        {
            DataRow row = DB.ExecuteDataset("SELECT * FROM tsysCredentials WHERE CredID = @id", DB.NewDBParameter("@id", id)).Rows.Cast<DataRow>().FirstOrDefault();
            if (row == null) throw new Exceptions.CustomException("The credential does not exist.");
            return new Credential
            {
                CredId = id, CredName = row["Credname"].ToString(), CredType = (CredentialType)Convert.ToInt32(row["Credtype"]), Username = row["Username"].ToString(),
                ApiURL = row["ApiURL"].ToString(), SshSubType = (SshCredentialSubType)Convert.ToInt32(row["SshSubType"]), CertificateThumbprint = row["CertificateThumbprint"].ToString(),
                AuthenticationDigest = (AuthenticationDigests)Convert.ToInt32(row["AuthenticationDigest"]), PrivacyProtocol = (PrivacyProtocols)Convert.ToInt32(row["PrivacyProtocol"]),
                Flags = Convert.ToInt32(row["Flags"]), AzureApplicationId = row["AzureApplicationId"].ToString(), IntuneApplicationId = row["IntuneApplicationId"].ToString(),
                SccmServer = row["SccmServer"].ToString(), LapsServer = row["LapsServer"].ToString(), LapsGpo = row["LapsGpo"].ToString(), Context = row["Context"].ToString()
            };
        }

        /// <summary>
        /// Fills the scan servers for the page, then dispatches on ConfigActions.Action. Every
        /// branch that answers goes through Answer, which ends the response, so control never
        /// returns to the page after an action. The add, edit and import branches act only on
        /// postback, so a plain GET of them renders the form.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref DataTable scanServers, ref List<string> servers64Bit)
        {
            scanServers = DB.ExecuteDataset("SELECT * FROM tsysASServers ORDER BY Servername");
            // The scanning servers record no architecture: each is offered.
            servers64Bit = scanServers.Rows.Cast<DataRow>().Select(r => r["Servername"].ToString()).ToList();
            HttpRequest request = ConfigActions.Request;
            bool posted = ((Page)sender).IsPostBack;
            string action = ConfigActions.Action;
            switch (action)
            {
                case "addcred":
                case "editcred":
                    // An edit takes the credential's id from the query string; an add passes 0,
                    // which Save treats as a new row.
                    if (posted) Answer(() => Save(request.Form, action == "editcred" ? Convert.ToInt32(request.QueryString["id"]) : 0));
                    break;
                case "delcred":
                    Answer(() =>
                    {
                        // The mappings are deleted first, so no mapping is left pointing at a
                        // removed credential. The credential row itself goes only when GlobalKey
                        // is 0, so a global credential loses its mappings but stays.
                        int id = Convert.ToInt32(request["id"]);
                        DB.ExecuteNonQuery("DELETE FROM tsysCredentialMappings WHERE CredID = @id", DB.NewDBParameter("@id", id));
                        DB.ExecuteNonQuery("DELETE FROM tsysCredentials WHERE CredID = @id AND GlobalKey = 0", DB.NewDBParameter("@id", id));
                        return new JsReturnObject();
                    });
                    break;
                case "DeleteAssignedCred":
                    Answer(() =>
                    {
                        // Removes one credential from one target; the target's remaining
                        // credentials keep their Priority numbers unchanged.
                        DB.ExecuteNonQuery("DELETE FROM tsysCredentialMappings WHERE MappingType = @type AND Target = @target AND CredID = @id", MappingType(request["type"]),
                            DB.NewDBParameter("@target", request["id"] ?? ""), DB.NewDBParameter("@id", Convert.ToInt32(request["CredID"])));
                        return new JsReturnObject();
                    });
                    break;
                case "delMapping":
                    Answer(() =>
                    {
                        // Drops every credential mapped to the target in a single statement.
                        DB.ExecuteNonQuery("DELETE FROM tsysCredentialMappings WHERE MappingType = @type AND Target = @target", MappingType(request["type"]), DB.NewDBParameter("@target", request["id"] ?? ""));
                        return new JsReturnObject();
                    });
                    break;
                case "importcredentials":
                    // The upload comes from the form's FileText file field.
                    if (posted) Answer(() => Import(request.Files["FileText"]));
                    break;
                case "CredDomainPrior":
                    // The domain parameter is the target whose mappings get reordered; the new
                    // order comes from the whole posted form.
                    Answer(() => Priorities(request["domain"] ?? "", request["type"], request.Form));
                    break;
                default:
                    // Any other action name is looked up in GlobalClearActions. A name that isn't
                    // there answers nothing, and the page renders normally.
                    if (GlobalClearActions.ContainsKey(action))
                        Answer(() =>
                        {
                            // Blanks the login and secrets of the global credential with that name
                            // but keeps its row, so its CredID and mappings survive. Only rows
                            // with GlobalKey = 1 match, so a non-global credential with the same
                            // name is untouched.
                            DB.ExecuteNonQuery("UPDATE tsysCredentials SET Username = '', Password = NULL, Password2 = NULL, ApiKey = NULL WHERE GlobalKey = 1 AND Credname = @name",
                                DB.NewDBParameter("@name", GlobalClearActions[action]));
                            return new JsReturnObject();
                        });
                    break;
            }
        }

        /// <summary>
        /// The credentials that SelectCredential.aspx offers; posted back, the chosen ones (selected, a JSON list of ids) are
        /// mapped to the target: the row's (id and mtype of the address) or a new one (mtype and newID of the form, iprangeselect for an IP range).
        /// </summary>
        public static DataTable SelectLoad(object sender, EventArgs e)
        {
            HttpRequest request = ConfigActions.Request;
            // On postback the mapping is answered and the response ended, so the list below is
            // built only on the first load.
            if (((Page)sender).IsPostBack)
            {
                Answer(() =>
                {
                    // The query string wins over the form, so a dialog opened from an existing row
                    // maps to that row's type.
                    string type = request.QueryString["mtype"] ?? request.Form["mtype"];
                    // an IP range is chosen in its own list (the form clears newID when the mapping type changes)
                    string target = request.QueryString["id"] ?? (string.Equals(type, "IpRange", StringComparison.OrdinalIgnoreCase) ? request.Form["iprangeselect"] : request.Form["newID"]) ?? "";
                    // The selected field holds the ids as strings: for example, ["3","7"] becomes
                    // 3 and 7. A missing field gives an empty list, which Map answers with "Choose
                    // a credential."; a non-numeric entry makes int.Parse throw.
                    List<int> chosen = JsonConvert.DeserializeObject<List<string>>(request.Form["selected"] ?? "[]").Select(int.Parse).ToList();
                    return Map(type, target.Trim(), chosen);
                });
                HttpContext.Current.Response.End();
            }
            // Only non-global credentials are offered. Their rows are copied into a table whose
            // Credtype column holds the CredentialType enum instead of the stored int.
            DataTable result = DB.ExecuteDataset("SELECT CredID, Credname, Credtype, Username FROM tsysCredentials WHERE GlobalKey = 0 ORDER BY Credname");
            var table = new DataTable();
            table.Columns.Add("CredID", typeof(int));
            table.Columns.Add("Credname", typeof(string));
            table.Columns.Add("Credtype", typeof(CredentialType));
            table.Columns.Add("Username", typeof(string));
            foreach (DataRow row in result.Rows) table.Rows.Add(Convert.ToInt32(row["CredID"]), row["Credname"].ToString(), (CredentialType)Convert.ToInt32(row["Credtype"]), row["Username"].ToString());
            return table;
        }

        /// <summary>Adds the credentials after those the target has, and answers them as the mapping's list shows them.</summary>
        internal static JsReturnObject Map(string type, string target, List<int> credentials)
        {
            CredentialMappingType mappingType;
            // Both checks are needed because Enum.TryParse also accepts any number, such as "99",
            // and IsDefined then rejects it.
            if (!Enum.TryParse(type, true, out mappingType) || !Enum.IsDefined(typeof(CredentialMappingType), mappingType)) return ConfigActions.Failed("Choose what to map the credential to.");
            if (target == "") return ConfigActions.Failed("Fill in what to map the credential to.");
            // A negative result from IpRange.Number is taken to mean the target isn't an IPv4
            // address.
            if (mappingType == CredentialMappingType.IpAddress && IpRange.Number(target) < 0) return ConfigActions.Failed("Fill in an IPv4 address.");
            if (credentials.Count == 0) return ConfigActions.Failed("Choose a credential.");
            var answer = new JsReturnObject();
            foreach (int id in credentials)
            {
                // A credential already mapped to this target is skipped, so posting the same ids
                // twice adds nothing and answers no row for them.
                if (DB.ExecuteScalar("SELECT MappingID FROM tsysCredentialMappings WHERE MappingType = @type AND Target = @target AND CredID = @id",
                    DB.NewDBParameter("@type", (int)mappingType), DB.NewDBParameter("@target", target), DB.NewDBParameter("@id", id)) != null) continue;
                // The new priority is the count of mappings the target already has. With
                // priorities 0 and 1 present, the next credential gets 2 and goes last. The count
                // is taken before each insert, so several ids in one call get consecutive numbers.
                int priority = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysCredentialMappings WHERE MappingType = @type AND Target = @target",
                    DB.NewDBParameter("@type", (int)mappingType), DB.NewDBParameter("@target", target)));
                DB.ExecuteNonQuery("INSERT INTO tsysCredentialMappings (MappingType, Target, CredID, Priority) VALUES (@type, @target, @id, @priority)",
                    DB.NewDBParameter("@type", (int)mappingType), DB.NewDBParameter("@target", target), DB.NewDBParameter("@id", id), DB.NewDBParameter("@priority", priority));
                Credential credential = LoadCredential(id);
                // Each answered row holds, in this order: the id, the type's description, the
                // HTML-encoded name, login and URL, the numeric type and the type's icon.
                answer.AddedRows.Add(new object[] { id, credential.CredType.GetDescription(), HttpUtility.HtmlEncode(credential.CredName), HttpUtility.HtmlEncode(credential.Username),
                    HttpUtility.HtmlEncode(credential.ApiURL), (int)credential.CredType, CredentialTypeMethods.GetIcon(credential.CredType) });
            }
            return answer;
        }

        /// <summary>
        /// Adds the credentials of a CSV file, a line each: name, type (its name or number), login, password. The answer's Emsg
        /// is the number added; a line that fails leaves the file unimported and is named by its number.
        /// </summary>
        private static JsReturnObject Import(HttpPostedFile file)
        {
            if (file == null || file.ContentLength == 0) return ConfigActions.Failed("Choose a .csv file.");
            var lines = new List<string[]>();
            // Blank lines are dropped. Every other line is split on commas and semicolons, and
            // each cell is trimmed of spaces and then quotes, so "web"; SSH ;root,pw gives web,
            // SSH, root, pw.
            using (var reader = new System.IO.StreamReader(file.InputStream))
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
                    if (line.Trim() != "") lines.Add(line.Split(',', ';').Select(cell => cell.Trim().Trim('"')).ToArray());
            // Every line is checked before anything is inserted, so a bad line or an existing name
            // leaves the table as it was. The types list keeps each line's parsed type for the
            // second pass.
            var types = new List<CredentialType>();
            foreach (string[] cells in lines)
            {
                CredentialType type;
                // The line number counts non-blank lines only, so after a blank line it is lower
                // than the line's place in the file.
                if (cells.Length < 4 || !Enum.TryParse(cells[1], true, out type) || !Enum.IsDefined(typeof(CredentialType), type) || cells[0] == "")
                    return ConfigActions.Failed("Line " + (types.Count + 1) + " is no name, type, login and password.");
                if (DB.ExecuteScalar("SELECT CredID FROM tsysCredentials WHERE Credname = @name", DB.NewDBParameter("@name", cells[0])) != null)
                    return ConfigActions.Failed("A credential named " + HttpUtility.HtmlEncode(cells[0]) + " already exists.");
                types.Add(type);
            }
            // Only the name, type, login and Password are set; any cells after the fourth on a
            // line are ignored.
            for (int i = 0; i < lines.Count; i++)
                DB.ExecuteNonQuery("INSERT INTO tsysCredentials (Credname, Credtype, Username, Password) VALUES (@name, @type, @login, @password)", DB.NewDBParameter("@name", lines[i][0]),
                    DB.NewDBParameter("@type", (int)types[i]), DB.NewDBParameter("@login", lines[i][2]), DB.NewDBParameter("@password", lines[i][3]));
            // Emsg carries the number of lines inserted, for example "3" for a three-line file.
            return new JsReturnObject { Emsg = lines.Count.ToString() };
        }

        /// <summary>A target's credentials in the order posted (the sortable list: n_credId items under any key).</summary>
        private static JsReturnObject Priorities(string target, string type, NameValueCollection form)
        {
            // Priority starts at 0 and rises by one for each item, in posted order across all
            // keys. For example, items a_5, a_2 and b_9 give credentials 5, 2 and 9 the priorities
            // 0, 1 and 2.
            int priority = 0;
            foreach (string key in form.AllKeys.Where(k => k != null))
                foreach (string item in form.GetValues(key))
                {
                    string[] parts = item.Split('_');
                    // The id is the text after the last underscore. An item whose tail isn't a
                    // number is skipped without using up a priority.
                    if (!int.TryParse(parts[parts.Length - 1], out int id)) continue;
                    DB.ExecuteNonQuery("UPDATE tsysCredentialMappings SET Priority = @priority WHERE MappingType = @type AND Target = @target AND CredID = @id",
                        DB.NewDBParameter("@priority", priority++), MappingType(type), DB.NewDBParameter("@target", target), DB.NewDBParameter("@id", id));
                }
            return new JsReturnObject();
        }

        /// <summary>
        /// Accepts a mapping type by name or number, ignoring case, and throws CustomException for
        /// one it can't parse. Unlike Map, it doesn't check Enum.IsDefined, so a number outside the
        /// enum still yields a parameter.
        /// </summary>
        private static System.Data.IDbDataParameter MappingType(string type)
        {
            CredentialMappingType mappingType;
            if (!Enum.TryParse(type, true, out mappingType)) throw new Exceptions.CustomException("Unknown mapping type.");
            return DB.NewDBParameter("@type", (int)mappingType);
        }

        /// <summary>
        /// Saves the posted form as a new credential (id 0) or over the one it edits; fields that fail are named in
        /// ReturnValues. A new one is mapped to the target that the select dialog asked for (to, toid, mtype).
        /// </summary>
        private static JsReturnObject Save(NameValueCollection form, int id)
        {
            HttpRequest request = ConfigActions.Request;
            CredentialType type;
            // A new credential posts its type as type, an edited one as credtype. Here the name
            // must match the enum's case, and a number outside CredentialType is rejected by
            // IsDefined.
            if (!Enum.TryParse(id == 0 ? form["type"] : form["credtype"], out type) || !Enum.IsDefined(typeof(CredentialType), type))
                return new JsReturnObject { Error = true, Emsg = "Choose a credential type.", ReturnValues = new Dictionary<string, bool> { { "type", true } } };
            // a global credential's form shows its name as text and posts none: it keeps it
            string name = (form["name"] ?? (id == 0 ? "" : LoadCredential(id).CredName)).Trim(), login = (form["login"] ?? "").Trim();
            var errors = new Dictionary<string, bool>();
            // A blank name is collected with the other field errors, but a duplicate name is
            // answered at once. The CredID <> @id condition lets an edited credential keep its own
            // name.
            if (name == "") errors["name"] = true;
            else if (DB.ExecuteScalar("SELECT CredID FROM tsysCredentials WHERE Credname = @name AND CredID <> @id", DB.NewDBParameter("@name", name), DB.NewDBParameter("@id", id)) != null)
                return new JsReturnObject { Error = true, Emsg = "A credential with this name already exists.", ReturnValues = new Dictionary<string, bool> { { "name", true } } };
            // Only the Community, eSXi and Airwatch types may have an empty login.
            if (login == "" && type != CredentialType.Community && type != CredentialType.eSXi && type != CredentialType.Airwatch) errors["login"] = true;
            // A new credential needs at least one of the six secret fields. An edit needs none,
            // since a secret that isn't sent keeps its stored value.
            if (id == 0 && string.IsNullOrEmpty(form["password"]) && string.IsNullOrEmpty(form["apikey"]) && string.IsNullOrEmpty(form["sshKey"]) && string.IsNullOrEmpty(form["clientSecret"])
                && string.IsNullOrEmpty(form["jsonKey"]) && string.IsNullOrEmpty(form["certificateThumbprint"])) errors["password"] = true;
            if (errors.Count > 0) return new JsReturnObject { Error = true, Emsg = "Fill in the fields marked.", ReturnValues = errors };

            // The SNMP version flag is 1 when only usesnmp1 is checked and 2 when only usesnmp2
            // is; both or neither give 0, and every other type stores 0.
            int flags = type != CredentialType.Community ? 0 : form["usesnmp1"] != null && form["usesnmp2"] == null ? 1 : form["usesnmp2"] != null && form["usesnmp1"] == null ? 2 : 0;
            // Every non-secret column is written on both insert and update. A field the form omits
            // is therefore stored as its default (empty, 0, or SSH subtype 1), not kept.
            var values = new Dictionary<string, object>
            {
                { "Credname", name }, { "Credtype", (int)type }, { "Username", login }, { "ApiURL", (form["apiurl"] ?? "").Trim() },
                { "SshSubType", type == CredentialType.SSH ? Convert.ToInt32(form["sshSubType"] ?? "1") : 0 }, { "CertificateThumbprint", form["certificateThumbprint"] ?? "" },
                { "AuthenticationDigest", Convert.ToInt32(form["authtype"] ?? "0") }, { "PrivacyProtocol", Convert.ToInt32(form["privacytype"] ?? "0") }, { "Flags", flags },
                { "AzureApplicationId", form["appId"] ?? form["microsoftcloudserviceAppId"] ?? "" }, { "IntuneApplicationId", form["intuneAppId"] ?? "" },
                { "SccmServer", form["sccmServer"] ?? "" }, { "LapsServer", form["lapsServer"] ?? "" }, { "LapsGpo", form["lapsGpo"] ?? "" }, { "Context", form["context"] ?? "" }
            };
            // The secrets: each is kept where the form sends ***** (or nothing) for it.
            foreach (var secret in new[] { Tuple.Create("Password", form["password"] ?? form["clientSecret"]), Tuple.Create("Password2", form["password2"]),
                Tuple.Create("PasswordSudo", form["passwordsudo"]), Tuple.Create("ApiKey", form["apikey"] ?? form["jsonKey"]), Tuple.Create("SshKey", form["sshKey"]) })
                if (secret.Item2 != null && secret.Item2 != Unchanged) values[secret.Item1] = secret.Item2;
            // Each parameter is named @ plus its column, matching the placeholders built from the
            // same keys. A secret left out of values is missing from both the column list and the
            // parameters, which is how the update keeps it.
            var parameters = values.Select(v => DB.NewDBParameter("@" + v.Key, v.Value)).ToList();
            if (id == 0)
            {
                // The insert names only the columns in values, so a new credential's unposted
                // secrets are left to the table's defaults.
                DB.ExecuteNonQuery("INSERT INTO tsysCredentials (" + string.Join(", ", values.Keys) + ") VALUES (" + string.Join(", ", values.Keys.Select(k => "@" + k)) + ")", parameters.ToArray());
                // The new credential's id is read back as the highest CredID.
                id = Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(CredID) FROM tsysCredentials"));
                // The select dialog's target comes from the query string. If mapping fails, its
                // error is answered even though the credential has already been inserted.
                if (!string.IsNullOrEmpty(request.QueryString["mtype"]) && !string.IsNullOrEmpty(request.QueryString["toid"]))
                {
                    JsReturnObject mapped = Map(request.QueryString["mtype"], request.QueryString["toid"], new List<int> { id });
                    if (mapped.Error) return mapped;
                }
            }
            else
            {
                // @id is added after the column parameters, and only the WHERE clause uses it.
                parameters.Add(DB.NewDBParameter("@id", id));
                DB.ExecuteNonQuery("UPDATE tsysCredentials SET " + string.Join(", ", values.Keys.Select(k => k + " = @" + k)) + " WHERE CredID = @id", parameters.ToArray());
            }
            // Both add and edit answer Emsg "new credential" with one row: the id, the encoded
            // type description, name and login, and the type's icon.
            var answer = new JsReturnObject { Emsg = "new credential" };
            answer.Error = false;
            answer.AddedRows.Add(new object[] { id, HttpUtility.HtmlEncode(type.GetDescription()), HttpUtility.HtmlEncode(name), HttpUtility.HtmlEncode(login), CredentialTypeMethods.GetIcon(type) });
            return answer;
        }

        /// <summary>Writes the answer as JSON in place of the page.</summary>
        private static void Answer(Func<JsReturnObject> action)
        {
            // Response.End stops the request, so no branch of Load or SelectLoad goes on to render
            // the page once it has answered.
            ConfigActions.Answer(action);
            HttpContext.Current.Response.End();
        }
    }
}
