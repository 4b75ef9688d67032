/*
 * Loads the Intune devices linked to one asset, identified by the assetId request value, once the
 * current user passes the Assets permission check; the license is read from the cache alongside.
 */
using System;
using System.Collections.Generic;
using LS;
using LS.Controllers;
using LS.Controllers.Intune;
using LS.DAL;
using LS.Enums;
using LS.Models;
using LS.Models.Intune;
 
public partial class Asset_Intune_Device : LS.NoViewStatePage
{
    // ReSharper disable FieldCanBeMadeReadOnly.Global
    public License License;
    // ReSharper restore FieldCanBeMadeReadOnly.Global

    public List<IntuneDevice> Devices = new List<IntuneDevice>();

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (global::System.Web.Profile.DefaultProfile)(this.Context.Profile);
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)(this.Context.ApplicationInstance);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Permission.Assets);
        
        // A missing or non-numeric assetId makes Int32.Parse throw before any device lookup.
        int assetId = Int32.Parse(Request["assetId"]);
        License = (License)CacheController.GetFromCache(CacheItem.License);
        IntuneController intuneController = new IntuneController(new IntuneRepository());
        // Replaces the empty list set at construction with whatever the controller returns for
        // this asset id.
        Devices = intuneController.GetIntuneDevicesForAssetId(assetId);
    }
}
