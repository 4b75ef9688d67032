// The controls of the report widget's markup (~/Widgets/onereport.aspx) that the code-behind names.
public partial class Controls_onereport
{
    protected global::System.Web.UI.WebControls.DropDownList report;
    protected global::System.Web.UI.WebControls.TextBox txtheight;
    protected global::System.Web.UI.WebControls.TextBox txtTop;
    protected global::System.Web.UI.WebControls.Button save;
    protected global::System.Web.UI.HtmlControls.HtmlForm WidgetForm;
}
