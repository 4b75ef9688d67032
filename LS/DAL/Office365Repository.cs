/*
 * Reads a Microsoft 365 tenant's organization, users and domains by tenant id, and deletes all
 * three for a tenant.
 */
using System.Data;

namespace LS.DAL
{
    /// <summary>The scanned Microsoft 365 organizations (tblO365Organization) with their users and domains (tblO365User, tblO365Domain).</summary>
    public class Office365Repository
    {
        public DataTable GetOrganization(string tenantId)
        {
            return DB.ExecuteDataset("SELECT * FROM tblO365Organization WHERE TenantId = @tenantid", DB.NewDBParameter("@tenantid", tenantId));
        }

        public DataTable GetUsers(string tenantId)
        {
            // Users come sorted by display name, and the domains below by domain name.
            return DB.ExecuteDataset("SELECT * FROM tblO365User WHERE TenantId = @tenantid ORDER BY DisplayName", DB.NewDBParameter("@tenantid", tenantId));
        }

        public DataTable GetDomains(string tenantId)
        {
            return DB.ExecuteDataset("SELECT * FROM tblO365Domain WHERE TenantId = @tenantid ORDER BY DomainName", DB.NewDBParameter("@tenantid", tenantId));
        }

        public void DeleteOrganization(string tenantId)
        {
            // The tenant's users and domains are deleted before its organization row.
            DB.ExecuteNonQuery("DELETE FROM tblO365User WHERE TenantId = @tenantid", DB.NewDBParameter("@tenantid", tenantId));
            DB.ExecuteNonQuery("DELETE FROM tblO365Domain WHERE TenantId = @tenantid", DB.NewDBParameter("@tenantid", tenantId));
            DB.ExecuteNonQuery("DELETE FROM tblO365Organization WHERE TenantId = @tenantid", DB.NewDBParameter("@tenantid", tenantId));
        }
    }
}
