/*
 * Page that first runs the SoftwareEdit permission check, then lets
 * CF.LicenseTracking.LoadSoftwareLicences fill TblLicenses by reference. Session access is
 * declared read-only, and Profile and ApplicationInstance return the context objects cast to this
 * application's types.
 */
using System;
using System.Web.Profile;
using System.Web.SessionState;
using Log;
using LS;
using CF = LS.CF;

public class Software_licenses_SoftwareLicenses : NoViewStatePage, IReadOnlySessionState, IRequiresSessionState
{
    public System.Data.DataTable TblLicenses;
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.SoftwareEdit);
        CF.LicenseTracking.LoadSoftwareLicences(ref TblLicenses);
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
