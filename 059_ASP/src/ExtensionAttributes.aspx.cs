/*
 * Reads user identifiers from the request and, when they identify someone, fills AdUser and the
 * list of extension attributes through a controller built over a new repository. With too little
 * input, both fields remain null.
 */
using System;
using System.Collections.Generic;
using LS.Controllers;
using LS.DAL;
using LS.Models.ActiveDirectory;

public partial class User_Tabs_OnPremisesAd_ExtensionAttributes : LS.NoViewStatePage
{
    private ActiveDirectoryRepository _activeDirectoryRepository;
    private ActiveDirectoryController _activeDirectoryController;

    public List<AdProperty> Attributes;
    public AdUser AdUser;

    protected void Page_Load(object sender, EventArgs e)
    {
        _activeDirectoryRepository = new ActiveDirectoryRepository();
        _activeDirectoryController = new ActiveDirectoryController(_activeDirectoryRepository);

        string userdomain = Request["userdomain"];
        string username = Request["username"];
        string email = Request["email"];
        string upn = Request["upn"];

        // Domain and username must both be present to count, while email or upn each suffices
        // alone. All four values are passed on, whichever of them are filled.
        if ((!string.IsNullOrEmpty(userdomain) && !string.IsNullOrEmpty(username))
            || !string.IsNullOrEmpty(email) || !string.IsNullOrEmpty(upn))
        {
            AdUser = _activeDirectoryController.GetAdUser(userdomain, username, email, upn);
            Attributes = _activeDirectoryController.GetExtensionAttributes(userdomain, username, email, upn);
        }
    }
}
