/*
 * Echoes an RSS selection back as JSON. On postback, after the permission check, the selectedrss
 * request value becomes one added row, and Error is set when that value is empty.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using LS;
using LS.WS.Exclude;

public class Widgets_RSS_search : NoViewStatePage
{
    protected HtmlForm frmrsssearch;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.SettingsChange);

        if (IsPostBack)
        {
            JsReturnObject js = new JsReturnObject();
            js.AddedRows.Add(new String[] { Request["selectedrss"].ToString() });
            if (Request["selectedrss"] == "") { js.Error = true; }
            Response.Write(js.GetJson());
        }
    }
}
