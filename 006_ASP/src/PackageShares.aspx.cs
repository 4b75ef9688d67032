/*
 * Checks package-execution-read permission, then lets LS.CF.PackageShares.Load fill the four
 * public fields through ref parameters.
 */
using LS;
using System;
using System.Web;
using System.Web.UI;
using System.Data;

public partial class deployment_PackageShares : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public DataTable IprangeLocations;
    public DataRow PackageShare;
    public DataRow Settings;
    public bool hasherror;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.PackageExecutionRead);

        // All four fields still hold defaults (null, false) when passed.
        LS.CF.PackageShares.Load(ref IprangeLocations, ref PackageShare, ref Settings, ref hasherror);
    }
}
