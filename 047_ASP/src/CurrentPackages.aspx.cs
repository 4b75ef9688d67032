/*
 * On every page load, replaces the public view model with a fresh result of one static loader
 * call; no permission check runs before it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using LS.Enums;
using LS.Models.ViewModels;
using System.Web.Security;

public partial class deployment_CurrentPackages : NoViewStatePage
{
    public CurrentPackagesViewModel ViewModel;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        ViewModel = LS.CF.CurrentPackages.Load();
    }
}
