// The content placeholders of Scanning.master that its precompiled class (ASP.scanning_scanning_master) fills.
public partial class Scanning_Scanning
{
    protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadContent;
    protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
}
