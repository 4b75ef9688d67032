using LS;
using LS.Models;

/// <summary>
/// The code-behind of the installation status menu (~/MainMaster/WarningsFeaturesInfo.aspx, rendered by
/// ASP.mainmaster_warningsfeaturesinfo_aspx): what it shows for the current user, read when it first asks for it.
/// </summary>
public class MainMaster_WarningsFeaturesInfo : NoViewStatePage
{
    private WarningsFeaturesInfoViewModel viewModel;

    protected WarningsFeaturesInfoViewModel ViewModel
    {
        get { return viewModel ?? (viewModel = WarningsFeaturesInfoViewModel.GetViewModel()); }
    }
}
