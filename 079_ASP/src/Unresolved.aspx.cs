/*
 * Code-behind for an unresolved-tickets widget. Each page load runs CheckAgentRedirect on the
 * current user, then Widgets.Unresolved.Load receives the form, checkboxes, title, tickets table
 * and height input by reference, and the save button is given a translated caption.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using System.Xml.XPath;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS;

public class Widgets_Unresolved : BaseControl {

    public DataTable tickets;
    public string title;
    protected HtmlInputCheckBox initial;
    protected HtmlInputCheckBox resolved;
    protected HtmlInputText slawidgetheight;
    protected Button save;
    protected HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e) {
        // This runs before Load, so the redirect check comes before any widget data is loaded.
        LS.User.Current().CheckAgentRedirect();
        LS.Widgets.Unresolved.Load(sender, e, ref WidgetForm, ref initial, ref resolved, ref title, ref tickets, ref slawidgetheight);

        save.Text = Tr.Do("Save Settings");
    }
}
