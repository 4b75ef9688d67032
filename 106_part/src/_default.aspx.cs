/*
 * Code-behind for a server options settings page. The protected fields are controls declared in
 * the page markup, and ASP.NET binds them to these fields by matching control IDs. On each load,
 * Page_Load passes a permission to CheckRoleRedirect and then fills the public server-status
 * fields, which the markup can read while it renders.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using ASP;
using LS;
using CF = LS.CF;
using Enums = LS.Enums;
using LS.Models;
public partial class Configuration_Serveroptions_Default : NoViewStatePage
{
    #region

    #region Declaratives

    /// <summary>
    /// Each field name must stay identical to its control ID in the markup. If the two differ, the
    /// field is never assigned and stays null.
    /// </summary>
    protected CheckBox MAKEACTIVE;
    protected CheckBox NACOMP;
    protected TextBox NACOMPDAYS;
    protected CheckBox DELCOMP;
    protected TextBox DELCOMPDAYS;
    protected CheckBox NonActiveAssetRadarComp;
    protected TextBox NonActiveAssetRadarCompDays;
    protected CheckBox DelAssetRadarComp;
    protected TextBox DelAssetRadarDays;
    protected CheckBox NonActiveAssetRadarCompUnknownOnly;
    protected TextBox NonActiveAssetRadarCompUnknownOnlyDays;
    protected CheckBox DelAssetRadarCompUnknownOnly;
    protected TextBox DelAssetRadarCompUnknownOnlyDays;
    protected CheckBox RMADCOMP;
    protected CheckBox NAADCOMP;
    protected CheckBox RMDICOMP;
    protected CheckBox NADICOMP;
    protected CheckBox DELSCCMCOMP;
    protected TextBox DELSCCMCOMPDAYS;
    protected CheckBox RMADUSER;
    protected CheckBox RMDIUSER;
    protected CheckBox RemoveNotFoundAdGroups;
    protected CheckBox RemoveNotFoundAzureAdUsers;
    protected CheckBox RemoveDisabledAzureAdUsers;
    protected CheckBox RemoveNotFoundAzureAdGroups;
    protected CheckBox DELHIST;
    protected TextBox DELHISTDAYS;
    protected TextBox DELEVENTDAYS;
    protected TextBox DELSYSLOGDAYS;
    protected TextBox DELLOGONINFO;
    protected TextBox DELUptimeDays;
    protected TextBox DELDEPLOYMENTLOGDAYS;
    protected TextBox delconfigurationlogdays;
    protected TextBox delloginlogdays;
    protected TextBox delPerformanceCounterDays;
    protected TextBox delWindowsClusterLogsDays;
    protected TextBox delHyperVLogsDays;
    protected TextBox DelAssetRadarLogDays;
    protected TextBox DelLapsDays;
    protected TextBox UniTableCleanupDays;
    protected CheckBox CleanSoftwareUnis;
    protected CheckBox CleanAssetServiceUnis;
    protected CheckBox CleanBootConfigurationUnis;
    protected CheckBox CleanExtendedDisplayUnis;
    protected CheckBox CleanFeatureUnis;
    protected CheckBox CleanGroupUnis;
    protected CheckBox CleanQuickFixEngineeringUnis;
    protected CheckBox CleanShareUnis;
    protected CheckBox CleanAutorunUnis;
    protected CheckBox CleanDriverUnis;
    protected CheckBox KEEPSCANLOGS;
    protected CheckBox DELETESCANLOGS;

    /// <summary>
    /// KEEPSCANLOGSDAYS is the day count that goes with the KEEPSCANLOGS and DELETESCANLOGS
    /// checkboxes above.
    /// </summary>
    protected TextBox KEEPSCANLOGSDAYS;


    /// <summary>
    /// These are the proxy settings. The proxyhash field is a Literal, so it renders text directly
    /// into the page rather than acting as an input.
    /// </summary>
    protected CheckBox enableProxy;
    protected TextBox proxyName;
    protected TextBox proxyPort;
    protected TextBox ProxyTimeout;
    protected CheckBox enableProxyAuth;
    protected TextBox proxyLogin;
    protected TextBox proxyPassword;
    protected global::System.Web.UI.WebControls.Literal proxyhash;
    protected TextBox proxyDomain;
    protected CheckBox chkscanevwarning;
    protected CheckBox chkscanevinformation;
    protected CheckBox chkscanevsuccess;
    protected CheckBox chkscanevfailure;

    /// <summary>
    /// These are the scanning service settings: listen port, thread counts and detection options.
    /// </summary>
    protected TextBox Listenport;
    protected TextBox ConcurrentThreads;
    protected TextBox IPscanThreads;
    protected TextBox MaxDeploymentThreads;
    protected CheckBox UseFileEncryption;
    protected TextBox NumberOfDevicesToSetInterfaceAsUplink;
    protected CheckBox renamedComputerDetection;
    protected CheckBox renamedComputerDetectionWithoutMac;
    protected CheckBox fallbackScanning;
   

    # endregion

    /// <summary>
    /// These fields are public so the markup can read them. They are assigned only through the ref
    /// arguments in Page_Load, so before that call Servers is null and both flags are false.
    /// </summary>
    public string ServerName;
    public bool ServerDown = false;
    public List<ScanServer> Servers;
    public bool HasCloudConfiguration = false;

    # region Default Code

    /// <summary>
    /// The new modifier hides the inherited Profile and casts Context.Profile to DefaultProfile.
    /// The cast throws if the runtime profile is any other type.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get { return (DefaultProfile)Context.Profile; }
    }

    /// <summary>
    /// This hides the inherited ApplicationInstance and casts it to global_asax. The cast throws if
    /// the application object is a different type.
    /// </summary>
    protected new global_asax ApplicationInstance
    {
        get { return (global_asax)Context.ApplicationInstance; }
    }

    # endregion

    # endregion

    #region Page_Load

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before the server-status load, so it comes first in this
        // handler.
        LS.User.Current().CheckRoleRedirect(Enums.Permission.Options_UserSettings_AppOptions);

        // Server status
        CF.DatabaseServer.Load(ref ServerName, ref Servers, ref ServerDown, ref HasCloudConfiguration);

    }

    #endregion
}
