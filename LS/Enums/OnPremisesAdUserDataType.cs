using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>The user page's groups of tabs whose data come from the on-premises directory (a tab's data-parent-id).</summary>
    public enum OnPremisesAdCategories
    {
        UserData = 1
    }

    /// <summary>
    /// The sub-tabs of a user's on-premises directory data on the user page (User/Tabs/OnPremisesAd/). The tabs' markup
    /// names some of them in more than one way, and the Azure AD tabs take their icons; those names stand for the same number.
    /// </summary>
    public enum OnPremisesAdUserDataType
    {
        General = 1,
        Address = 2,
        AddressInformation = Address,
        AzureAdAddress = Address,
        Phones = 3,
        Phone = Phones,
        PhoneInformation = Phones,
        Organization = 4,
        OrganizationInformation = Organization,
        AzureAdOrganization = Organization,
        Audit = 5,
        AuditInformation = Audit,
        AzureAdAudit = Audit,
        [Description("Extension attributes")] ExtensionAttributes = 6
    }

    public static class OnPremisesAdUserDataTypeMethods
    {
        /// <summary>The sub-tab's icon, under images/.</summary>
        public static string GetIcon(this OnPremisesAdUserDataType type)
        {
            switch (type)
            {
                case OnPremisesAdUserDataType.Address: return "address.png";
                case OnPremisesAdUserDataType.Phones: return "phone.png";
                case OnPremisesAdUserDataType.Organization: return "organization.png";
                case OnPremisesAdUserDataType.Audit: return "audit.png";
                case OnPremisesAdUserDataType.ExtensionAttributes: return "attributes.png";
                default: return "user.png";
            }
        }
    }
}
