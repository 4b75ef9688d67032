/*
 * Fills the page's public settings fields through a single call to LS.WS.Usersettings.Load after
 * the website access check.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;

public class usersettings : LS.NoViewStatePage
{
    protected System.Web.UI.HtmlControls.HtmlForm frmusersettings;

    public string dateformat;
    public string webusername;
    public LS.Enums.Language language;
    /// <summary>
    /// This initial table is always replaced, because Load must assign every out argument before it
    /// returns.
    /// </summary>
    public System.Data.DataTable agconf = new DataTable();
    public Dictionary<int, int> templatetypes;
    public DataTable hdSettings;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckUserWebsiteAccess();

        LS.WS.Usersettings.Load(sender, e, out dateformat, out webusername, out language, out agconf, out templatetypes, out hdSettings);
    }
}
