/*
 * Fills the assets page's view model on each load from LS.WS.Assets.Load, replacing the empty
 * instance that the field initializer created.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.DirectoryServices;
using System.Security.Cryptography;
using System.Web.SessionState;
using LS;
using LS.Models.ViewModels;

public partial class Assets : NoViewStatePage
{
    public AssetsViewModel ViewModel = new AssetsViewModel();

    protected void Page_Load(object sender, EventArgs e)
    {
        ViewModel = LS.WS.Assets.Load();
    }
}
