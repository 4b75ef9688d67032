/*
 * Handles one news action per request, chosen by ConfigActions.Action, on the htblnews table.
 * Posted forms and in-place edits go through ConfigActions.Answer, whose callbacks return a
 * JsReturnObject. Single-column edits share Update, which writes one column and echoes the encoded
 * value, while Add inserts a row and builds the cells of the new table row. The sort column holds
 * positions from 0: newssort rewrites them from the posted order, and Add places a new row after
 * the current count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The news of the helpdesk main page (htblnews; configuration, News page): addnews and editnews (their forms
    /// posted back), a row's description (tblnews), type (SELECTtblnews) and enabled box (CHKtblnews) changed in
    /// place, deletenews, and newssort (the ids in their new order).
    /// </summary>
    public static class MainPageActions
    {
        public static void Load(object sender, EventArgs e, ref DataTable data)
        {
            var form = ConfigActions.Request.Form;
            bool posted = ((Page)sender).IsPostBack;
            switch (ConfigActions.Action)
            {
                case "addnews":
                    // Runs only on postback; a check box is posted only when checked, so a present
                    // enabled field means true.
                    if (posted) ConfigActions.Answer(() => Add(form["description"], form["type"], form["addnewstext"], form["enabled"] != null));
                    break;
                case "editnews":
                    // Opened, the editor gets the stored text in data; a missing id converts to 0
                    // and yields no row.
                    if (!posted)
                        data = DB.ExecuteDataset("SELECT text FROM htblnews WHERE newsid = @id", DB.NewDBParameter("@id", Convert.ToInt32(ConfigActions.Request["id"])));
                    else
                        ConfigActions.Answer(() => Update("text", form["newsid"], form["editnewstext"] ?? ""));
                    break;
                case "tblnews":
                    // A blank description is refused; otherwise it is stored trimmed.
                    ConfigActions.Answer(() => string.IsNullOrWhiteSpace(form["value"])
                        ? ConfigActions.Failed("The description can't be empty.")
                        : Update("description", form["newsid"], form["value"].Trim()));
                    break;
                case "SELECTtblnews":
                    ConfigActions.Answer(() => Update("type", form["newsid"], Convert.ToInt32(form["type"])));
                    break;
                case "CHKtblnews":
                    // Any value other than "1", including a missing field, disables the row.
                    ConfigActions.Answer(() => Update("enabled", form["newsid"], form["newsenabling"] == "1"));
                    break;
                case "deletenews":
                    ConfigActions.Answer(() =>
                    {
                        DB.ExecuteNonQuery("DELETE FROM htblnews WHERE newsid = @id", DB.NewDBParameter("@id", Convert.ToInt32(form["newsid"])));
                        return new JsReturnObject();
                    });
                    break;
                case "newssort":
                    ConfigActions.Answer(() =>
                    {
                        // Each id's position becomes its sort value: "7, 3,9" gives 7 sort 0, 3
                        // sort 1 and 9 sort 2; empty entries are dropped, so an empty list changes
                        // nothing.
                        string[] ids = (form["ids"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < ids.Length; i++)
                            DB.ExecuteNonQuery("UPDATE htblnews SET sort = @sort WHERE newsid = @id", DB.NewDBParameter("@sort", i), DB.NewDBParameter("@id", Convert.ToInt32(ids[i].Trim())));
                        return new JsReturnObject();
                    });
                    break;
            }
        }

        /// <summary>
        /// The column name is joined into the SQL text, so it must be one of the fixed names passed
        /// from Load and never posted input.
        /// </summary>
        private static JsReturnObject Update(string column, string id, object value)
        {
            DB.ExecuteNonQuery("UPDATE htblnews SET " + column + " = @value WHERE newsid = @id", DB.NewDBParameter("@value", value), DB.NewDBParameter("@id", Convert.ToInt32(id)));
            // The echo uses value.ToString(), so a boolean comes back as True or False and a type
            // as its number.
            return ConfigActions.Row(HttpUtility.HtmlEncode(value.ToString()));
        }

        private static JsReturnObject Add(string description, string type, string text, bool enabled)
        {
            if (string.IsNullOrWhiteSpace(description)) return ConfigActions.Failed("Fill in a description.");
            // With sorts 0, 1 and 2 in place the count is 3, so the new row sorts last.
            int sort = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblnews"));
            DB.ExecuteNonQuery("INSERT INTO htblnews (type, description, text, enabled, sort) VALUES (@type, @description, @text, @enabled, @sort)",
                DB.NewDBParameter("@type", Convert.ToInt32(type)), DB.NewDBParameter("@description", description.Trim()), DB.NewDBParameter("@text", text ?? ""),
                DB.NewDBParameter("@enabled", enabled), DB.NewDBParameter("@sort", sort));
            // The new row's id is read back as the highest newsid.
            string id = DB.ExecuteScalar("SELECT MAX(newsid) FROM htblnews").ToString();
            string prefix = General.PathPrefix();
            // Type 1 shows the bug icon, 4 the information icon, 5 a blank image, and any other
            // value, including 2, the error icon.
            string icon = type == "1" ? "bugsmall.gif" : type == "4" ? "evinformation.png" : type == "5" ? "blank.png" : "error2.gif";
            string options = "";
            foreach (var option in new[] { new[] { "1", "Error" }, new[] { "2", "Warning" }, new[] { "4", "Information" }, new[] { "5", "Other" } })
                options += "<option value=\"" + option[0] + "\"" + (option[0] == type ? " selected=\"selected\"" : "") + ">" + option[1] + "</option>";
            // The cells follow the table's columns: icon, type list with the posted type selected,
            // id, encoded description, move arrows, enabled box, edit link and translation link.
            return ConfigActions.Row(
                "<img alt=\"\" src=\"" + prefix + "images/" + icon + "\" width=\"16\" height=\"16\"/>",
                "<select class=\"newstypechange\" title=\"type\">" + options + "</select>",
                id,
                HttpUtility.HtmlEncode(description.Trim()),
                "<a href=\"#\" class=\"down\" style=\"float: left;\"><img src=\"" + prefix + "img/ContextMenu/arrow_down.png\" width=\"16\" height=\"16\"/></a>"
                    + "<a href=\"#\" class=\"up\" style=\"float: left;\"><img src=\"" + prefix + "img/ContextMenu/arrow_up.png\" width=\"16\" height=\"16\"/></a>",
                "<input type=\"checkbox\" name=\"newsenabling\" title=\"newsenabling\"" + (enabled ? " checked=\"checked\"" : "") + "/>",
                "<a href=\"#\" class=\"editnews\" rel=\"" + id + "\"><img alt=\"\" src=\"" + prefix + "images/edit.png\" width=\"16\" height=\"16\"/></a>",
                "<a href=\"#\" class=\"altertextlanguages\" data-type=\"news\" data-id=\"" + id + "\"><img alt=\"lang\" src=\"" + prefix + "images/translate.png\" width=\"16\" height=\"16\"/></a>");
        }
    }
}
