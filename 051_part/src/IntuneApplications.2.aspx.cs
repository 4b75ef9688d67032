/*
 * Loads the Intune applications of one asset's device after a check for the Assets permission.
 * Page_Load sets the license from the cache, then the application list from an IntuneController
 * over a new IntuneRepository, then a flag derived from that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LS;
using LS.Controllers;
using LS.Controllers.Intune;
using LS.DAL;
using LS.Enums;
using LS.Models;
using LS.Models.Intune;

public partial class Asset_Intune_Applications : LS.NoViewStatePage
{
    // ReSharper disable FieldCanBeMadeReadOnly.Global
    public License License;
    public List<IntuneApplication> Applications;
    // ReSharper restore FieldCanBeMadeReadOnly.Global

    public bool AnySizeFilledIn;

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

        int assetId = Int32.Parse(Request["assetId"]);
        License = (License)CacheController.GetFromCache(CacheItem.License);
        IntuneController intuneController = new IntuneController(new IntuneRepository());
        Applications = intuneController.GetApplicationsForDeviceByAssetId(assetId);
        // True when at least one application has a size that is set and nonzero: sizes {null, 0}
        // give false, {null, 2048} give true, and an empty list gives false.
        AnySizeFilledIn = Applications.Any(x => x.SizeInByte.HasValue && x.SizeInByte != 0);
    }
}
