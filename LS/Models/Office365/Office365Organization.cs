/*
 * Models a Microsoft 365 tenant with its address, directory sync state and last scan, plus lists
 * of its administrators, domains and users, along with the user and domain types those lists hold.
 * Office365Administrator adds nothing to Office365User, so only the list a user sits in marks it
 * as a global administrator.
 */
using System;
using System.Collections.Generic;

namespace LS.Models.Office365
{
    /// <summary>A scanned Microsoft 365 organization (tenant).</summary>
    public class Office365Organization
    {
        /// <summary>
        /// The tenant's key; the navigation bar fills only this and Displayname.
        /// </summary>
        public Guid TenantId { get; set; }
        public string Displayname { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public int? PostalCode { get; set; }
        public string Country { get; set; }
        public string CountryName { get; set; }
        public string TelephoneNumber { get; set; }
        /// <summary>
        /// Null when no sync state was recorded, unlike LastScan, which always holds a value.
        /// </summary>
        public bool? DirSyncEnabled { get; set; }
        public DateTime? CompanyLastDirSyncTime { get; set; }
        public DateTime LastScan { get; set; }
        /// <summary>
        /// The three lists start empty, never null, so callers can add to them or iterate without a
        /// check.
        /// </summary>
        public List<Office365Administrator> Administrators { get; set; } = new List<Office365Administrator>();
        public List<Office365Domain> Domains { get; set; } = new List<Office365Domain>();
        public List<Office365User> Users { get; set; } = new List<Office365User>();
    }

    /// <summary>A user of an organization (tblO365User); Username and Userdomain link it to a scanned AD user.</summary>
    public partial class Office365User
    {
        public string DisplayName { get; set; }
        public string UserPrincipalName { get; set; }
        public string Username { get; set; }
        public string Userdomain { get; set; }
        public string Mail { get; set; }
        public string PasswordPolicies { get; set; }
        public bool IsLicensed { get; set; }
    }

    /// <summary>A user of an organization that is a global administrator.</summary>
    public class Office365Administrator : Office365User
    {
    }

    /// <summary>A domain of an organization (tblO365Domain).</summary>
    public class Office365Domain
    {
        /// <summary>
        /// The Is flags are nullable, so each one can be true, false or not recorded.
        /// </summary>
        public string DomainName { get; set; }
        public string AuthenticationType { get; set; }
        public bool? IsAdminManaged { get; set; }
        public bool? IsDefault { get; set; }
        public bool? IsInitial { get; set; }
        public bool? IsRoot { get; set; }
        public bool? IsVerified { get; set; }
        public string SupportedServices { get; set; }
    }
}
