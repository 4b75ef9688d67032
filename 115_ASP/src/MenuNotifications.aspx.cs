using LS;
using LS.Models;

/// <summary>
/// The code-behind of the top bar's alert menus (~/MainMaster/MenuNotifications.aspx, rendered by
/// ASP.mainmaster_menunotifications_aspx): what they show for the current user, read when they first ask for it.
/// </summary>
public class MainMaster_MenuNotifications : NoViewStatePage
{
    private MenuNotificationsViewModel viewModel;

    protected MenuNotificationsViewModel ViewModel
    {
        get { return viewModel ?? (viewModel = MenuNotificationsViewModel.GetViewModel()); }
    }
}
