/*
 * Fills the chart widget's controls, saves or loads its settings, then runs the chosen report and
 * counts its rows. The report, chart type and legend lists are filled before the state is applied,
 * because Select can only pick a saved value the list already holds.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using LS.Models.ViewModels.Widgets;

namespace LS.Widgets
{
    /// <summary>
    /// The chart widget: a report of tsysreports drawn as a pie or columns, its rows counted by their first column
    /// (the asset id and icon columns aside), the largest <c>top</c> counts, with the counts as a table if asked.
    /// Its settings: the report, the chart type, the number of counts, the height, the table, the legend and its place.
    /// </summary>
    public static class Chart
    {
        public static void Load(ChartViewModel model)
        {
            // The page is taken from the current request's handler, since this Load gets no
            // sender.
            var page = (BaseControl)HttpContext.Current.CurrentHandler;
            HttpRequest request = HttpContext.Current.Request;
            model.WidgetForm.Action = page.FormAction;
            model.Charttype.Items.Add(new ListItem(Tr.Do("Pie"), "pie"));
            model.Charttype.Items.Add(new ListItem(Tr.Do("Column"), "column"));
            model.Charttype.SelectedValue = "pie";
            // Each position shows translated text and stores its lowercase name as the value.
            foreach (string position in new[] { "Top", "Right", "Bottom", "Left" })
                model.Drplegendposition.Items.Add(new ListItem(Tr.Do(position), position.ToLowerInvariant()));
            Reports(model.Report);
            model.Chkdatatable.Text = Tr.Do("Show data table");
            model.ChkShowlegend.Text = Tr.Do("Show legend");
            if (page.IsSaveState())
            {
                // Posted values are stored as they come; a checkbox is stored as true whenever its
                // field is present in the post. The top and height values are only checked when
                // the state is read back.
                page.State = new XElement("state", new XElement("report", request[model.Report.UniqueID] ?? ""), new XElement("type", request[model.Charttype.UniqueID] ?? ""),
                    new XElement("top", request[model.Txtshowtop.UniqueID] ?? ""), new XElement("height", request[model.Txtheight.UniqueID] ?? ""),
                    new XElement("datatable", request[model.Chkdatatable.UniqueID] != null), new XElement("legend", request[model.ChkShowlegend.UniqueID] != null),
                    new XElement("position", request[model.Drplegendposition.UniqueID] ?? ""));
                page.SaveState();
            }
            else
                page.LoadState();
            // Ten counts are shown unless a positive number was saved; the height keeps the
            // model's own value in the same way.
            int top = 10;
            XElement state = page.State;
            if (state != null)
            {
                // A saved value that is no longer offered is ignored, and the list keeps its
                // current selection.
                Select(model.Report, (string)state.Element("report"));
                Select(model.Charttype, (string)state.Element("type"));
                Select(model.Drplegendposition, (string)state.Element("position"));
                int number;
                if (int.TryParse((string)state.Element("top"), out number) && number > 0) top = number;
                if (int.TryParse((string)state.Element("height"), out number) && number > 0) model.Height = number;
                model.Chkdatatable.Checked = (bool)state.Element("datatable");
                model.ChkShowlegend.Checked = (bool)state.Element("legend");
            }
            model.Txtshowtop.Text = top.ToString();
            model.Txtheight.Text = model.Height.ToString();
            model.Tabledata.Visible = false;
            // SelectedItem is null only when tsysreports gave no reports to list.
            if (model.Report.SelectedItem == null)
            {
                model.Error = Tr.Do("There are no reports.");
                return;
            }
            model.Title = model.Report.SelectedItem.Text;
            DataTable rows;
            try
            {
                // The selected value is the report's query, so the chosen report itself is run
                // here; if it fails, its message becomes the widget's error.
                rows = DB.ExecuteObject(model.Report.SelectedValue, true);
            }
            catch (Exception ex)
            {
                model.Error = ex.Message;
                return;
            }
            // The counted column is the first one whose name is neither AssetID nor icon, compared
            // without case. If no such column exists, the method returns with no data and no
            // error.
            DataColumn column = rows.Columns.Cast<DataColumn>().FirstOrDefault(c => !c.ColumnName.Equals("AssetID", StringComparison.OrdinalIgnoreCase) && !c.ColumnName.Equals("icon", StringComparison.OrdinalIgnoreCase));
            if (column == null) return;
            // For example, first-column values A, B, A, C, B, A with top 2 give A with 3 and B
            // with 2; equal counts are ordered by key.
            var counts = rows.Rows.Cast<DataRow>().GroupBy(row => row[column].ToString()).OrderByDescending(group => group.Count()).ThenBy(group => group.Key).Take(top).ToList();
            model.Labels = counts.Select(group => group.Key).ToList();
            model.Values = counts.Select(group => group.Count()).ToList();
            if (model.Chkdatatable.Checked)
            {
                var table = new DataTable();
                table.Columns.Add(column.ColumnName);
                // The count column's header is translated, while the value column keeps the
                // report's own column name.
                table.Columns.Add(Tr.Do("Count"), typeof(int));
                foreach (var group in counts) table.Rows.Add(group.Key, group.Count());
                model.Tabledata.DataSource = table;
                model.Tabledata.DataBind();
                model.Tabledata.Visible = true;
            }
        }

        /// <summary>The reports of tsysreports by title, for the chart widgets' report list.</summary>
        internal static void Reports(DropDownList report)
        {
            foreach (DataRow row in DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports ORDER BY Reporttitle").Rows)
                report.Items.Add(new ListItem(row["Reporttitle"].ToString(), row["Reportquery"].ToString()));
        }

        /// <summary>Selects the saved <paramref name="value"/> where the list still offers it.</summary>
        internal static void Select(ListControl list, string value)
        {
            if (list.Items.FindByValue(value ?? "") != null) list.SelectedValue = value;
        }
    }
}
