/*
 * API endpoint that hands the request to LS.WS.Api.Load. IRequiresSessionState gives it read-write
 * session state, which is abandoned afterwards.
 */
using System;
using System.Web.Profile;
using System.Web.SessionState;
using LS;

// ReSharper disable once CheckNamespace
public partial class api : NoViewStatePage, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.WS.Api.Load(sender, e);
        Session.Abandon();
    }
    protected new DefaultProfile Profile => (DefaultProfile)Context.Profile;
    protected new ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;
}
