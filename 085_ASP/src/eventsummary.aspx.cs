/*
 * Admin-only widget that passes its fields and form controls by ref to
 * LS.Widgets.EventSummary.Load, which can fill or change them, and then sets the save button's
 * translated label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using LS;

public partial class Controls_eventsummary : BaseControl
{
    public string displaydomainrole = "";
    public int dayss;
    public string domain;
    public DataTable result;
    public int thedomainrole;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Admin);

        //WIDGET LOAD
        LS.Widgets.EventSummary.Load(sender, e, ref WidgetForm, ref dayss, ref displaydomainrole, ref domain, ref result, ref thedomainrole, ref txtdomain, ref days, ref domainrole);

        save.Text = Tr.Do("Save Settings");
    }
}
