using System;
using System.Collections.Generic;

namespace LS.Models.Office365
{
    /// <summary>
    /// A user as the user page's Microsoft 365 tab shows it: its organization and the domain of its UPN, its manager
    /// (ManagerUpn, a user of the organization), mailboxes, groups, licences and assigned plans.
    /// </summary>
    public partial class Office365User
    {
        public int UserId { get; set; }
        public string ManagerUpn { get; set; }
        public string ManagerDisplayName { get; set; }
        public string ManagerUsername { get; set; }
        public string ManagerUserdomain { get; set; }
        public string PasswordProfile { get; set; }
        public Office365Organization Organization { get; set; }
        public Office365Domain Domain { get; set; }
        public List<Office365Mailbox> Mailboxes { get; set; } = new List<Office365Mailbox>();
        public List<Office365Group> Groups { get; set; } = new List<Office365Group>();
        public List<Office365License> Licenses { get; set; } = new List<Office365License>();
        public List<Office365AssignedPlan> AssignedPlans { get; set; } = new List<Office365AssignedPlan>();
    }

    /// <summary>A mailbox of a user (tblO365Mailbox).</summary>
    public class Office365Mailbox
    {
        public string DisplayName { get; set; }
        public string Alias { get; set; }
        public string PrimaryEmail { get; set; }
        public string EmailAddresses { get; set; }
        public string RecipientType { get; set; }
        public string RecipientTypeDetails { get; set; }
    }

    /// <summary>A group of an organization (tblO365Group) that a user is a member of.</summary>
    public class Office365Group
    {
        public int GroupId { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string GroupType { get; set; }
        public string Mail { get; set; }
        public string MailNickname { get; set; }
        public string ProxyAddresses { get; set; }
    }

    /// <summary>A licence (subscribed SKU) of an organization (tblO365License) that a user holds.</summary>
    public class Office365License
    {
        public int LicenseId { get; set; }
        public string DisplayName { get; set; }
        public string SkuPartNumber { get; set; }
        public string AppliesTo { get; set; }
        public string CapabilityStatus { get; set; }
        public int ConsumedUnits { get; set; }
        public int PrepaidUnitsEnabled { get; set; }
        public int PrepaidUnitsSuspended { get; set; }
        public int PrepaidUnitsWarning { get; set; }
    }

    /// <summary>A service plan assigned to a user (tblO365AssignedPlan).</summary>
    public class Office365AssignedPlan
    {
        public string Service { get; set; }
        public string CapabilityStatus { get; set; }
        public DateTime AssignedTimeStamp { get; set; }
    }
}
