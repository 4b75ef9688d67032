/*
 * Same shape as licensecalc, but for operating systems. After the SoftwareDetailsView check,
 * Page_Load fills dscomputers from web50OSlicenses and sets the header title. Profile and
 * ApplicationInstance return typed casts of the context objects.
 */
using System;
using System.Data;
using System.Web.Profile;
using System.Web.SessionState;
using Log;
using LS;
using LS.Enums;

public class licensecalcos : NoViewStatePage, IReadOnlySessionState, IRequiresSessionState
{
    public DataTable dscomputers;
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.SoftwareDetailsView);
        dscomputers = DB.ExecuteObject("web50OSlicenses",true);
        Page.Header.Title = "Operating system license compliance | Software";
    }

    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
}
