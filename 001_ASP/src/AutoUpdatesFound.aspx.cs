/*
 * On each load, hands the public update list and configuration by reference to a loader, which can
 * fill or replace them.
 */
using System;
using System.Collections.Generic;
using LS.Utility.Extensions;
using LS.CustomControls;
using LS.Models.AutoUpdate;

public partial class configuration_AutoUpdate_AutoUpdatesFound : LS.NoViewStatePage
{
    public AutoUpdateConfig AutoUpdateConfig;
    public List<AutoUpdateVersion> Updates = new List<AutoUpdateVersion>();
    protected void Page_Load(object sender, EventArgs e)
    {
        LS.WS.AutoUpdate.AutoUpdatesFoundPage.Load(ref Updates, ref AutoUpdateConfig);
    }
}
