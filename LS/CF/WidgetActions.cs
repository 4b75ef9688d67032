/*
 * Serves the widget dialog. Load always fills Icons from the distinct icons in tsysWebControls,
 * then handles addwidget on POST only, or deletewidget, through ConfigActions.Answer. Add inserts
 * a custom widget and returns its row for the grid. Delete removes the widget's tab placements
 * before the widget itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The actions of the widgets configuration page (configuration/Widgets/WidgetActions.aspx): the add-widget dialog
    /// (its icons; its form posted back as <c>addwidget</c>: name, url, icon) and <c>deletewidget</c> of a custom widget
    /// (<c>id</c>), which also leaves the tabs that hold it.
    /// </summary>
    public static class WidgetActions
    {
        public static void Load(ref List<string> Icons)
        {
            Icons = GetIcons();
            HttpRequest request = ConfigActions.Request;
            switch (ConfigActions.Action)
            {
                case "addwidget":
                    // The POST check means a plain GET of the dialog with this action only lists
                    // the icons and answers nothing.
                    if (request.HttpMethod == "POST") ConfigActions.Answer(() => Add(request.Form["name"], request.Form["url"], request.Form["icon"]));
                    break;
                case "deletewidget":
                    ConfigActions.Answer(() => Delete(Convert.ToInt32(request.Form["id"])));
                    break;
            }
        }

        /// <summary>The widgets' icons (paths under the web root), each once.</summary>
        public static List<string> GetIcons()
        {
            // Empty icons are left out, and DISTINCT with ORDER BY gives each path once, in
            // alphabetical order.
            return DB.ExecuteDataset("SELECT DISTINCT Icon FROM tsysWebControls WHERE Icon <> '' ORDER BY Icon").Rows.Cast<DataRow>().Select(row => row["Icon"].ToString()).ToList();
        }

        private static JsReturnObject Add(string name, string url, string icon)
        {
            if (string.IsNullOrWhiteSpace(name)) return ConfigActions.Failed("Please enter a name.");
            if (string.IsNullOrWhiteSpace(url)) return ConfigActions.Failed("Please enter the widget's URL.");
            // Editable 0 and Custom 1 mark the new row. Name and URL are trimmed, and a missing
            // icon is stored as an empty string.
            DB.ExecuteNonQuery("INSERT INTO tsysWebControls (Controlname, Icon, URL, Editable, Custom) VALUES (@name, @icon, @url, 0, 1)",
                DB.NewDBParameter("@name", name.Trim()), DB.NewDBParameter("@icon", icon ?? ""), DB.NewDBParameter("@url", url.Trim()));
            // The new widget's id is read as the highest custom ControlID after the insert.
            object id = DB.ExecuteScalar("SELECT MAX(ControlID) FROM tsysWebControls WHERE Custom = 1");
            return ConfigActions.Row(id, HttpUtility.HtmlEncode(name.Trim()), HttpUtility.HtmlEncode(url.Trim()), HttpUtility.HtmlEncode(icon ?? ""));
        }

        private static JsReturnObject Delete(int id)
        {
            // The count limits deletion to rows with Custom = 1, so a standard or unknown id
            // returns the failure and nothing is deleted.
            if (Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysWebControls WHERE ControlID = @id AND Custom = 1", DB.NewDBParameter("@id", id))) == 0)
                return ConfigActions.Failed("Only a custom widget can be deleted.");
            // Tab placements are removed first, so no tsysWebTabControls row is left pointing at
            // the deleted ControlID.
            DB.ExecuteNonQuery("DELETE FROM tsysWebTabControls WHERE ControlID = @id", DB.NewDBParameter("@id", id));
            DB.ExecuteNonQuery("DELETE FROM tsysWebControls WHERE ControlID = @id", DB.NewDBParameter("@id", id));
            return new JsReturnObject();
        }
    }
}
