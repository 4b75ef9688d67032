/*
 * Extends the asset master base with one public, settable ExchangeServerData property that holds
 * no logic or validation.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class assetmaster : LS.Web.UI.AssetMaster
{
    #region properties

    public ExchangeServerData ExchangeServerData { get; set; }
  
    #endregion
}
