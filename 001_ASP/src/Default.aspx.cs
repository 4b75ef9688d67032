/*
 * On each load, builds the auto-update page's view model with one loader call and exposes it as a
 * public field.
 */
using System;
using LS.Enums;
using LS.Utility;
using LS.Utility.Extensions;
using LS.Models.AutoUpdate;
using LS.Models.Configuration;
using LS.Models.ViewModels.AutoUpdate;
using LS.WS.AutoUpdate;

public partial class configuration_AutoUpdate_Default : LS.NoViewStatePage
{
    public AutoUpdateViewModel ViewModel;

    protected void Page_Load(object sender, EventArgs e)
    {
        ViewModel = AutoUpdate.Load();
    }
}
