using LS;
using LS.Models;
using System.Web.SessionState;

/// <summary>
/// The code-behind of the top bar's alert menus (~/MainMaster/MenuNotifications.aspx, rendered by
/// ASP.mainmaster_menunotifications_aspx): what they show for the current user, read when they first ask for it.
/// The main master's script also reloads the page on its own, so it asks for the user's session.
/// </summary>
public class MainMaster_MenuNotifications : NoViewStatePage, IRequiresSessionState
{
    private MenuNotificationsViewModel viewModel;

    protected MenuNotificationsViewModel ViewModel
    {
        get { return viewModel ?? (viewModel = MenuNotificationsViewModel.GetViewModel()); }
    }
}
