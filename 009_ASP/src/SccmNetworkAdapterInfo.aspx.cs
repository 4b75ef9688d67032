/*
 * Loads the SCCM asset record for the network adapter section, using the same permission check,
 * assetid parse and controller lookup as the other asset pages.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.Controllers.Sccm;
using LS.DAL;
using LS.Models.Sccm;

public partial class Asset_SCCM_SummarySections_sccmnetworkadapterinfo : LS.NoViewStatePage
{
    public int assetId;

    public SccmAsset sccmAssetInfo = new SccmAsset();

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewInventorySccm);

        // Non-numeric input such as "x1" skips the lookup, so sccmAssetInfo keeps its empty
        // default.
        if (int.TryParse(Request["assetid"], out assetId))
        {
            var controller = new SccmController(new SccmRepository());
            this.sccmAssetInfo = controller.GetSccmInfoByAssetId(this.assetId);
        }
    }
}
