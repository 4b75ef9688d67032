/*
 * Loads the help desk tickets linked to one asset, named by the AssetID request value, into
 * DsTickets for the page to render. Non-admins get a team limitation clause, whose SQL and
 * parameters come from GetTeamLimitation, appended to the query; agent, user and asset parameters
 * are added to that same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

public partial class AssetTickets : LS.NoViewStatePage
{
    public DataTable DsTickets;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before any query, so users without help desk rights are
        // redirected first.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.CanUseHelpDesk);

        HttpContext ctx = HttpContext.Current;

        bool HideDraftTickets = !LS.User.Current().IsInRole(LS.Enums.Permission.IsAdmin);

        string agentid;
        if (LS.User.Current().IsAgent())
        {
            agentid = LS.User.Current().AgentId.ToString();
        }
        else
        {
            // Non-agents get the fixed value "-5", so @agentid is always bound for the team
            // limitation SQL.
            agentid = "-5";
        }

        string userId = LS.User.Current().UserId.ToString();

        // Element 0 is the SQL fragment and element 1 its parameter list; both casts throw if the
        // returned array holds other types.
        object[] tpp  = LS.WS.HelpdeskActions.GetTeamLimitation(2);
        string teamLimitSql = (string)tpp[0];
        System.Collections.Generic.List<IDbDataParameter> param = (System.Collections.Generic.List<IDbDataParameter>)tpp[1];

        param.Add(LS.DB.NewDBParameter("@agentid", agentid));
        param.Add(LS.DB.NewDBParameter("@userid", userId));
        param.Add(LS.DB.NewDBParameter("@p1", ctx.Request["AssetID"]));

        // The team fragment is appended directly after the asset condition, so it must begin with
        // its own connective; the LEFT joins keep tickets whose sender has no matching AD user or
        // ticket team row.
        DsTickets = LS.DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.subject, htblusers.name, htblusers.username AS hdusername, htblusers.userdomain AS hduserdomain, tblADusers.Username, tblADusers.Userdomain, htblticket.date,
                                        htblticketstates.statename, htblticketstates.color, htbltickettypes.typename, htbltickettypes.icon, htbltickettypes.tickettypeid
                                        FROM htblusers INNER JOIN htblticketasset INNER JOIN
                                        htblticket ON htblticketasset.ticketid = htblticket.ticketid INNER JOIN
                                        htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid INNER JOIN
                                        htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid INNER JOIN
                                        tblAssets ON htblticketasset.assetid = tblAssets.AssetID ON htblusers.userid = htblticket.fromuserid LEFT OUTER JOIN
                                        tblADusers ON htblusers.username = tblADusers.Username AND htblusers.userdomain = tblADusers.Userdomain LEFT OUTER JOIN
                                        htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE tblAssets.AssetID = @p1 " + (HideDraftTickets ? teamLimitSql : ""), true, param.ToArray());
    }
}
