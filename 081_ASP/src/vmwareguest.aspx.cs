/*
 * Loads, on page load, the vCenter virtual machine for the request's asset id into a public field,
 * through a guest controller backed by a VMware repository.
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

public partial class Configvmwareguest : NoViewStatePage

{
    public VirtualMachine VirtualMachine;

    protected void Page_Load(object sender, EventArgs e)
    {
        VCenterGuestController controller = new VCenterGuestController(new VmwareRepository());
        // int.Parse throws if assetid is missing or is not a number.
        VirtualMachine = controller.GetGuestByAssetId(int.Parse(Request["assetid"]));
    }
}
