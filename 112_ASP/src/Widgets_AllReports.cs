/*
 * Code-behind for the all-reports widget: after the login check, LS.Widgets.AllReports.Load may
 * replace the form, height, reports and empty by ref, and then the save button gets its translated
 * text.
 */
using System;
using LS;

public class Widgets_AllReports : BaseControl
{
    protected System.Web.UI.WebControls.Button save;
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;

    public System.Data.DataTable reports = new System.Data.DataTable();
    public int height = 150;
    public bool empty = true;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.login);
        LS.Widgets.AllReports.Load(sender, e, ref WidgetForm, ref height, ref reports, ref empty);
        save.Text = Tr.Do("Save Settings");
    }
}
