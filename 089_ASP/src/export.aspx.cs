/*
 * Export page that requires the current user to pass the Permission.Everyone role check before
 * ExportActions.Load runs.
 */
using System;
using System.Web.Profile;
using LS;
using LS.CF;
using LS.Enums;

// ReSharper disable once CheckNamespace
public partial class export : NoViewStatePage
{
    protected new DefaultProfile Profile => (DefaultProfile)Context.Profile;
    protected new ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Everyone);
        ExportActions.Load();
    }
}
