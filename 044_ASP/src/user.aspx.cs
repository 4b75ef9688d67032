using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using LS;
using LS.Enums;
using LS.Models.ViewModels;
using LS.WS;

using Ralvorix.Html.Controls;
using Ralvorix.SessionManagers;

public partial class user : LS.NoViewStatePage
{
    #region Fields

    public UserViewModel ViewModel;

    #endregion

    #region Methods

    /// <summary>
    /// The page load.
    /// </summary>
    /// <param name="sender">
    /// The sender.
    /// </param>
    /// <param name="e">
    /// The e.
    /// </param>
    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
        this.ViewModel = Useraspx.Load(sender, e, this.Page.Header);
    }

    #endregion
}
