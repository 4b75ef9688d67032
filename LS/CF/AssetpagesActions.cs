/*
 * Handles the asset pages' settings requests. Load takes the action name from ConfigActions.Action
 * and runs one change through ConfigActions.Answer, which answers with a failure text, an empty
 * success object or the cells of a new table row. The tables touched are tsysConfig, tblState,
 * tsysactions, tsysCustomNames and tsysassetlinks. Column names come only from the fixed
 * dictionaries, array and literals in the code, while keys and values are passed as separate
 * arguments. The add actions run only on a postback, and AddState and AddAction choose or read
 * back the new row's number themselves.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The actions of the asset pages' settings: save (a setting by its input's id), the add forms
    /// (addassetstate, addassetaction, addtsysassetlinks) posted back, and each table's in-place edits (its id),
    /// check boxes (CHK), selects (SELECT) and deletes (delstates, deltsysactions, deltsysassetlinks).
    /// </summary>
    public static class AssetpagesActions
    {
        /// <summary>
        /// Maps each settings input id to its tsysConfig column. The column name is pasted into the
        /// UPDATE text, so only these three values can reach it.
        /// </summary>
        private static readonly Dictionary<string, string> Settings = new Dictionary<string, string>
        {
            { "txtactionpath", "Actionpath" }, { "txtwolport", "wolport" }, { "Qrcodehostname", "Qrcodehostname" }
        };

        /// <summary>
        /// Maps an edited cell to its tsysactions column; the key aAction edits the Action column.
        /// </summary>
        private static readonly Dictionary<string, string> ActionCells = new Dictionary<string, string>
        {
            { "Description", "Description" }, { "aAction", "Action" }, { "Sortorder", "Sortorder" }
        };

        /// <summary>
        /// The four flag columns of tsysactions, in the order in which a new row's check boxes are
        /// built.
        /// </summary>
        private static readonly string[] ActionBoxes = { "enabled", "confirmation", "advanced", "ishyperlink" };

        /// <summary>
        /// Runs as the page's Load handler, so sender is the page. An action name that matches no
        /// case does nothing.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            NameValueCollection form = ConfigActions.Request.Form;
            // The add actions below insert only when this is true; a first request does nothing
            // for them.
            bool posted = ((Page)sender).IsPostBack;
            switch (ConfigActions.Action)
            {
                case "save":
                    ConfigActions.Answer(() =>
                    {
                        string id = ConfigActions.Request["id"] ?? "";
                        // An id outside Settings is refused before any SQL is built.
                        if (!Settings.ContainsKey(id)) return ConfigActions.Failed("Unknown setting: " + id);
                        string value = ConfigActions.Request["val"] ?? "";
                        // Only txtwolport must parse as an int; the other settings take any text,
                        // including an empty one.
                        if (id == "txtwolport" && !int.TryParse(value, out int _)) return ConfigActions.Failed("The port must be a number.");
                        // With no WHERE clause, the column is set on every row of tsysConfig.
                        DB.ExecuteNonQuery("UPDATE tsysConfig SET " + Settings[id] + " = @value", DB.NewDBParameter("@value", value));
                        return new JsReturnObject();
                    });
                    break;
                case "addassetstate":
                    if (posted) ConfigActions.Answer(() => AddState(form["statename"]));
                    break;
                case "tblstates":
                    // An empty or blank state name is refused. Otherwise the trimmed name is
                    // written to the state whose number is posted as State.
                    ConfigActions.Answer(() => string.IsNullOrWhiteSpace(form["value"]) ? ConfigActions.Failed("Fill in a state name.")
                        : ConfigActions.Update("tblState", "Statename", form["value"].Trim(), "State", Convert.ToInt32(form["State"])));
                    break;
                case "delstates":
                    ConfigActions.Answer(() => ConfigActions.Delete("tblState", "State", Convert.ToInt32(form["State"])));
                    break;
                case "addassetaction":
                    if (posted) ConfigActions.Answer(() => AddAction(form));
                    break;
                case "edittsysactions":
                    ConfigActions.Answer(() =>
                    {
                        string cell = ConfigActions.EditedColumn(ActionCells.Keys.ToArray());
                        string value = (form["value"] ?? "").Trim();
                        if (cell == null) return ConfigActions.Failed("Nothing to change.");
                        // Description must stay non-empty and Sortorder must parse as an int, yet
                        // the value is passed on as the trimmed text. An empty Action is accepted.
                        if (cell == "Description" && value == "") return ConfigActions.Failed("Fill in a description.");
                        if (cell == "Sortorder" && !int.TryParse(value, out int _)) return ConfigActions.Failed("The sort order must be a number.");
                        return ConfigActions.Update("tsysactions", ActionCells[cell], value, "ActionID", Convert.ToInt32(form["actionid"]));
                    });
                    break;
                case "CHKedittsysactions":
                    ConfigActions.Answer(() =>
                    {
                        // The first of the four flag names present in the form is the one changed.
                        // A value of "1" sets it true, and any other value sets it false.
                        string box = ActionBoxes.FirstOrDefault(b => form[b] != null);
                        if (box == null) return ConfigActions.Failed("Nothing to change.");
                        return ConfigActions.Update("tsysactions", box, form[box] == "1", "ActionID", Convert.ToInt32(form["actionid"]));
                    });
                    break;
                case "SELECTedittsysactions":
                    // A missing Icon is stored as an empty string.
                    ConfigActions.Answer(() => ConfigActions.Update("tsysactions", "Icon", form["Icon"] ?? "", "ActionID", Convert.ToInt32(form["actionid"])));
                    break;
                case "deltsysactions":
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysactions", "ActionID", Convert.ToInt32(form["actionid"])));
                    break;
                case "tsysCustomNames":
                    ConfigActions.Answer(() =>
                    {
                        // Only these three columns can be edited. The name is wrapped in brackets
                        // as an identifier in the next call, and the row is matched by its Custom
                        // value taken from Customname.
                        string cell = ConfigActions.EditedColumn("Displayname", "Info", "Values");
                        if (cell == null) return ConfigActions.Failed("Nothing to change.");
                        // Only Displayname must have text; Info and Values may be cleared.
                        if (cell == "Displayname" && string.IsNullOrWhiteSpace(form["value"])) return ConfigActions.Failed("Fill in a display name.");
                        return ConfigActions.Update("tsysCustomNames", "[" + cell + "]", (form["value"] ?? "").Trim(), "Custom", form["Customname"]);
                    });
                    break;
                case "SELECTtsysCustomNames":
                    // Type is posted as a number, and Convert.ToInt32 throws on other text.
                    ConfigActions.Answer(() => ConfigActions.Update("tsysCustomNames", "Type", Convert.ToInt32(form["Type"]), "Custom", form["Customname"]));
                    break;
                case "addtsysassetlinks":
                    if (posted) ConfigActions.Answer(() =>
                    {
                        // The vendor is required and the link may be empty. Both are trimmed, and
                        // the returned cells are HTML-encoded copies of what was stored.
                        if (string.IsNullOrWhiteSpace(form["vendor"])) return ConfigActions.Failed("Fill in a vendor.");
                        DB.ExecuteNonQuery("INSERT INTO tsysassetlinks (Vendor, Assetlink) VALUES (@vendor, @link)",
                            DB.NewDBParameter("@vendor", form["vendor"].Trim()), DB.NewDBParameter("@link", (form["assetlink"] ?? "").Trim()));
                        return ConfigActions.Row(HttpUtility.HtmlEncode(form["vendor"].Trim()), HttpUtility.HtmlEncode((form["assetlink"] ?? "").Trim()));
                    });
                    break;
                case "tsysassetlinks":
                    ConfigActions.Answer(() =>
                    {
                        // the row has no id: a vendor being edited is found by its old value
                        string value = (form["value"] ?? "").Trim();
                        // A form without a Vendor field is an edit of the vendor cell itself: the
                        // new vendor must have text and the row is matched by originalvalue.
                        if (form["Vendor"] == null)
                            return value == "" ? ConfigActions.Failed("Fill in a vendor.") : ConfigActions.Update("tsysassetlinks", "Vendor", value, "Vendor", form["originalvalue"]);
                        // Otherwise the value is the row's link, matched by the posted Vendor.
                        return ConfigActions.Update("tsysassetlinks", "Assetlink", value, "Vendor", form["Vendor"]);
                    });
                    break;
                case "deltsysassetlinks":
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysassetlinks", "Vendor", form["Vendor"]));
                    break;
            }
        }

        /// <summary>A new state takes the number after the highest, at least 10: 1 to 9 are the built-in ones.</summary>
        private static JsReturnObject AddState(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return ConfigActions.Failed("Fill in a state name.");
            // A highest state of 4 gives Max(9, 4) + 1 = 10, and a highest state of 15 gives 16.
            int state = Math.Max(9, Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(State) FROM tblState"))) + 1;
            DB.ExecuteNonQuery("INSERT INTO tblState (State, Statename) VALUES (@state, @name)", DB.NewDBParameter("@state", state), DB.NewDBParameter("@name", name.Trim()));
            // The new row's cells are the encoded name followed by its number.
            return ConfigActions.Row(HttpUtility.HtmlEncode(name.Trim()), state);
        }

        private static JsReturnObject AddAction(NameValueCollection form)
        {
            // Description and action must both have text. They are trimmed before being stored and
            // displayed.
            if (string.IsNullOrWhiteSpace(form["description"]) || string.IsNullOrWhiteSpace(form["action"])) return ConfigActions.Failed("Fill in a description and an action.");
            // A missing or non-numeric sort order is refused rather than given a default.
            if (!int.TryParse(form["sortorder"], out int sortorder)) return ConfigActions.Failed("The sort order must be a number.");
            string icon = form["Icon"] ?? "";
            // A check box counts as set when its field is present at all, whatever its value.
            // boxes keeps the order of ActionBoxes, so the loop below pairs each flag with its
            // title.
            bool[] boxes = { form["enabled"] != null, form["Confirmation"] != null, form["advanced"] != null, form["ishyperlink"] != null };
            DB.ExecuteNonQuery(@"INSERT INTO tsysactions (Description, Action, Icon, Sortorder, enabled, confirmation, advanced, ishyperlink)
                VALUES (@description, @action, @icon, @sortorder, @enabled, @confirmation, @advanced, @ishyperlink)",
                DB.NewDBParameter("@description", form["description"].Trim()), DB.NewDBParameter("@action", form["action"].Trim()), DB.NewDBParameter("@icon", icon),
                DB.NewDBParameter("@sortorder", sortorder), DB.NewDBParameter("@enabled", boxes[0]), DB.NewDBParameter("@confirmation", boxes[1]),
                DB.NewDBParameter("@advanced", boxes[2]), DB.NewDBParameter("@ishyperlink", boxes[3]));
            // The new ActionID is read back as the highest ActionID after the insert. The cells
            // run: the icon image from the actions folder, the id, the description, the action,
            // the icon select for the chosen icon and the sort order, followed by the four check
            // boxes.
            var cells = new List<object>
            {
                "<img src=\"" + General.PathPrefix() + "actions/" + HttpUtility.HtmlAttributeEncode(icon) + "\" width=\"16\" height=\"16\" />",
                DB.ExecuteScalar("SELECT MAX(ActionID) FROM tsysactions"),
                HttpUtility.HtmlEncode(form["description"].Trim()), HttpUtility.HtmlEncode(form["action"].Trim()), ConfigActions.IconSelect(icon), sortorder
            };
            // Each check box carries its column name as its title and is checked when its flag was
            // posted.
            for (int i = 0; i < ActionBoxes.Length; i++)
                cells.Add("<input title=\"" + ActionBoxes[i] + "\" type=\"checkbox\"" + (boxes[i] ? " checked='checked'" : "") + " />");
            return ConfigActions.Row(cells.ToArray());
        }
    }
}
