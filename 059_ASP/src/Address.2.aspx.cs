/*
 * Loads an on-premises Active Directory user and that user's address for display, building a new
 * repository and controller on every request. The user is located from request values: a domain
 * with a user name, an email, or a user principal name. All four values go to both lookups.
 */
using LS;
using LS.DAL;
using LS.Models.ActiveDirectory;

public partial class User_Tabs_OnPremisesAd_Address : NoViewStatePage
{
    private ActiveDirectoryRepository _activeDirectoryRepository;
    private LS.Controllers.ActiveDirectoryController _activeDirectoryController;

    public AdAddress Address;

    public AdUser AdUser;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        _activeDirectoryRepository = new ActiveDirectoryRepository();
        _activeDirectoryController = new LS.Controllers.ActiveDirectoryController(_activeDirectoryRepository);

        string userDomain = Request["userdomain"];
        string userName = Request["username"];
        string email = Request["email"];
        string userPrincipalName = Request["upn"];

        // && binds before ||, so domain and name count only as a pair; a request with only
        // userdomain set skips both lookups and leaves both fields null.
        if (!string.IsNullOrEmpty(userDomain) && !string.IsNullOrEmpty(userName) || !string.IsNullOrEmpty(email) || !string.IsNullOrEmpty(userPrincipalName))
        {
            AdUser = _activeDirectoryController.GetAdUser(userDomain, userName, email, userPrincipalName);

            Address = _activeDirectoryController.GetAdUserAddress(userDomain, userName, email, userPrincipalName);
        }
    }
}
