/*
 * Reads user identifiers from the request and, when they identify someone, fills AdUser and the
 * user's organization data through a controller built over a new repository. With too little
 * input, both public fields stay null.
 */
using System;
using System.Web.UI;
using LS.Controllers;
using LS.DAL;
using LS.Models.ActiveDirectory;

public partial class User_Tabs_OnPremisesAd_Organization : LS.NoViewStatePage
{
    private ActiveDirectoryRepository _activeDirectoryRepository;
    private ActiveDirectoryController _activeDirectoryController;

    public AdUserOrganization Organization;
    public AdUser AdUser;

    protected void Page_Load(object sender, EventArgs e)
    {
        _activeDirectoryRepository = new ActiveDirectoryRepository();
        _activeDirectoryController = new ActiveDirectoryController(_activeDirectoryRepository);

        string userdomain = Request["userdomain"];
        string username = Request["username"];
        string email = Request["email"];
        string upn = Request["upn"];

        // Domain and username only count together, while email or upn each suffices alone. All
        // four values are passed on regardless.
        if ((!string.IsNullOrEmpty(userdomain) && !string.IsNullOrEmpty(username)) ||
            !string.IsNullOrEmpty(email) || !string.IsNullOrEmpty(upn))
        {
            AdUser = _activeDirectoryController.GetAdUser(userdomain, username, email, upn);
            Organization = _activeDirectoryController.GetAdUserOrganization(userdomain, username, email, upn);
        }

    }
}
