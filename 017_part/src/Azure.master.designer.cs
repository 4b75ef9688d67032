public partial class Asset_Azure_Azure {
    
    protected global::System.Web.UI.WebControls.ContentPlaceHolder AzureContent;
}
