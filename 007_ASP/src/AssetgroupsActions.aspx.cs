using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class configuration_AssetGroups_AssetgroupsActions : LS.NoViewStatePage
{
    protected HtmlForm Form1;
    protected HtmlForm Form2;
    protected TextBox groupname;
    protected HtmlForm importForm;
    protected FileUpload FileText;
    protected HtmlForm ImportRangesAD;
    protected HtmlInputHidden tempSelectedOptions;
}
