//------------------------------------------------------------------------------
// The controls of ~/Scanning/Credentials/credentialsactions.aspx that its precompiled page (066_ASP/src/ASP) builds.
//------------------------------------------------------------------------------

public partial class configuration_Credentials_credentialsactions {

    protected global::System.Web.UI.HtmlControls.HtmlForm frmEditCredentials;

    protected global::System.Web.UI.WebControls.CheckBox ScanSSHLink;

    protected global::System.Web.UI.HtmlControls.HtmlForm addcredfrm;

    protected global::System.Web.UI.WebControls.FileUpload FileText;

    protected global::System.Web.UI.HtmlControls.HtmlForm importForm;
}
