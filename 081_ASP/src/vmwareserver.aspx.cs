/*
 * Loads, on page load, the ESXi host for the request's asset id through a host controller backed
 * by a VMware repository, then loads that host's product info.
 */
using System;
using Enums = LS.Enums;
using Languages = LS.Languages;
using LS;
using Models = LS.Models;
using Controllers = LS.Controllers;
using ViewModel = LS.ViewModel;

using LS.Models.vCenter;

using LS.DAL;

using LS.Controllers.vCenter;

public partial class Configvmwareserver : NoViewStatePage

{
    public Esxi EsxiMachine;
    public VmwareProductInfo ProductInfo;

    protected void Page_Load(object sender, EventArgs e)
    {
        VCenterHostController controller = new VCenterHostController(new VmwareRepository());
        EsxiMachine = controller.GetHostByAssetId(int.Parse(Request["assetid"]));
        // When no host is found, ProductInfo stays null and no second lookup is made.
        if (EsxiMachine != null)
        {
            ProductInfo = controller.GetProductInfoByHostId(EsxiMachine.VmwareId);
        }
    }
}
