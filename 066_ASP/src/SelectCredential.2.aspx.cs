/*
 * Loads, on the first request for the page only, the signed-in user's account data needed to pick
 * a credential: the account's valid credentials plus its IP ranges, scan servers and cloud and
 * device-management scanning targets. OnLoad turns the session's user id into an account id, then
 * fills each protected field from the controllers. The fields are protected so the page class
 * generated from the markup can read them. On a postback none are filled, and they stay null for
 * that request.
 */
using System;
using System.Data;
using LS;
using Ralvorix.FeatureToggles;
using LS.Extensions;
using LS.Models.AWS;


public partial class Configuration_Credentials_SelectCredential : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm Form1;
    
    /// <summary>
    /// Valid credentials for the current account, filled only on the first load.
    /// </summary>
    protected DataTable Result;
    protected DataTable IpRanges;
    protected DataTable ScanServers;

    protected System.Collections.Generic.List<LS.Models.AWS.AwsScanningRegion> AwsScanningRegions;
    /// <summary>
    /// Unlike the account-scoped lists, this one comes from a call that takes no account id.
    /// </summary>
    protected System.Collections.Generic.List<LS.Models.AWS.AwsRegion> AwsRegions;
    protected System.Collections.Generic.List<LS.Models.Office365.Office365ScanningTarget> Office365ScanningTargets;
    protected System.Collections.Generic.List<LS.Models.Office365.Office365V2ScanningTarget> Office365V2ScanningTargets;
    protected System.Collections.Generic.List<LS.Models.Azure.AzureScanningTarget> AzureScanningTargets;
    protected System.Collections.Generic.List<LS.Models.Intune.IntuneScanningTarget> IntuneScanningTargets;
    protected System.Collections.Generic.List<LS.Models.Intune.IntuneV2ScanningTarget> IntuneV2ScanningTargets;
    protected System.Collections.Generic.List<LS.Models.AzureAd.AzureAdScanningTarget> AzureAdScanningTargets;
    protected System.Collections.Generic.List<LS.Models.VMwareWorkspaceOneUEM.VMwareWorkspaceOneUEMScanningTarget> VMwareWorkspaceOneUEMScanningTargets;
    protected System.Collections.Generic.List<LS.Models.ChromeOs.ChromeOsScanningTarget> ChromeOsScanningTargets;

    /// <summary>
    /// Starts at the enum's zero value; OnLoad never assigns it.
    /// </summary>
    protected LS.Enums.CredentialMappingType MappingType = 0;

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      if (!IsPostBack)
      {
        // Requires a Userid entry in the session; if it is missing, calling ToString on null
        // throws before any data is loaded.
        int thisUserId = Authentication.GetUserId(Session["Userid"].ToString());
        int thisAccountId = (int)DataProviders.UserDataProvider.GetAccountidForUserid(thisUserId);

        Result = LS.Controllers.CredentialController.GetValidCredentialsForAccountId(thisAccountId);

        // Apart from the AWS region list, every lookup here is keyed on the same account id, so
        // the lists all describe one account.
        IpRanges = LS.Controllers.ScanningMethodsController.GetIpRangesByAccountId(thisAccountId);
        AwsScanningRegions = LS.Controllers.ScanningMethodsController.GetAwsRegionsByAccountId(thisAccountId);
        AwsRegions = LS.Controllers.ScanningMethodsController.GetAwsRegions();
        Office365ScanningTargets = LS.Controllers.ScanningMethodsController.GetOffice365ScanningTargetsByAccountId(thisAccountId);
        Office365V2ScanningTargets = LS.Controllers.ScanningMethodsController.GetOffice365V2ScanningTargetsByAccountId(thisAccountId);
        AzureScanningTargets = LS.Controllers.ScanningMethodsController.GetAzureScanningTargetsByAccountId(thisAccountId);
        IntuneScanningTargets = LS.Controllers.ScanningMethodsController.GetIntuneScanningTargetsByAccountId(thisAccountId);
        IntuneV2ScanningTargets = LS.Controllers.ScanningMethodsController.GetIntuneV2ScanningTargetsByAccountId(thisAccountId);
        ScanServers = LS.Controllers.ScanningMethodsController.GetScanServerForAccount(thisAccountId);
        AzureAdScanningTargets = LS.Controllers.ScanningMethodsController.GetAzureAdScanningTargetsByAccountId(thisAccountId);
        VMwareWorkspaceOneUEMScanningTargets = LS.Controllers.ScanningMethodsController.GetVMwareWorkspaceOneUEMScanningTargetsByAccountId(thisAccountId);
        ChromeOsScanningTargets = LS.Controllers.ScanningMethodsController.GetChromeOsScanningTargetsByAccountId(thisAccountId);
      }
    }
}
