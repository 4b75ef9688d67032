using LS;
using LS.Controllers;
using LS.DAL;
using LS.Models;

/// <summary>
/// The code-behind of the navigation bar (~/MainMaster/NavBar.aspx, rendered by ASP.mainmaster_navbar_aspx): the
/// menus' data for the current user, read when the bar first asks for it.
/// </summary>
public class MainMaster_NavBar : NoViewStatePage
{
    protected CloudConfigurationController cloudConfigurationController = new CloudConfigurationController(new CloudConfigurationRepository());

    private NavBarViewModel viewModel;

    protected NavBarViewModel ViewModel
    {
        get { return viewModel ?? (viewModel = NavBarViewModel.GetViewModel(cloudConfigurationController)); }
    }
}
