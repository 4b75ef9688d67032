/*
 * Page_Load stores the view model returned by WebsiteAccessGroups.Load in the public ViewModel
 * field, where the page can read it.
 */
using LS;
using LS.CF;
using LS.Models.ViewModels;
using System;

public partial class configuration_WebsiteAccessGroups : NoViewStatePage
{
    public WebsiteAccessGroupsViewModel ViewModel;

    protected void Page_Load(object sender, EventArgs e)
    {
        ViewModel = WebsiteAccessGroups.Load();
    }
}
