/*
 * After a permission check, reads an asset ID from the request, looks up the matching virtual
 * machine, and then that machine's extensions.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using LS.Models;
using LS.Controllers.Azure;
using LS.DAL;
using LS.Models.Azure;

public partial class Asset_Azure_Extensions : LS.NoViewStatePage
{
    /// <summary>
    /// Set again on every page load; null until Page_Load runs.
    /// </summary>
    public List<VirtualMachineExtension> Extensions;
    public AzureVirtualMachine VirtualMachine;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Asset_View);

        var controller = new AzureController(new AzureRepository());

        // int.Parse throws if assetID is absent or not an integer.
        var assetId = int.Parse(Request["assetID"]);
        VirtualMachine = controller.GetVmByAssetId(assetId);
        // Needs the VM from the previous step; a null VM would throw here.
        Extensions = controller.GetExtensionsByVmId(VirtualMachine.Id);
    }
}
