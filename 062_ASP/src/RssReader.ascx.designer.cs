// The controls of ~/Widgets/RSS.aspx that the code-behind names (built by the precompiled ASP.widgets_rss_aspx).
public partial class Controls_RssReader
{
    protected global::System.Web.UI.WebControls.TextBox FeedUrl;
    protected global::System.Web.UI.WebControls.DropDownList FeedCount;
    protected global::System.Web.UI.WebControls.TextBox refresh;
    protected global::System.Web.UI.WebControls.DropDownList layout;
    protected global::System.Web.UI.WebControls.Button save;
    protected global::System.Web.UI.HtmlControls.HtmlForm WidgetForm;
}
