/*
 * Gathers the data the credential-selection page shows, after checking the deployment permission.
 * Credentialsactions.SelectLoad fills Result. SetScanningTargets then fills one list per cloud or
 * device scanning integration from its controller. Finally the page queries IP scan ranges, reads
 * the scan server list through the cache, and parses the mtype request value into MappingType. The
 * Azure AD controller has to be built before SetScanningTargets runs, because that method calls
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS.CF;
using LS.Controllers;
using LS.Controllers.Aws;
using LS.Controllers.Azure;
using LS.Controllers.ChromeOs;
using LS.Controllers.Intune;
using LS.Controllers.Office365;
using LS.Controllers.Sccm;
using LS.Controllers.VMwareWorkspaceOneUem;
using LS.DAL;
using LS.Enums;
using LS.Models;
using LS.Models.AWS;
using LS.Models.Azure;
using LS.Models.Intune;
using LS.Models.Office365;
using Ralvorix.FeatureToggles;
using LS.Controllers.Scanning;
using LS.Controllers.Scanning.AzureAd;
using LS.Models.AzureAd;
using LS.Models.ChromeOs;
using LS.Models.Sccm;
using LS.Models.VMwareWorkspaceOneUem;


public partial class Configuration_Credentials_SelectCredential : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public DataTable Result;
    public DataTable IpRanges;
    public DataTable ScanServers;

    public List<AwsRegion> AwsRegions;
    public List<AwsScanningRegion> AwsScanningRegions;

    public List<Office365ScanningTarget> Office365ScanningTargets;
    
    public List<AzureScanningTarget> AzureScanningTargets;
    /// <summary>
    /// Set to an empty list at declaration so it is never null when the Azure AD feature toggle is
    /// off and SetScanningTargets skips assigning it.
    /// </summary>
    public List<AzureAdScanningTarget> AzureAdScanningTargets = new List<AzureAdScanningTarget>();

    public List<IntuneScanningTarget> IntuneScanningTargets;

    public List<VMwareWorkspaceOneUemScanningTarget> VMwareWorkspaceOneUEMScanningTargets;
    
    public List<ChromeOsScanningTarget> ChromeOsScanningTargets;

    public List<SccmScanningTarget> SccmScanningTargets;

    public List<Office365V2ScanningTarget> Office365V2ScanningTargets;
    public List<IntuneV2ScanningTarget> IntuneV2ScanningTargets;

    /// <summary>
    /// Stays at the enum's default value when mtype is missing or does not parse, because the
    /// result of TryParse is ignored.
    /// </summary>
    public CredentialMappingType MappingType;

    private AzureAdScanningTargetController _azureAdScanningTargetController;

    protected void Page_Load(object sender, EventArgs e)
    {
        var scanningTargetRepository = new ScanningTargetRepository();
        // Built here, ahead of SetScanningTargets, which calls this controller when the Azure AD
        // toggle is on.
        _azureAdScanningTargetController = new AzureAdScanningTargetController(scanningTargetRepository);
        LS.User.Current().CheckRoleRedirect(Permission.Page_Deployment_DeployProgram);
        Result = Credentialsactions.SelectLoad(sender, e);
        SetScanningTargets();
        IpRanges = LS.DB.ExecuteDataset("SELECT Servername, Ipstart, Ipend, IprangeID FROM tsysIPScanRanges WHERE LEN(Ipstart) > 3 AND LEN(Ipend) > 3 ORDER BY CAST(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1) AS INT), CAST(SUBSTRING(tsysIPScanRanges.Ipstart, \n                                                 CHARINDEX('.', tsysIPScanRanges.Ipstart) + 1, CHARINDEX('.', SUBSTRING(tsysIPScanRanges.Ipstart, CHARINDEX('.', tsysIPScanRanges.Ipstart) + 1, \n                                                 LEN(tsysIPScanRanges.Ipstart))) - 1) AS INT)");
        // Read through the cache under the key "web60scanServers", so a load can reuse an earlier
        // result instead of querying tsysASServers again.
        ScanServers = LS.DB.GetDataFromCache(false, 30, "web60scanServers", "SELECT * FROM tsysASServers ORDER BY Servername");
        Enum.TryParse(Request["mtype"], out MappingType);
    }

    /// <summary>
    /// Fills each public target list by calling its controller with an empty-string argument. The
    /// AWS region list also passes -1.
    /// </summary>
    private void SetScanningTargets()
    {
        AwsRegions = AwsConfigController.GetAllRegions("", -1);
        AwsScanningRegions = AwsConfigController.GetAllScanningRegions("");
        Office365ScanningTargets = Office365ScanningTargetController.GetAllScanningTargets("");
        AzureScanningTargets = new AzureConfigController().GetAllScanningTargets("");
        IntuneScanningTargets = new IntuneConfigController().GetAllScanningTargets("");
        VMwareWorkspaceOneUEMScanningTargets = new VMwareWorkspaceOneUemConfigController().GetAllScanningTargets("");
        ChromeOsScanningTargets = new ChromeOsConfigController().GetAllScanningTargets("");
        SccmScanningTargets = new SccmConfigController().GetAllScanningTargets("");
        Office365V2ScanningTargets = Office365V2ScanningTargetController.GetAllScanningTargets("");
        IntuneV2ScanningTargets = IntuneV2ScanningTargetController.GetAllScanningTargets("");

        // Azure AD targets are fetched only when this toggle is enabled; otherwise the list keeps
        // its empty initial value.
        if (FeatureTogglesProvider.IsMsGraphAzureAdScanningEnabled)
        {
            AzureAdScanningTargets = _azureAdScanningTargetController.GetAllScanningTargets("");
        }
    }

}
