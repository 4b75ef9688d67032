/*
 * Page code-behind that, on each load, checks the current user against two permissions and then
 * fills two public fields from Databaseoptions.Load. The protected control fields are declared
 * here but not read by this code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LS;
using LS.CF;
using LS.Enums;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class Configuration_ScanningMethods_Options : NoViewStatePage 
{
    protected Literal litData;
    protected CheckBox MAKEACTIVE;
    protected CheckBox NACOMP;
    protected TextBox NACOMPDAYS;
    protected CheckBox DELCOMP;
    protected TextBox DELCOMPDAYS;
    protected CheckBox RMADCOMP;
    protected CheckBox NAADCOMP;
    protected CheckBox RMDICOMP;
    protected CheckBox NADICOMP;
    protected CheckBox REFRADCOMP;
    protected CheckBox DELSCCMCOMP;
    protected TextBox DELSCCMCOMPDAYS;
    protected CheckBox RemoveDisabledAzureAdDevices;
    protected CheckBox SetDisabledAzureAdDevicesToNonActive;
    protected CheckBox SetNotFoundAzureAdDevicesToNonActive;
    protected CheckBox RefreshAzureAdDeviceDetails;
    protected CheckBox RefreshAzureAdUserDetails;
    protected CheckBox RemoveNotFoundAzureAdUsers;
    protected CheckBox RemoveDisabledAzureAdUsers;
    protected CheckBox RMADUSER;
    protected CheckBox RMDIUSER;
    protected CheckBox REFRADUSERS;
    protected CheckBox DELHIST;
    protected TextBox DELHISTDAYS;
    protected TextBox DELEVENTDAYS;
    protected TextBox DELSYSLOGDAYS;
    protected TextBox DELLOGONINFO;
    protected TextBox Listenport;
    protected TextBox ConcurrentThreads;
    protected TextBox IPscanThreads;
    protected HtmlForm frmServerOptions;
    protected GridView grdresult;

    /// <summary>
    /// Null until Page_Load passes it by ref to Databaseoptions.Load.
    /// </summary>
    public DataTable DsTableSpace;
    /// <summary>
    /// String keys map to long values. Like DsTableSpace, it is assigned only through the ref
    /// argument in Page_Load.
    /// </summary>
    public Dictionary<string, long> Size;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The two permission checks come before any data access, so Databaseoptions.Load runs only
        // after both CheckRoleRedirect calls return.
        LS.User.Current().CheckRoleRedirect(Permission.OPTIONSMODIFY);
        LS.User.Current().CheckRoleRedirect(Permission.AUTODELETE);

        // Both arguments are passed by ref, so Load can assign new instances to the fields rather
        // than only filling existing ones.
        Databaseoptions.Load(ref DsTableSpace, ref Size);
    }
}
