/*
 * Configuration landing page: each load records client info, checks the Configuration permission,
 * then passes every public field by reference to one loading call for the markup to read.
 */
using System;
using System.Data;
using LS;
using LS.Controllers;
using Enums = LS.Enums;
using CF = LS.CF;

public partial class Configuration_Default : LS.NoViewStatePage
{
    public Enums.LicenseType LicenseEdition;
    public LicenseStatus LicenseStatus;
    public string Validuntil;
    public DataTable Dsservices;
    public string Serviceversion;
    public bool Updates;
    public string Webversion;
    public DataTable agentlicenses;
    public DataTable standardlicense;
    public DataTable apikeys;
    public bool standardused;
    public int activeagents;
    public bool agenttrial;
    public string agenttrialvalidto;
    public int trialleft;
    public Enums.SiteMode siteMode;

    protected void Page_Load(object sender, EventArgs e)
    {
        LER.GetClientInfo();

        LS.User.Current().CheckRoleRedirect(Enums.Permission.Configuration);

        // This call comes after the permission check, so the page data is loaded only once that
        // check has run.
        CF.Default.Load(ref Dsservices, ref LicenseEdition, ref LicenseStatus, ref Serviceversion, ref Validuntil, ref Webversion, ref Updates, ref agentlicenses, ref standardlicense, ref standardused, ref apikeys, ref activeagents, ref agenttrial, ref agenttrialvalidto, ref trialleft, ref siteMode);
    }

    /// <summary>
    /// As a field initializer this runs when the page is constructed, before Page_Load and its
    /// permission check.
    /// </summary>
    public License license = (License)CacheController.GetFromCache(Enums.CacheItem.License);
}
