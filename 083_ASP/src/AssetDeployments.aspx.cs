using System;
using System.Data;
using LS;

/// <summary>
/// Code-behind of an asset's deployments (~/AssetDeployments.aspx, precompiled as ASP.assetdeployments_aspx):
/// the deployment log of the asset (tsysPackageLogs, as the scanning service writes it), the newest first.
/// </summary>
public class AssetDeployments_CodeBehind : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public DataTable Deployments = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        Deployments = DB.ExecuteDataset(@"SELECT tsysPackageLogs.Success, tsysPackageLogs.Added, tsysPackageLogs.PackageID, tsysPackages.PackageName,
            tsysPackageLogs.Executor, tsysPackageLogs.Errormessage, tsysPackageLogs.LastStepID AS LastStep, tsysPackageLogs.Errorcode,
            tsysPackageLogs.Servername AS ServerName, tsysPackageLogs.Version
            FROM tsysPackageLogs LEFT OUTER JOIN tsysPackages ON tsysPackages.PackageID = tsysPackageLogs.PackageID
            WHERE tsysPackageLogs.AssetID = @AssetID AND tsysPackageLogs.IsVisible = 1 ORDER BY tsysPackageLogs.Added DESC",
            DB.NewDBParameter("@AssetID", Request["AssetID"]));
    }
}
