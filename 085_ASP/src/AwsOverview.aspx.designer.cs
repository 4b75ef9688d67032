// The controls of ~/Widgets/AwsOverview.aspx that the code-behind names (built by the precompiled ASP.widgets_awsoverview_aspx).
public partial class Widgets_AwsOverview
{
    protected global::System.Web.UI.WebControls.Button save;
    protected global::System.Web.UI.HtmlControls.HtmlForm WidgetForm;
}
