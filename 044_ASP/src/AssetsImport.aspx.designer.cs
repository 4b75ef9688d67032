/// <summary>
/// AssetsImport class.
/// </summary>
/// <remarks>
/// Auto-generated class.
/// </remarks>
public partial class AssetsImport {
    
    /// <summary>
    /// TextbrowseOverlap control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To change this field, edit the .designer file field.
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox TextbrowseOverlap;
    
    /// <summary>
    /// FileImportAssets control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To change this field, edit the .designer file field.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlInputFile FileImportAssets;
    
    /// <summary>
    /// assetImportResults control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To change this field, edit the .designer file field.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl assetImportResults;
}
