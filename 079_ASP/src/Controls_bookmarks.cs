/*
 * Shows the bookmarks widget settings. Page_Load admits users who have the settings-change
 * permission or are agents, sets the save button label, then passes the form, the bookmark XML and
 * the count field by reference so Bookmarks.Load can assign them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using LS;
using LS.Models;
using LS.Widgets;

public class Controls_bookmarks : BaseControl
{
    protected HiddenField nrBookmarks;
    protected Button save;
    protected HtmlForm WidgetForm;
    public XElement bookmarks;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!LS.User.Current().IsInRole(LS.Enums.Permission.SettingsChange) && !LS.User.Current().IsAgent())
        {
            // Users who meet neither condition are redirected. The single-argument Redirect ends
            // the response, so nothing below runs for them.
            Response.Redirect(LS.General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + LS.Models.WebUser.GetPermissionDescription(LS.Enums.Permission.SettingsChange) + "%20or%20Agent%20Permissions");
        }
        save.Text = Tr.Do("Save Settings");
        Bookmarks.Load(sender, e, ref WidgetForm, ref bookmarks, ref nrBookmarks);
    }
}
