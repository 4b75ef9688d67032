// The controls of ~/Controls/eventsummary.aspx that the code-behind names.
public partial class Controls_eventsummary
{
    protected global::System.Web.UI.HtmlControls.HtmlForm WidgetForm;
    protected global::System.Web.UI.WebControls.TextBox txtdomain;
    protected global::System.Web.UI.WebControls.DropDownList domainrole;
    protected global::System.Web.UI.WebControls.TextBox days;
    protected global::System.Web.UI.WebControls.Button save;
}
