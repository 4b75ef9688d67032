/*
 * Builds a Microsoft 365 organization from three repository reads in order: the organization row,
 * then its users, then its domains. Administrators are built as Office365Administrator and
 * collected again into Administrators, nullable columns become null, and deletion passes straight
 * to the repository.
 */
using System;
using System.Data;
using System.Linq;
using LS.DAL;
using LS.Models.Office365;

namespace LS.Controllers.Office365
{
    /// <summary>A Microsoft 365 organization with its administrators, users and domains, and its removal.</summary>
    public class Office365OrganizationController
    {
        private readonly Office365Repository repository;

        public Office365OrganizationController(Office365Repository repository)
        {
            this.repository = repository;
        }

        public Office365Organization GetAllOrganizationData(string tenantId)
        {
            var organization = new Office365Organization();
            DataTable table = repository.GetOrganization(tenantId);
            // An unknown tenant returns an empty Office365Organization rather than null, and no
            // users or domains are read for it.
            if (table.Rows.Count == 0) return organization;
            DataRow row = table.Rows[0];
            // TenantId is parsed as a Guid, so a value that isn't a GUID throws FormatException.
            organization.TenantId = new Guid(row["TenantId"].ToString());
            organization.Displayname = row["Displayname"].ToString();
            organization.Street = row["Street"].ToString();
            organization.City = row["City"].ToString();
            organization.State = row["State"].ToString();
            // A NULL becomes null; any other value must convert to an int, or Convert.ToInt32
            // throws.
            organization.PostalCode = row["PostalCode"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["PostalCode"]);
            organization.Country = row["Country"].ToString();
            organization.CountryName = row["CountryName"].ToString();
            organization.TelephoneNumber = row["TelephoneNumber"].ToString();
            organization.DirSyncEnabled = row["DirSyncEnabled"] == DBNull.Value ? (bool?)null : Convert.ToBoolean(row["DirSyncEnabled"]);
            organization.CompanyLastDirSyncTime = row["CompanyLastDirSyncTime"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(row["CompanyLastDirSyncTime"]);
            // LastScan uses DateTime.MinValue for NULL instead of null, unlike the other date
            // field.
            organization.LastScan = row["LastScan"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(row["LastScan"]);
            foreach (DataRow user in repository.GetUsers(tenantId).Rows)
            {
                // The IsAdministrator flag picks the subtype, so each administrator sits in Users
                // as an Office365Administrator; a NULL flag throws.
                Office365User item = Convert.ToBoolean(user["IsAdministrator"]) ? new Office365Administrator() : new Office365User();
                item.DisplayName = user["DisplayName"].ToString();
                item.UserPrincipalName = user["UserPrincipalName"].ToString();
                item.Username = user["Username"].ToString();
                item.Userdomain = user["Userdomain"].ToString();
                item.Mail = user["Mail"].ToString();
                item.PasswordPolicies = user["PasswordPolicies"].ToString();
                item.IsLicensed = Convert.ToBoolean(user["IsLicensed"]);
                organization.Users.Add(item);
            }
            // Administrators is filtered from Users after all users are added, so the same objects
            // appear in both lists; for example, 3 users with 1 administrator give Users 3 and
            // Administrators 1.
            organization.Administrators = organization.Users.OfType<Office365Administrator>().ToList();
            foreach (DataRow domain in repository.GetDomains(tenantId).Rows)
            {
                organization.Domains.Add(new Office365Domain
                {
                    DomainName = domain["DomainName"].ToString(),
                    AuthenticationType = domain["AuthenticationType"].ToString(),
                    IsAdminManaged = Flag(domain["IsAdminManaged"]),
                    IsDefault = Flag(domain["IsDefault"]),
                    IsInitial = Flag(domain["IsInitial"]),
                    IsRoot = Flag(domain["IsRoot"]),
                    IsVerified = Flag(domain["IsVerified"]),
                    SupportedServices = domain["SupportedServices"].ToString()
                });
            }
            return organization;
        }

        public void DeleteOrganization(string tenantId)
        {
            repository.DeleteOrganization(tenantId);
        }

        private static bool? Flag(object value)
        {
            // Keeps all three states of a nullable bit: NULL gives null, and any other value
            // converts to true or false.
            return value == DBNull.Value ? (bool?)null : Convert.ToBoolean(value);
        }
    }
}
