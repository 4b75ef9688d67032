using System;
using System.Collections.Generic;

namespace LS.Models.AzureAd
{
    /// <summary>
    /// A user that the Entra ID (Azure AD) scans found (tblAzureAdUser), with its manager, the users it manages and its groups.
    /// A list value (other mail addresses, proxy addresses, business phones) is kept comma separated.
    /// </summary>
    public class AzureAdUser
    {
        public int AzureAdUserId;
        public string AzureId;
        public string UserPrincipalName;
        public string DisplayName;
        public string GivenName;
        public string Surname;
        public string Mail;
        public string OtherMails;
        public string ProxyAddresses;
        public string ImAddresses;
        public string BusinessPhones;
        public string MobilePhone;
        public string FaxNumber;
        public string CompanyName;
        public string Department;
        public string JobTitle;
        public string EmployeeId;
        public string EmployeeType;
        public string StreetAddress;
        public string City;
        public string State;
        public string PostalCode;
        public string Country;
        public bool AccountEnabled;
        public string PasswordPolicies;
        public string PasswordProfile;
        public DateTime? CreatedDateTime;
        public DateTime? DeletedDateTime;
        public DateTime? LastLogon;
        public DateTime? LastPasswordChangeDateTime;
        public DateTime? LastChanged;
        public AzureAdUser Manager;
        public List<AzureAdUser> Subordinates = new List<AzureAdUser>();
        public List<AzureAdGroup> AdGroups = new List<AzureAdGroup>();
    }
}
