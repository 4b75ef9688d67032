using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LS.Widgets
{
    /// <summary>
    /// The helpdesk report widget: one of the helpdesk's ticket reports, whose rows the page's script asks for
    /// (ReportJson.aspx with hd=1, the report's name and the limit). Its settings are the report, the height (pixels,
    /// empty for auto) and the limit; the title is the report's name.
    /// </summary>
    public static class HelpdeskReport
    {
        // the helpdesk reports, by their names (the list of the page's other code-behind, 085_ASP's HelpdeskReport.2)
        private static readonly string[] Reports = { "Created by", "Assigned to", "Opened by", "Open tickets", "Modified tickets", "Closed tickets", "Assigned tickets", "New tickets", "Worked on tickets" };

        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref int count, ref DataTable dschanges, ref string errormessage,
            ref bool hasassetid, ref bool hasthestate, ref string height, ref DataTable result, ref string title, ref DropDownList report,
            ref TextBox txtheight, ref TextBox txtTop, ref int top)
        {
            var page = (BaseControl)sender;
            WidgetForm.Action = page.FormAction;
            foreach (string name in Reports.OrderBy(name => name))
                report.Items.Add(new ListItem(Tr.Do(name, Tr.TranslationEncoding.Html), name));
            OneReport.Settings(page, report, txtheight, txtTop, out height, out top);
            title = report.SelectedItem.Text;
        }
    }
}
