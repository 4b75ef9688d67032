/*
 * Builds the auto-update history page's view model on each load, hiding statuses per
 * configuration, and exposes static status lists as public fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using LS.Enums;
using LS.Models.AutoUpdate;
using LS.Models.ViewModels.AutoUpdate;
using LS.Utility;
using LS.WS.AutoUpdate;

public partial class configuration_AutoUpdate_AutoUpdateHistory : LS.NoViewStatePage
{
    public AutoUpdateHistoryViewModel ViewModel;

    /// <summary>
    /// Any value other than "1", even a missing setting, hides None and Downloaded; "1" hides
    /// nothing.
    /// </summary>
    private static readonly List<string> HiddenStatuses = ConfigurationManager.AppSettings[AppSettings.ShowAllAutoUpdateHistory] != "1" ? new List<string> { "None", "Downloaded" } : new List<string>();
    /// <summary>
    /// Must stay below HiddenStatuses, since static initializers run in textual order.
    /// </summary>
    public static readonly List<AutoUpdateStatusObject> Statuses = AutoUpdateStatusMethods.GetAllStatuses().Where(status => !HiddenStatuses.Contains(status)).Select(x => new AutoUpdateStatusObject { Id = x, Name = x.GetDescription(), Color = x.GetColor() }).OrderBy(x => x.Name).ToList();

    public static readonly List<string> FailedStatuses = new List<string> { "Aborted", "Reverted", "ManualUpdateRequired" };

    protected void Page_Load(object sender, EventArgs e)
    {
        ViewModel = AutoUpdateHistoryPage.Load(HiddenStatuses);
    }
}
