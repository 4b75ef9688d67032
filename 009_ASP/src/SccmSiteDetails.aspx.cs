/*
 * Loads one SCCM site and the assets assigned to it, keyed by the numeric sccmsiteid request
 * value, after the ViewInventorySccm permission check.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.Controllers.Sccm;
using LS.DAL;
using LS.Models.Sccm;
using System.Data;

public partial class Asset_SCCM_SummarySections_SccmSiteDetails : LS.NoViewStatePage
{
    public int sccmSiteId;

    public SccmSite sccmSiteInfo = new SccmSite();

    /// <summary>
    /// This field has no initializer, unlike sccmSiteInfo, so it stays null when sccmsiteid is
    /// missing or not a number.
    /// </summary>
    public DataTable sccmSiteAssets;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewInventorySccm);

        var controller = new SccmController(new SccmRepository());
        if (int.TryParse(Request["sccmsiteid"], out sccmSiteId))
        {
            this.sccmSiteAssets = controller.GetAssetsForSccmSiteId(this.sccmSiteId);
            this.sccmSiteInfo = controller.GetSccmSiteInfoBySccmSiteId(this.sccmSiteId);
        }
    }
}
