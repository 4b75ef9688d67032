// The controls of ~/Widgets/Number.aspx that the code-behind names (built by the precompiled ASP.widgets_number_aspx).
public partial class Widgets_Number
{
    protected global::System.Web.UI.WebControls.Button save;
    protected global::System.Web.UI.HtmlControls.HtmlForm WidgetForm;
}
