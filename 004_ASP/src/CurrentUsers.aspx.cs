/*
 * Code-behind for a configuration page: it checks that the current user holds the
 * ChangeConfiguration permission, then fills its nine public fields through one data call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using LS;

public partial class configuration_HelpdeskUsers_CurrentUsers : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check comes before the data call.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ChangeConfiguration);
        // All nine fields are passed by ref, so this single call can set each of them; until it
        // runs they keep their defaults.
        LS.WS.HelpdeskUsers.Users(ref DsUsers, ref DsTeams, ref count,
                         ref DsRoles, ref agentlicenses, ref agentlicensesused, ref agenttrial, ref DsAllTeams, ref awaitingapproval);
    }

    public DataTable DsUsers;
    public DataTable DsTeams;
    public int count;
    public Dictionary<int, LS.Models.WebRole> DsRoles;
    public int agentlicenses;
    public int agentlicensesused;
    public bool agenttrial;
    public DataTable DsAllTeams;
    public string awaitingapproval;
}
