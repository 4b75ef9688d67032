/*
 * Page code-behind that rebuilds its view model on every request by handing the page's postback
 * flag to CustomOidScanningActions.Load.
 */
using System;
using LS;
using LS.CF;
using LS.Models.ViewModels;

public partial class configuration_CustomOidScanning_CustomOidScanningActions : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public CustomOidScanningActionsViewModel ViewModel;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on both first load and postback; Load receives IsPostBack to tell the two apart.
        ViewModel = new CustomOidScanningActions().Load(IsPostBack);
    }
}
