using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS.Models;
using LS.Models.AWS;
using LS.Models.Cloud.AzureService;

// The members of ScanningServerActions.aspx's code-behind that its precompiled class (ASP.scanning_scanningmethods_
// scanningserveractions_aspx) names and no file holds: its forms' controls, what the forms show, and the Page_Load
// that hands the page's fields to LS.CF.ScanningServerActions (the actions that the scanning targets page posts).
public partial class Scanning_ScanningMethods_ScanningServerActions
{
    protected HtmlForm frmUploadScanningText, Form4, importForm, addscanningexclusionfrm, acteditscantargetFrm, editExclusionfrm, delExcludefrm;
    protected FileUpload FileText, FileUpload;
    protected Button btnOK;
    protected TextBox exclude, excludewindows, DomDNS, Adsi, DomNetbios, WorkgroupTxt, Target, SccmServer, txtIpStart, txtIpend,
        microsoftcloudservicecredentialname, microsoftcloudserviceapplicationid, microsoftcloudservicedirectoryid;
    protected RadioButton editExistingAwsCredential, editNewAwsCredential;

    /// <summary>The target that the edit form shows (actEditScanTarget), one column for each of its fields.</summary>
    protected DataRow CurrentInformation;
    /// <summary>Whether the edit form shows the target's days and times, and its recurrence.</summary>
    protected bool IsShowScheduleAll, IsShowScheduleRecurring;
    protected LS.License LsLicense;
    /// <summary>The time the add form proposes for a scheduled scan, and the database's date that its script starts from.</summary>
    protected DateTime DefaultScanDateTime;
    protected string DatabaseDateTime;
    protected DataTable assetGroups, AssetTypes, Reports, AssetExclusionReason, OUFilters, SiteFilters;
    protected List<Credential> AwsCredentials, MicrosoftCloudServiceCredentials;
    protected List<AwsRegion> AwsRegions;
    protected ResourceGroupFilter ResourceGroupFilter;
    protected ScanServer CurrentScanServer;
    /// <summary>The preferred domain controller that the edit form shows (EditPreferredDomainController).</summary>
    protected DataRow CurrentDomainController;

    /// <summary>The action asked for.</summary>
    protected string Action
    {
        get { return Request["action"]; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.CF.ScanningServerActions.Load(sender, e, ref CurrentInformation, ref IsShowScheduleAll, ref IsShowScheduleRecurring, ref LsLicense, ref DefaultScanDateTime,
            ref DatabaseDateTime, ref assetGroups, ref AssetTypes, ref Reports, ref AssetExclusionReason, ref OUFilters, ref SiteFilters, ref AwsCredentials,
            ref MicrosoftCloudServiceCredentials, ref AwsRegions, ref ResourceGroupFilter, ref CurrentScanServer, ref CurrentDomainController);
    }
}
