/*
 * Prepares the general tab for a user. It looks the user up in Active Directory, then falls back
 * to a local user record, and as a last resort builds a placeholder AdUser holding only the
 * requested name and domain. It also loads the user's last computer logons, checks for a custom
 * picture on disk, deletes a leftover temporary picture and reads the cached license. Public
 * fields carry these results, plus an editing flag, to the markup.
 */
using System;
using System.Data;
using System.IO;
using LS;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LS.Controllers;
using LS.DAL;
using LS.Models;
using LS.Models.ActiveDirectory;

public partial class User_Tabs_OnPremisesAd_General : LS.NoViewStatePage
{
    private ActiveDirectoryRepository _activeDirectoryRepository;
    private ActiveDirectoryController _activeDirectoryController;

    public AdUser AdUser;
    public LocalUser LocalUser;
    public AssetController AssetController;

    public bool HasCustomImage;

    public DataTable LogonComputers = new DataTable();
    public License License;

    public bool Editing;

    public string Userdomain;
    public string Username;
    public string Email;
    public string Upn;

    protected void Page_Load(object sender, EventArgs e)
    {
        _activeDirectoryRepository = new ActiveDirectoryRepository();
        _activeDirectoryController = new ActiveDirectoryController(_activeDirectoryRepository);
        // AssetController is built with its full set of repositories and sub-controllers here,
        // though this method never calls it.
        AssetController = new AssetController(new AssetRepository(), new VmwareRepository(), new LsAgentRepository(), new AssetMacAddressRepository(), new OidRepository(), new LS.Controllers.Azure.AzureController(new AzureRepository()), new LS.Controllers.Intune.IntuneController(new IntuneRepository()), new LS.Controllers.Aws.AwsController(new LS.DAL.Aws.AwsRepository()), new AssetRelationController(new AssetRelationRepository()), new LS.Controllers.ChromeOs.ChromeOsController(new ChromeOsRepository()), new LS.Controllers.WindowsCluster.WindowsClusterNodeController(new LS.DAL.Windows.WindowsClusterNodeRepository()), new LS.Controllers.WindowsCluster.WindowsClusterLogController(new LS.DAL.Windows.WindowsClusterLogRepository()), new LS.Controllers.WindowsCluster.WindowsClusterController(new LS.DAL.Windows.WindowsClusterRepository()), new LS.Controllers.HyperV.HyperVGuestController(new LS.DAL.HyperV.HyperVGuestRepository(), new LS.DAL.Windows.WindowsClusterLogRepository(), new LS.DAL.HyperV.HyperVLogRepository() ), new LS.Controllers.HyperV.HyperVLogController(new LS.DAL.HyperV.HyperVLogRepository()), new LS.Controllers.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemController(), new LS.Controllers.Sccm.SccmController(new SccmRepository()), new AzureAdController(new AzureAdRepository()), new CertificateController(new CertificateRepository()), new OtController(new OtRepository()), new MacOsRepository(), new LinuxSystemRepository());

        int.TryParse(Request["azureAdUserId"], out _);

        Username = Request["username"];
        Userdomain = Request["userdomain"];
        Email = Request["email"];
        Upn = Request["upn"];

        // Only the exact value "1" turns editing on, and any other value or a missing parameter
        // leaves it false.
        Editing = Request["edit"] == "1";

        AdUser = _activeDirectoryController.GetAdUser(Userdomain, Username, Email, Upn);
        
        // Logons are fetched with the raw query values, before any gaps are filled in from the AD
        // record.
        LogonComputers = _activeDirectoryRepository.GetLastComputerLogons(Userdomain, Username);

        if (AdUser == null)
        {
            
            // Didn't find the AD user.  Maybe they are local - look there...
            LocalUser = new LocalUserController(new LocalUserRepository()).GetLocalUser(Userdomain, Username);
            if (LocalUser != null)
            {
                // The local user gets the same logon table that was loaded for the requested
                // domain and name.
                LocalUser.LastComputerLogons = LogonComputers;
            }
            else
            {
                // Neither lookup matched, so a stub AdUser carries just the requested name and
                // domain. After this block, AdUser is null only when a local user was found.
                AdUser = new AdUser
                             {
                                 Username = Username,
                                 Userdomain = Userdomain
                             };
            }
        }
        else
        {
            // When the request came by email or upn, the missing name and domain are copied from
            // the found AD record so the picture check below can still run.
            Username = string.IsNullOrWhiteSpace(Username) ? AdUser.Username : Username;
            Userdomain = string.IsNullOrWhiteSpace(Userdomain) ? AdUser.Userdomain : Userdomain;
        }

        if (!string.IsNullOrEmpty(Userdomain) && !string.IsNullOrEmpty(Username))
        {
            // No extension is added here, so the same base path serves both the saved picture and
            // its temporary variant.
            string virtualPath = General.PathCombine("userpictures", Userdomain, Username);
            string filePath = Server.MapPath("~/" + virtualPath);

            // Do we have a custom image?
            HasCustomImage = File.Exists(filePath + ".jpg");

            // remove any possibly obsolete temporary uploadfiles images
            if (File.Exists(filePath + "(temp).jpg"))
            {
                File.Delete(filePath + "(temp).jpg");
            }
        }

        // The cached object is cast directly, so a null passes through as null, while a cached
        // value of another type throws InvalidCastException.
        License = (License)CacheController.GetFromCache(LS.Enums.CacheItem.License);
    }
}
