// The controls of ~/configuration/Reports/Dashboardactions.aspx that the precompiled page builds (ASP.configuration_reports_dashboardactions_aspx).
public partial class configuration_Dashboard_Dashboardactions
{
    protected global::System.Web.UI.WebControls.TextBox pagename;
    protected global::System.Web.UI.WebControls.TextBox pageimage;
}
