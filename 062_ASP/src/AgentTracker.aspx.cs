/// <summary>
/// Code-behind for the agent tracker widget: on load it checks agent access, passes the form's
/// controls to LS.Widgets.AgentTracker.Load through a view model, then sets the labels of the save
/// button and three check boxes.
/// </summary>
public class Widgets_AgentTracker : LS.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
	/// <summary>
	/// Rebuilt on every load; it holds references to the controls themselves, not copies of their
	/// values.
	/// </summary>
	public LS.Models.ViewModels.Widgets.AgentTrackerViewModel ViewModel;

	/// <summary>
	/// ASP.NET binds these fields to the markup controls with matching IDs, so renaming a field
	/// without renaming its markup ID leaves it null.
	/// </summary>
	protected System.Web.UI.WebControls.DropDownList Selectteams;
	protected System.Web.UI.WebControls.DropDownList selectagent;
	protected System.Web.UI.WebControls.DropDownList selectagent2;
	protected System.Web.UI.WebControls.DropDownList selectreport;
	protected System.Web.UI.WebControls.TextBox txtrange1;
	protected System.Web.UI.WebControls.TextBox txtrange2;
	protected System.Web.UI.HtmlControls.HtmlInputRadioButton rangeTypeAT1;
	protected System.Web.UI.HtmlControls.HtmlSelect rangeselect;
	protected System.Web.UI.HtmlControls.HtmlInputRadioButton rangeTypeAT2;
	protected System.Web.UI.WebControls.RadioButtonList charttype;
	protected System.Web.UI.WebControls.CheckBox chkdatatable;
	protected System.Web.UI.WebControls.CheckBox chkShowlegend;
	protected System.Web.UI.WebControls.DropDownList drplegendposition;
	protected System.Web.UI.WebControls.CheckBox chkagentdata;
	protected System.Web.UI.WebControls.Button save;
	protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;

	protected void Page_Load(object sender, System.EventArgs e)
	{
		// Runs before any control is touched, so the view model is built only after the agent
		// check.
		LS.User.Current().CheckAgentRedirect();

		ViewModel = new LS.Models.ViewModels.Widgets.AgentTrackerViewModel
		{
			WidgetForm = WidgetForm,
			SelectTeams = Selectteams,
			SelectAgent = selectagent,
			SelectAgent2 = selectagent2,
			SelectReport = selectreport,
			ChartType = charttype,
			ChkDatatable = chkdatatable,
			ChkShowlegend = chkShowlegend,
			Drplegendposition = drplegendposition,
			Txtrange1 = txtrange1,
			Txtrange2 = txtrange2,
			Chkagentdata = chkagentdata,
			Rangeselect = rangeselect,
			RangeTypeAT1 = rangeTypeAT1,
			RangeTypeAT2 = rangeTypeAT2
		};

		// Load receives the controls themselves, so it can read or fill them directly.
		LS.Widgets.AgentTracker.Load(ViewModel);

		// The labels are set after Load, so they override any Text that Load gave these controls;
		// the button label uses Database translation encoding and the others use the default.
		save.Text = LS.Tr.Do("Save Settings", LS.Tr.TranslationEncoding.Database);
		chkdatatable.Text = LS.Tr.Do("Show data table");
		chkShowlegend.Text = LS.Tr.Do("Show legend");
		chkagentdata.Text = LS.Tr.Do("Show agent data");
	}
}
