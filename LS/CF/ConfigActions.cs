using System;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using LS.Exceptions;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// What the configuration pages' actions handlers share: the fields that ConfigTable.js posts for a table row
    /// (each cell by its axis, the row's id as row_id, the action) and the answer it expects back.
    /// </summary>
    internal static class ConfigActions
    {
        internal static HttpRequest Request
        {
            get { return HttpContext.Current.Request; }
        }

        internal static string Action
        {
            get { return Request["action"] ?? ""; }
        }

        /// <summary>
        /// The cell of a row that an in-place edit changed: the one of <paramref name="columns"/> that the posted row
        /// leaves out (while it is edited, it holds the edit form); its new value comes as "value".
        /// </summary>
        internal static string EditedColumn(params string[] columns)
        {
            return columns.FirstOrDefault(c => Request.Form[c] == null);
        }

        /// <summary>
        /// Runs the action and writes its answer as JSON in place of the page; an error becomes the answer's
        /// Error and Emsg (logged unless it was logged when thrown).
        /// </summary>
        internal static void Answer(Func<JsReturnObject> action)
        {
            JsReturnObject answer;
            try
            {
                answer = action();
            }
            catch (Exception ex)
            {
                Exception error = ex.InnerException ?? ex;
                if (!(error is CustomException)) ErrorLogging.LogToFile(error);
                answer = Failed(error.Message);
            }
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write(answer.GetJson());
        }

        /// <summary>Sets a row's column (the row found by its key) and answers the new value.</summary>
        internal static JsReturnObject Update(string table, string column, object value, string key, object id)
        {
            DB.ExecuteNonQuery("UPDATE " + table + " SET " + column + " = @value WHERE " + key + " = @id", DB.NewDBParameter("@value", value), DB.NewDBParameter("@id", id));
            return Row(HttpUtility.HtmlEncode(value.ToString()));
        }

        internal static JsReturnObject Delete(string table, string key, object id)
        {
            DB.ExecuteNonQuery("DELETE FROM " + table + " WHERE " + key + " = @id", DB.NewDBParameter("@id", id));
            return new JsReturnObject();
        }

        /// <summary>The icon select of an actions table's new row: the icons in ~/actions.</summary>
        internal static string IconSelect(string selected)
        {
            return "<select title=\"Icon\" name=\"Icon\" style=\"font-size:11px;\">" + string.Concat(AssetPages.Icons().Where(f => f.Name != "Thumbs.db").Select(f =>
                "<option value=\"" + HttpUtility.HtmlAttributeEncode(f.Name) + "\"" + (f.Name == selected ? " selected='selected'" : "") + ">" + HttpUtility.HtmlEncode(f.Name) + "</option>")) + "</select>";
        }

        /// <summary>A cell edited in place (ConfigTable.js posts it as "value", the row's other cells by their axis); a name (the first column) is required.</summary>
        internal static JsReturnObject EditCell(string table, string key, NameValueCollection form, params string[] columns)
        {
            string column = EditedColumn(columns), value = (form["value"] ?? "").Trim();
            if (column == columns[0] && value == "") return Failed("Fill in a name.");
            return Update(table, column, value, key, Convert.ToInt32(form[key]));
        }

        internal static JsReturnObject Failed(string message)
        {
            return new JsReturnObject { Error = true, Emsg = message };
        }

        internal static JsReturnObject Row(params object[] cells)
        {
            var answer = new JsReturnObject();
            answer.AddedRows.Add(cells);
            return answer;
        }

        /// <summary>
        /// A new item's row as its page draws it in <paramref name="table"/> (the row whose <paramref name="key"/> cell holds
        /// <paramref name="id"/>), as a dialog's answer that ConfigTable.js adds to the table: the cells but those that the script
        /// adds from the table's dummy row, the first (the icon) where <paramref name="iconAdded"/>, the last (the delete link) and the one
        /// before it where <paramref name="secondlastAdded"/> (the dummy row's secondlast cell).
        /// </summary>
        internal static JsReturnObject PageRow(string page, string table, string key, object id, bool iconAdded, bool deleteAdded = true, bool secondlastAdded = false)
        {
            var html = new System.IO.StringWriter();
            HttpContext.Current.Server.Execute(General.PathPrefix() + page, html, false);
            string drawn = html.ToString();
            drawn = drawn.Substring(Math.Max(drawn.IndexOf("id=\"" + table + "\""), 0));
            string row = Regex.Match(drawn, "<tr[^>]*>((?:(?!</tr>).)*axis=\"" + key + "\"[^>]*>\\s*" + id + "\\s*</td>(?:(?!</tr>).)*)</tr>", RegexOptions.Singleline).Groups[1].Value;
            string[] cells = Regex.Matches(row, "<td[^>]*>(.*?)</td>", RegexOptions.Singleline).Cast<Match>().Select(cell => cell.Groups[1].Value.Trim()).ToArray();
            return Row(cells.Skip(iconAdded ? 1 : 0).Take(cells.Length - (iconAdded ? 1 : 0) - (deleteAdded ? 1 : 0) - (secondlastAdded ? 1 : 0)).ToArray<object>());
        }
    }
}
