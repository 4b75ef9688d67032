/*
 * Answers the feed search dialog's postback: after the login check, it writes JSON carrying the
 * posted selectedrss value as one added row, with Error set when that value is empty.
 */
using System;
using System.Web;
using LS.WS.Exclude;

public class Widgets_RSS_search : LS.NoViewStatePage
{
    protected System.Web.UI.HtmlControls.HtmlForm frmrsssearch;

    protected void Page_Load(object sender, EventArgs e)
    {
        //check login
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.login);

        if (IsPostBack)
        {
            JsReturnObject jss = new JsReturnObject();
            jss.AddedRows.Add(new string[] { Request["selectedrss"].ToString() });

            if (Request["selectedrss"] == "")
            {
                jss.Error = true;
            }

            Response.Write(jss.GetJson());
        }

    }
}
