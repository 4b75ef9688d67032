// The controls of the vCenter overview widget's markup (~/Widgets/vCenterOverview.aspx) that the code-behind names.
public partial class Widgets_vCenterOverview
{
    protected global::System.Web.UI.HtmlControls.HtmlForm WidgetForm;
}
