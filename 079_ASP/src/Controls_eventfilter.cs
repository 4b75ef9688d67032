/*
 * Shows the event-filter widget settings. Page_Load first checks the settings-change permission.
 * It then passes every field except the save button by reference to Eventfilter.Load: the form,
 * data tables, strings and text boxes. After that it labels the save button.
 */
using System;
using System.Xml.Linq;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS;
using LS.Widgets;
using LS.Models;
using LS.Widgets.Dashboards;
using LS.LSBase;
using LS.WS.Exclude.DashboardServerClasses;
using ApiTypes;

public class Controls_eventfilter : BaseControl
{
    public DataTable domainroles;
    public XElement filters;
    public string height;
    public DataTable ntlogfiles;
    public DataTable result;
    public DataTable sources;
    public string title;
    protected Button save;
    protected TextBox nrFilters;
    protected TextBox txttitle;
    protected TextBox txtdays;
    protected TextBox txtheight;
    protected TextBox txttop;
    protected HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
		// CheckRoleRedirect is given only the settings-change permission, with no agent
		// alternative as in the bookmarks control.
		LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.SettingsChange);
        // Because each argument is passed by ref, Load's assignments land directly on this
        // control's fields.
        Eventfilter.Load(sender, e, ref WidgetForm, ref domainroles, ref filters, ref height, ref ntlogfiles, ref result, ref sources, ref title, ref txtdays, ref txttitle, ref txttop, ref txtheight, ref nrFilters);
		save.Text = Tr.Do("Save Settings");
	}
}
