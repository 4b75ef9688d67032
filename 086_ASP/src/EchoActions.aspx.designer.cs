//------------------------------------------------------------------------------
// The controls of ~/Scanning/Echo/EchoActions.aspx that its precompiled page (086_ASP/src/ASP) builds.
//------------------------------------------------------------------------------

public partial class Scanning_Echo_EchoActions {

    protected global::System.Web.UI.HtmlControls.HtmlForm frmselectgroupurls;

    protected global::System.Web.UI.HtmlControls.HtmlForm frmdeleteasset;

    protected global::System.Web.UI.HtmlControls.HtmlForm Form1;

    protected global::System.Web.UI.HtmlControls.HtmlForm delgrpfrm;

    protected global::System.Web.UI.HtmlControls.HtmlForm delgrpfrm2;

    protected global::System.Web.UI.HtmlControls.HtmlForm Form2;
}
