using System;
using LS;
using LS.Models.AzureAd.Widgets;

/// <summary>
/// Code-behind of the Azure AD devices widget (~/Widgets/AzureAdDevices.aspx, the precompiled ASP.widgets_azureaddevices_aspx):
/// each tenant's devices counted per group, which the page writes from <see cref="ViewModel"/>.
/// </summary>
public class WidgetsAzureAdDevices : BaseControl
{
    public AzureAdDevicesViewModel ViewModel;

    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
        ViewModel = LS.Widgets.AzureAdDevices.Load(sender, e);
    }
}
