public partial class Configuration_AssetPages_AssetpagesActions : LS.NoViewStatePage {
    /// <summary>
    /// ASP.NET assigns these protected fields the server controls in the page markup whose IDs
    /// match their names.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox vendor;
    protected System.Web.UI.WebControls.TextBox assetlink;
    protected System.Web.UI.WebControls.TextBox description;
    protected System.Web.UI.WebControls.TextBox action;
    protected System.Web.UI.WebControls.TextBox sortorder;
    protected System.Web.UI.WebControls.CheckBox enabled;
    protected System.Web.UI.WebControls.CheckBox Confirmation;
    protected System.Web.UI.WebControls.CheckBox advanced;
    protected System.Web.UI.WebControls.CheckBox ishyperlink;
    protected System.Web.UI.WebControls.TextBox statename;
    protected System.Web.UI.HtmlControls.HtmlForm frmAddAssetState;

    protected void Page_Load(object sender, System.EventArgs e) {
        // The permission check runs before the shared loader, so the loader is reached only after
        // this call returns.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Reconfigureralvorix);
        // Loading is delegated, with this handler's own sender and event arguments passed through
        // unchanged.
        LS.CF.AssetpagesActions.Load(sender, e);
    }
}
