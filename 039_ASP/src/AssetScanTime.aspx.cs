/*
 * Page code-behind whose load handler fills the public view model by calling the static Load
 * method in LS.WS.
 */
#region Usings

using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS;
using LS.Database;
using LS.Models;
using LS.Models.ViewModels;
using LS.WS;

#endregion

public partial class Asset_AssetScanTime : NoViewStatePage
{
    public AssetScanTimeViewModel ViewModel { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Assigned again on every request, replacing any earlier value.
        ViewModel = LS.WS.AssetScanTime.Load();
    }
}
