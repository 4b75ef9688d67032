/*
 * Code-behind for a scanning-settings page: Page_Load checks the current user for the EditConfig
 * permission, then one shared loader fills the public fields the markup reads. GetType turns a
 * numeric scan-type code into a display label.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using LS;
using CF = LS.CF;
using Enums = LS.Enums;

public partial class Scanning_ScanningMethods_ScanServer : NoViewStatePage
{
    public DataTable OUfilter;
    public string Scanserver;
    public DataTable ServerDetails;
    public DataTable Servers;
    public DataTable Sitefilter;
    public DataTable ReportScan;
    /// <summary>
    /// Read from the cache once per page instance; a cached item of another type makes this cast
    /// throw.
    /// </summary>
    public LS.License license = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);

    public int licensedAssets;
    public DataTable DomainControllers;
    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Enums.Permission.EditConfig);
        // Every field goes by ref so the loader assigns them all in place; until this runs they
        // are null or zero.
        CF.ScanningMethods.Load(ref Scanserver, ref ServerDetails, ref OUfilter, ref Sitefilter, ref Servers, ref ReportScan, ref licensedAssets, ref DomainControllers);
    }

    /// <summary>
    /// A null argument throws on ToString; codes 2 and 5 both give "SNMP", and any other code gives
    /// "error".
    /// </summary>
    public string GetType(object type)
    {
        switch (type.ToString())
        {
            case "1":
                return "Windows";
            case "2":
                return "SNMP";
            case "3":
                return "SSH";
            case "4":
                return "VMware";
            case "5":
                return "SNMP";
            case "6":
                return "SSHCertificate";
        }
        return "error";
    }
}
