/*
 * Handles loading of the assets page: a request asking for edit mode is checked against the
 * edit-assets permission and redirected to the error page if not allowed, then the view model is
 * built and the title set.
 */
using System;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using Ralvorix.ViewModel;
using LS;
using Ralvorix.Models.Assets;
using Ralvorix.FeatureToggles;
using ActionResult = LS.ActionResult;

public partial class Assets : LSPage
{
    public AssetsViewModel ViewModel { get; private set; }
   
    protected void Page_Load(object sender, EventArgs e)
    {
        // Only an edit value of exactly "1" triggers the permission check, so plain viewing needs
        // no role.
        if(Request["edit"] != null && Request["edit"] == "1") {
            if (LS.User.Current().IsInRole(LS.Enums.Permission.mEditAssetsPage) == false) {
                Response.Redirect(General.PathPrefix() + "error.aspx");
            }
        }

        ViewModel = AssetsViewModelModelBuilder.BuildViewModel();

        Page.Title = "Ralvorix | All Assets";
    }
}
