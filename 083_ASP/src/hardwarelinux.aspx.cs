using System;
using LS;
using LS.Models.Assets.Hardware;

/// <summary>
/// Code-behind of the Linux, Unix and XenServer hardware page (~/hardwarelinux.aspx, precompiled as
/// ASP.hardwarelinux_aspx): the section and subsection of the address, as hardware.aspx reads them.
/// </summary>
public partial class hardwarelinux : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public HardwarePageSettings PageSettings { get; set; }
    public string MainDet { get; set; }
    public string SubDet { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        MainDet = Request["maindet"] ?? "";
        SubDet = Request["subdet"] ?? "";
    }
}
