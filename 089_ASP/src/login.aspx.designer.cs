// The controls of login.aspx that its code-behind uses (the page is compiled with CodeBehind).
public partial class login
{
    protected global::System.Web.UI.HtmlControls.HtmlForm loginform;
    protected global::System.Web.UI.WebControls.Image userpicbox;
    protected global::System.Web.UI.WebControls.TextBox NameTextBox;
    protected global::LS.CustomControls.LsPasswordControl passwordControl;
    protected global::System.Web.UI.WebControls.Button LoginButton;
    protected global::System.Web.UI.WebControls.Button defaultuser;
    protected global::System.Web.UI.WebControls.CustomValidator CustomValidator;
    protected global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
}
