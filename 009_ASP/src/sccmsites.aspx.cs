/*
 * Fetches the SCCM server record for the asset named by assetid, after the ViewInventorySccm
 * permission check.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.Controllers.Sccm;
using LS.DAL;
using LS.Models.Sccm;

public partial class Asset_SCCM_SummarySections_SccmSites : LS.NoViewStatePage
{
    public int assetId;

    public SccmServer sccmServerInfo = new SccmServer();

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.ViewInventorySccm);

        // With "?assetid=7", the server for asset 7 is loaded; otherwise sccmServerInfo keeps its
        // empty default instance.
        if (int.TryParse(Request["assetid"], out assetId))
        {
            var controller = new SccmController(new SccmRepository());
            this.sccmServerInfo = controller.GetSccmServerByAssetId(this.assetId);
        }
    }
}
