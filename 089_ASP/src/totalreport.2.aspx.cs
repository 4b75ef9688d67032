/*
 * Total report page that runs the Permission.Everyone role check through CheckRoleRedirect before
 * passing the page event to LS.WS.TotalReport.Load.
 */
using System;
using System.Web.Profile;
using LS;
using LS.Enums;
using LS.WS;
using ASP;

// ReSharper disable once CheckNamespace
public partial class Totalreport : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckRoleRedirect(Permission.Everyone);
        LS.WS.TotalReport.Load(sender, e);
    }
    protected new DefaultProfile Profile => (DefaultProfile)Context.Profile;
    protected new global_asax ApplicationInstance => (global_asax)Context.ApplicationInstance;
}
