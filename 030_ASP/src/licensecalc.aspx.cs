/*
 * Base class of the software license compliance page. Page_Load runs the SoftwareDetailsView
 * check, then fills dscomputers from web50softwarelicenses, and the rendering class reads that
 * table while writing the page. Profile and ApplicationInstance return the context objects cast to
 * this application's types.
 */
using System;
using System.Data;
using System.Web.Profile;
using System.Web.SessionState;
using Log;
using LS;
using LS.Enums;

public class licensecalc : NoViewStatePage, IReadOnlySessionState, IRequiresSessionState
{
    public DataTable dscomputers;

    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.SoftwareDetailsView);
        dscomputers = DB.ExecuteObject("web50softwarelicenses", true);
        Page.Header.Title = "Software license compliance | Software";
    }
}
