/*
 * Dispatches the user-action and administrator requests of the settings page on
 * ConfigActions.Action, and wraps most of them in ConfigActions.Answer. The add actions run only
 * on postback. Grid edits map a posted field name to a column through ActionCells or ActionBoxes
 * before calling ConfigActions.Update. AddAction writes the row and then returns its cells as HTML
 * for the client grid. getallowedadmins does not answer; it fills the page's dsAdmins and count
 * through their refs.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The actions of the user pages' settings: the user actions (tsysuseractions: adduseraction posted back,
    /// editTsysuseractions, CHK/SELECT, deltsysuseractions) and the allowed administrators (tsysadmins:
    /// actallowedadminadd posted back, with an id it edits that one; deladmin; getallowedadmins lists them, filtered
    /// on dom and name and sorted on column 2 or 3).
    /// </summary>
    public static class UserpagesActions
    {
        /// <summary>
        /// Maps posted field names to tsysuseractions columns, and only these three keys can be
        /// edited as text. The key "aAction" reaches the Action column.
        /// </summary>
        private static readonly Dictionary<string, string> ActionCells = new Dictionary<string, string>
        {
            { "Description", "Description" }, { "aAction", "Action" }, { "Sortorder", "Sortorder" }
        };

        private static readonly string[] ActionBoxes = { "Enabled", "Confirmation", "Advanced" };

        public static void Load(object sender, EventArgs e, ref DataTable dsAdmins, ref int count)
        {
            HttpRequest request = ConfigActions.Request;
            NameValueCollection form = request.Form;
            // The two add actions check IsPostBack, so opening the page with either action but
            // without a postback calls no Answer.
            bool posted = ((Page)sender).IsPostBack;
            switch (ConfigActions.Action)
            {
                case "adduseraction":
                    if (posted) ConfigActions.Answer(() => AddAction(form));
                    break;
                case "editTsysuseractions":
                    ConfigActions.Answer(() =>
                    {
                        // EditedColumn picks which of the three keys this request edits; null
                        // means none of them, which is answered as a failure.
                        string cell = ConfigActions.EditedColumn(ActionCells.Keys.ToArray());
                        string value = (form["value"] ?? "").Trim();
                        if (cell == null) return ConfigActions.Failed("Nothing to change.");
                        if (cell == "Description" && value == "") return ConfigActions.Failed("Fill in a description.");
                        // Sortorder must parse as an int, but the trimmed string is what gets
                        // stored, so " 5 " is saved as "5".
                        if (cell == "Sortorder" && !int.TryParse(value, out int _)) return ConfigActions.Failed("The sort order must be a number.");
                        return ConfigActions.Update("tsysuseractions", ActionCells[cell], value, "ActionID", Convert.ToInt32(form["actionid"]));
                    });
                    break;
                case "CHKeditTsysuseractions":
                    ConfigActions.Answer(() =>
                    {
                        // The first of the three box names present in the form picks the column to
                        // change; a value of "1" stores true and any other value stores false.
                        string box = ActionBoxes.FirstOrDefault(b => form[b] != null);
                        return box == null ? ConfigActions.Failed("Nothing to change.")
                            : ConfigActions.Update("tsysuseractions", box, form[box] == "1", "ActionID", Convert.ToInt32(form["actionid"]));
                    });
                    break;
                case "SELECTeditTsysuseractions":
                    ConfigActions.Answer(() => ConfigActions.Update("tsysuseractions", "Icon", form["Icon"] ?? "", "ActionID", Convert.ToInt32(form["actionid"])));
                    break;
                case "deltsysuseractions":
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysuseractions", "ActionID", Convert.ToInt32(form["actionid"])));
                    break;
                case "actallowedadminadd":
                    // A missing id becomes "0", which SaveAdmin treats as a new row to insert.
                    if (posted) ConfigActions.Answer(() => SaveAdmin(request["id"] ?? "0", form["Domain"], form["AdminName"]));
                    break;
                case "deladmin":
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysadmins", "ID", Convert.ToInt32(request["id"])));
                    break;
                case "getallowedadmins":
                    string where = "WHERE Domain LIKE @dom AND AdminName LIKE @name";
                    // filter is a function, so the count query and the row query each receive a
                    // newly built parameter array with the same patterns. A missing dom or name
                    // gives "%%", which matches any value.
                    Func<IDbDataParameter[]> filter = () => new[] { DB.NewDBParameter("@dom", "%" + request["dom"] + "%"), DB.NewDBParameter("@name", "%" + request["name"] + "%") };
                    count = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysadmins " + where, filter()));
                    // Only sort "3" orders by AdminName and any other value orders by Domain; only
                    // "desc" reverses the order. Example: sort=3&order=desc gives ORDER BY
                    // AdminName DESC.
                    dsAdmins = DB.ExecuteDataset("SELECT ID, Domain, AdminName FROM tsysadmins " + where + " ORDER BY "
                        + (request["sort"] == "3" ? "AdminName" : "Domain") + (request["order"] == "desc" ? " DESC" : " ASC"), filter());
                    break;
            }
        }

        private static JsReturnObject SaveAdmin(string id, string domain, string name)
        {
            if (string.IsNullOrWhiteSpace(domain) || string.IsNullOrWhiteSpace(name)) return ConfigActions.Failed("Fill in a domain or computer and an account.");
            // id must parse as an integer before either branch runs. The @id parameter is built
            // for both statements, and the INSERT simply leaves it unused.
            var parameters = new[] { DB.NewDBParameter("@domain", domain.Trim()), DB.NewDBParameter("@name", name.Trim()), DB.NewDBParameter("@id", Convert.ToInt32(id)) };
            if (id == "0")
                DB.ExecuteNonQuery("INSERT INTO tsysadmins (Domain, AdminName) VALUES (@domain, @name)", parameters);
            else
                DB.ExecuteNonQuery("UPDATE tsysadmins SET Domain = @domain, AdminName = @name WHERE ID = @id", parameters);
            return new JsReturnObject();
        }

        private static JsReturnObject AddAction(NameValueCollection form)
        {
            // Description and action are both required, and both are trimmed before they are
            // stored and before they are displayed.
            if (string.IsNullOrWhiteSpace(form["Description"]) || string.IsNullOrWhiteSpace(form["aAction"])) return ConfigActions.Failed("Fill in a description and an action.");
            if (!int.TryParse(form["Sortorder"], out int sortorder)) return ConfigActions.Failed("The sort order must be a number.");
            string icon = form["Icon"] ?? "";
            // A checkbox counts as checked when its name is present in the form at all, whatever
            // its value.
            bool[] boxes = ActionBoxes.Select(b => form[b] != null).ToArray();
            DB.ExecuteNonQuery(@"INSERT INTO tsysuseractions (Description, Action, Icon, Sortorder, Enabled, Confirmation, Advanced)
                VALUES (@description, @action, @icon, @sortorder, @enabled, @confirmation, @advanced)",
                DB.NewDBParameter("@description", form["Description"].Trim()), DB.NewDBParameter("@action", form["aAction"].Trim()), DB.NewDBParameter("@icon", icon),
                DB.NewDBParameter("@sortorder", sortorder), DB.NewDBParameter("@enabled", boxes[0]), DB.NewDBParameter("@confirmation", boxes[1]), DB.NewDBParameter("@advanced", boxes[2]));
            // The cells follow the grid's column order: icon image, new id, description, action,
            // icon dropdown, sort order, then the three checkboxes. The id is read as
            // MAX(ActionID) after the insert, and the text cells are HTML-encoded because they are
            // written into the page as markup.
            var cells = new List<object>
            {
                "<img src=\"" + General.PathPrefix() + "actions/" + HttpUtility.HtmlAttributeEncode(icon) + "\" width=\"16\" height=\"16\" />",
                DB.ExecuteScalar("SELECT MAX(ActionID) FROM tsysuseractions"),
                HttpUtility.HtmlEncode(form["Description"].Trim()), HttpUtility.HtmlEncode(form["aAction"].Trim()), ConfigActions.IconSelect(icon), sortorder
            };
            for (int i = 0; i < ActionBoxes.Length; i++)
                cells.Add("<input title=\"" + ActionBoxes[i] + "\" type=\"checkbox\"" + (boxes[i] ? " checked='checked'" : "") + " />");
            return ConfigActions.Row(cells.ToArray());
        }
    }
}
