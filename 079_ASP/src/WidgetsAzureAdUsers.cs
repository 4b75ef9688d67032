/*
 * Shows the Azure AD users widget. After the website access check, Page_Load stores the view model
 * returned by AzureAdUsers.Load in a public field.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS;
using LS.Models.ViewModels.AzureAd;
using LS.Widgets;

public class WidgetsAzureAdUsers : BaseControl
{
    public AzureAdUsersViewModel ViewModel;

    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
        this.ViewModel = AzureAdUsers.Load(sender, e);
    }
}
