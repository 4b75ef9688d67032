/*
 * Fetches the Azure AD user named by the request's upn value when the page loads, and keeps it in
 * a public field.
 */
using System;
using System.Web;
using System.Web.UI;
using LS;
using LS.Controllers;
using LS.DAL;
using LS.Enums;
using LS.Models.AzureAd;

public partial class User_Tabs_AzureAd_Address : NoViewStatePage
{
    private readonly AzureAdController _azureAdController = new AzureAdController(new AzureAdRepository());

    public AzureAdUser AzureAdUser;

    protected void Page_Load(object sender, EventArgs e)
    {
        var context = HttpContext.Current;
        
        // The request indexer also checks form fields, cookies and server variables, and returns
        // null when no upn is present.
        var upn = context.Request["upn"];

        AzureAdUser = _azureAdController.GetAzureAdUserByUpn(upn);        
    }
}
