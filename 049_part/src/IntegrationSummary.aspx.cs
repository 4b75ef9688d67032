/*
 * Page code that fills a public view model with integration data on load.
 */
using System;

using LS.Models.ViewModels;

public partial class Integrations : LS.NoViewStatePage {

    public IntegrationsViewModel ViewModel = new LS.Models.ViewModels.IntegrationsViewModel();

    protected void Page_Load(object sender, EventArgs e) {
        // Replaces the default instance set at the field.
        ViewModel = LS.WS.Integrations.Load();
    }
}
