public partial class helpdesk_helpdesk {

    /// <summary>
    /// helpdeskhead control.
    /// </summary>
    protected global::System.Web.UI.WebControls.ContentPlaceHolder helpdeskhead;

    /// <summary>
    /// hdmenubar control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl hdmenubar;

    /// <summary>
    /// helpdeskcontent control.
    /// </summary>
    protected global::System.Web.UI.WebControls.ContentPlaceHolder helpdeskcontent;
}
