/*
 * Checks website access, then stores the view model that LS.Widgets.AzureAdUserDepartments.Load
 * builds from the page load's sender and arguments.
 */
using LS.Models.ViewModels.AzureAd;

public class WidgetsAzureAdUserDepartments : LS.BaseControl, System.Web.SessionState.IRequiresSessionState
{
	public AzureAdUserDepartmentsViewModel ViewModel;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		LS.General.CheckWebsiteAccess();

		this.ViewModel = LS.Widgets.AzureAdUserDepartments.Load(sender, e);
	}
}
