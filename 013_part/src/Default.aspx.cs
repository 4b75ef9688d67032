/*
 * Checks that the current user holds the configuration permission, then loads every news row's id,
 * type, description and enabled flag, in ascending sort order, into the public dtNews table.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;
using Enums = LS.Enums;

public partial class configuration_MainPage_Default : NoViewStatePage
{
    public List<String> Icons = new List<String>();
    public DataTable dtNews;
    public DataTable StandardWidgets;
    public DataTable Widgets;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before any database access.
        LS.User.Current().CheckRoleRedirect(Enums.Permission.Configuration);

        dtNews = DB.ExecuteDataset("SELECT newsid, type, description, enabled FROM htblnews ORDER BY sort ASC");
    }
}
