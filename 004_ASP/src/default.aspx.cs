/*
 * Prepares the helpdesk users page: each load first checks the current user against the
 * manage-users permission, then one service call fills the teams, roles, old web roles and two
 * flag fields through out parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using ASP;
using LS;
using LS.Models;

public partial class configuration_HelpdeskUsers_Default : LS.NoViewStatePage
{
    public DataTable DsTeams;
    public Dictionary<int, LS.Models.WebRole> DsRoles;
    public DataTable DsAllTeams;
    public DataTable OldWebroles;
    public bool hasdemotickets;
    public bool HasCloudConfiguration;

    protected new DefaultProfile Profile
    {
        // An explicit cast throws InvalidCastException if the context profile is a different type.
        get { return (DefaultProfile)Context.Profile; }
    }

    protected new global_asax ApplicationInstance
    {
        get { return (global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ManageUsers);
        LS.WS.HelpdeskUsers.Load(out DsTeams, out DsRoles, out OldWebroles, out hasdemotickets, out HasCloudConfiguration);
    }
}
