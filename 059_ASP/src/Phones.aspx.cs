/*
 * Loads an on-premises Active Directory user, that user's phone properties and a table of phone
 * data, using a new repository and controller on every request. The user is located from request
 * values: a domain with a user name, an email, or a user principal name. It also holds fixed lists
 * of phone property types, and it has a helper that turns a number into an HTML-encoded callto:
 * link.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Policy;
using LS;
using LS.DAL;
using LS.Enums;
using LS.Models.ActiveDirectory;

public partial class User_Tabs_OnPremisesAd_Phones : NoViewStatePage
{
    /// <summary>
    /// Pairs each display label with its property type, in a fixed order of six entries.
    /// </summary>
    public readonly List<Tuple<string, AdPropertyType>> PhoneTypes = new List<Tuple<string, AdPropertyType>>() {
        new Tuple<string, AdPropertyType>("Telephone", AdPropertyType.Telephone), 
        new Tuple<string, AdPropertyType>("Homephone", AdPropertyType.Homephone), 
        new Tuple<string, AdPropertyType>("Mobile", AdPropertyType.Mobile), 
        new Tuple<string, AdPropertyType>("IpPhone", AdPropertyType.IpPhone), 
        new Tuple<string, AdPropertyType>("Fax", AdPropertyType.Fax), 
        new Tuple<string, AdPropertyType>("Pager", AdPropertyType.Pager),
    };

    /// <summary>
    /// Holds Telephone, Homephone, Mobile and IpPhone, but not Fax or Pager.
    /// </summary>
    public readonly List<AdPropertyType> CallToType = new List<AdPropertyType>(){AdPropertyType.Telephone,AdPropertyType.Homephone, AdPropertyType.Mobile, AdPropertyType.IpPhone}; 

    private ActiveDirectoryRepository _activeDirectoryRepository;
    private LS.Controllers.ActiveDirectoryController _activeDirectoryController;

    /// <summary>
    /// These start empty rather than null, so they stay usable when no lookup runs.
    /// </summary>
    public List<AdProperty> PhoneList = new List<AdProperty>();
    public DataTable UserPhoneData = new DataTable();

    public AdUser AdUser;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        _activeDirectoryRepository = new ActiveDirectoryRepository();
        _activeDirectoryController = new LS.Controllers.ActiveDirectoryController(_activeDirectoryRepository);

        string userDomain = Request["userdomain"];
        string userName = Request["username"];
        string email = Request["email"];
        string userPrincipalName = Request["upn"];

        // && binds before ||, so the domain and the name count only as a pair; an email or a upn
        // on its own is enough to run all three lookups.
        if (!string.IsNullOrEmpty(userDomain) && !string.IsNullOrEmpty(userName) || !string.IsNullOrEmpty(email) || !string.IsNullOrEmpty(userPrincipalName))
        {
            AdUser = _activeDirectoryController.GetAdUser(userDomain, userName, email, userPrincipalName);
            PhoneList = _activeDirectoryController.GetPhonesList(userDomain, userName, email, userPrincipalName);
            UserPhoneData = _activeDirectoryController.GetPhoneUserData(userDomain, userName, email, userPrincipalName);
        }

    }

    /// <summary>
    /// Encodes the value once for the href and once for the text, so a value such as 12&lt;3
    /// appears as 12&amp;lt;3 in both places.
    /// </summary>
    public string MakeCallTo(string link)
    {
        return "<a href=\"callto:" + System.Web.HttpUtility.HtmlEncode(link) + "\">" + System.Web.HttpUtility.HtmlEncode(link) + "</a>";
    }


}
