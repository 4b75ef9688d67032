using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;
using LS_WebObjectsLib;
using LS.Models.Azure;

namespace Assets.AssetSections
{
    public partial class Assets_AssetSections_AzureResourceGroup : LSPage
    {
    }
}
