using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;

namespace LS.Widgets
{
    /// <summary>
    /// The all reports widget: the reports of tsysreports by title, each a link to its report page, and with
    /// "Display empty reports" (allReportsNoEmpty) left off only those that held rows when they last ran (Total).
    /// Its settings: the list's height in pixels (allReportsHeight) and that choice.
    /// </summary>
    public static class AllReports
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref int height, ref DataTable reports, ref bool empty)
        {
            var page = (BaseControl)sender;
            HttpRequest request = HttpContext.Current.Request;
            WidgetForm.Action = page.FormAction;
            if (page.IsSaveState())
            {
                page.State = new XElement("state", new XElement("height", request["allReportsHeight"] ?? ""), new XElement("empty", request["allReportsNoEmpty"] != null));
                page.SaveState();
            }
            else
                page.LoadState();
            if (page.State != null)
            {
                int saved;
                if (int.TryParse((string)page.State.Element("height"), out saved) && saved > 0) height = saved;
                empty = (bool)page.State.Element("empty");
            }
            reports = DB.ExecuteDataset("SELECT Reportquery, Reporttitle FROM tsysreports" + (empty ? "" : " WHERE Total > 0") + " ORDER BY Reporttitle");
        }
    }
}
