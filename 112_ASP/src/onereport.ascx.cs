/*
 * User control that first requires the helpdesk access permission, then lets
 * LS.Widgets.OneReport.Load fill its public report fields and form controls by reference, and
 * finally sets the translated caption of the save button.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS.Controllers;
using LS;
using LS.Enums;

public partial class Controls_onereport : LS.BaseControl
{
    public int count;
    public DataTable dschanges;
    /// <summary>
    /// These flags start false and change only if Load sets them.
    /// </summary>
    public bool hasassetid = false;
    public bool hasthestate = false;
    public string height;
    public string errormessage = "";
    public DataTable result;
    public string title;
    public int top;
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.AccessHelpdesk);
        LS.Widgets.OneReport.Load(sender, e, ref  WidgetForm, ref count, ref dschanges, ref errormessage, ref hasassetid, ref hasthestate, ref height, ref result, ref title, ref report, ref txtheight, ref txtTop, ref top);

        save.Text = Tr.Do("Save Settings");
    }
}
