/*
 * Reads Azure AD users, their subordinates, their groups and their tenant, by user id or by UPN.
 * The user queries share one column list and append their own WHERE clause to it. The group and
 * tenant queries join through the membership and tenant tables.
 */
using System.Data;

namespace LS.DAL
{
    /// <summary>The Entra ID (Azure AD) users (tblAzureAdUser) that the user page's tabs show.</summary>
    public partial class AzureAdRepository
    {
        /// <summary>
        /// Ends after FROM tblAzureAdUser with a space, so callers can append a WHERE clause
        /// directly. Id is returned as AzureAdUserId and LastSeen as LastChanged.
        /// </summary>
        private const string UserColumns = @"SELECT tblAzureAdUser.Id AS AzureAdUserId, tblAzureAdUser.AzureId, tblAzureAdUser.UserPrincipalName, tblAzureAdUser.DisplayName,
    tblAzureAdUser.GivenName, tblAzureAdUser.Surname, tblAzureAdUser.Mail, tblAzureAdUser.OtherMails, tblAzureAdUser.ProxyAddresses, tblAzureAdUser.ImAddresses,
    tblAzureAdUser.BusinessPhones, tblAzureAdUser.MobilePhone, tblAzureAdUser.FaxNumber, tblAzureAdUser.CompanyName, tblAzureAdUser.Department, tblAzureAdUser.JobTitle,
    tblAzureAdUser.EmployeeId, tblAzureAdUser.EmployeeType, tblAzureAdUser.StreetAddress, tblAzureAdUser.City, tblAzureAdUser.State, tblAzureAdUser.PostalCode,
    tblAzureAdUser.Country, tblAzureAdUser.AccountEnabled, tblAzureAdUser.PasswordPolicies, tblAzureAdUser.PasswordProfile, tblAzureAdUser.CreatedDateTime,
    tblAzureAdUser.DeletedDateTime, tblAzureAdUser.LastLogon, tblAzureAdUser.LastPasswordChangeDateTime, tblAzureAdUser.LastSeen AS LastChanged, tblAzureAdUser.ManagerId
FROM tblAzureAdUser ";

        public DataTable GetAzureAdUserByUpn(string upn)
        {
            // A null UPN is bound as an empty string, so the parameter always carries a value.
            return DB.ExecuteDataset(UserColumns + "WHERE tblAzureAdUser.UserPrincipalName = @upn", DB.NewDBParameter("@upn", upn ?? ""));
        }

        public DataTable GetAzureAdUserById(int azureAdUserId)
        {
            return DB.ExecuteDataset(UserColumns + "WHERE tblAzureAdUser.Id = @id", DB.NewDBParameter("@id", azureAdUserId));
        }

        /// <summary>The users whose manager the user is.</summary>
        public DataTable GetSubordinates(int azureAdUserId)
        {
            // Matches the users whose ManagerId is this user's Id, sorted by display name.
            return DB.ExecuteDataset(UserColumns + "WHERE tblAzureAdUser.ManagerId = @id ORDER BY tblAzureAdUser.DisplayName", DB.NewDBParameter("@id", azureAdUserId));
        }

        /// <summary>The groups that the user is a member of.</summary>
        public DataTable GetAzureAdUserGroups(int azureAdUserId)
        {
            // Each membership row yields one group, with the group's Name returned as DisplayName.
            // A user with no memberships gives an empty table.
            return DB.ExecuteDataset(@"SELECT tblAzureAdGroup.Name AS DisplayName, tblAzureAdGroup.Description, tblAzureAdGroup.AzureId FROM tblAzureAdGroupMember
    INNER JOIN tblAzureAdGroup ON tblAzureAdGroup.Id = tblAzureAdGroupMember.AzureAdGroupId
WHERE tblAzureAdGroupMember.AzureAdUserId = @id ORDER BY tblAzureAdGroup.Name", DB.NewDBParameter("@id", azureAdUserId));
        }

        /// <summary>The tenant whose scan found the user.</summary>
        public DataTable GetTenantIdAndNameByAdObjectId(int azureAdUserId)
        {
            // The user and the tenant are matched on AzureAdScanningTargetId. Because of the inner
            // join, a user whose scanning target has no tenant row gives no row.
            return DB.ExecuteDataset(@"SELECT tblAzureAdTenant.TenantId, tblAzureAdTenant.Name AS TenantName FROM tblAzureAdUser
    INNER JOIN tblAzureAdTenant ON tblAzureAdTenant.AzureAdScanningTargetId = tblAzureAdUser.AzureAdScanningTargetId
WHERE tblAzureAdUser.Id = @id", DB.NewDBParameter("@id", azureAdUserId));
        }
    }
}
