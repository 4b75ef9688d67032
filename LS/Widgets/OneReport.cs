using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace LS.Widgets
{
    /// <summary>
    /// The report widget: the rows of one report of tsysreports (its database object), the first <c>top</c> of them,
    /// with their count in the title. Its settings are the report, the height (pixels, empty for auto) and the limit.
    /// A report that fails to run shows its error instead.
    /// </summary>
    public static class OneReport
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref int count, ref DataTable dschanges, ref string errormessage,
            ref bool hasassetid, ref bool hasthestate, ref string height, ref DataTable result, ref string title, ref DropDownList report,
            ref TextBox txtheight, ref TextBox txtTop, ref int top)
        {
            var page = (BaseControl)sender;
            WidgetForm.Action = page.FormAction;
            foreach (DataRow row in DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports ORDER BY Reporttitle").Rows)
                report.Items.Add(new ListItem(row["Reporttitle"].ToString(), row["Reportquery"].ToString()));
            Settings(page, report, txtheight, txtTop, out height, out top);
            if (report.SelectedItem == null)
            {
                title = Tr.Do("Report");
                result = new DataTable();
                return;
            }
            title = report.SelectedItem.Text;
            try
            {
                DataTable rows = DB.ExecuteObject(report.SelectedValue, true);
                count = rows.Rows.Count;
                result = rows.Clone();
                for (int i = 0; i < rows.Rows.Count && i < top; i++) result.ImportRow(rows.Rows[i]);
            }
            catch (Exception ex)
            {
                errormessage = ex.Message;
                result = new DataTable();
            }
            hasassetid = result.Columns.Contains("AssetID");
            hasthestate = result.Columns.Contains("thestate");
        }

        /// <summary>Saves or reads the report widgets' settings: the report, the height (pixels, empty for auto) and the limit (10 at first).</summary>
        internal static void Settings(BaseControl page, DropDownList report, TextBox txtheight, TextBox txtTop, out string height, out int top)
        {
            HttpRequest request = HttpContext.Current.Request;
            if (page.IsSaveState())
            {
                page.State = new XElement("state", new XElement("report", request[report.UniqueID] ?? ""),
                    new XElement("height", request[txtheight.UniqueID] ?? ""), new XElement("top", request[txtTop.UniqueID] ?? ""));
                page.SaveState();
            }
            else
                page.LoadState();
            top = 10;
            height = "";
            if (page.State != null)
            {
                if (report.Items.FindByValue((string)page.State.Element("report")) != null) report.SelectedValue = (string)page.State.Element("report");
                int number;
                if (int.TryParse((string)page.State.Element("height"), out number) && number > 0) height = number.ToString();
                if (int.TryParse((string)page.State.Element("top"), out number) && number > 0) top = number;
            }
            txtheight.Text = height;
            txtTop.Text = top.ToString();
        }
    }
}
