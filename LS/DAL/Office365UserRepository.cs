/*
 * Reads one Microsoft 365 user found by principal name, and then, by numeric user id, the user's
 * mailboxes, group memberships, licences and assigned plans. The UserId column that GetUser
 * returns is the value the other methods take.
 */
using System.Data;

namespace LS.DAL
{
    /// <summary>The users of the scanned Microsoft 365 organizations (tblO365User) with their mailboxes, groups, licences and plans.</summary>
    public class Office365UserRepository
    {
        public DataTable GetUser(string upn)
        {
            // The table is joined to itself to add the manager, the user whose UserPrincipalName
            // equals ManagerUpn in the same tenant. As a LEFT join, it still returns a user
            // without a manager, with NULL manager columns. A null upn is sent as an empty string.
            return DB.ExecuteDataset(@"SELECT tblO365User.O365UserId AS UserId, tblO365User.TenantId, tblO365User.DisplayName, tblO365User.UserPrincipalName, tblO365User.Username,
    tblO365User.Userdomain, tblO365User.Mail, tblO365User.PasswordPolicies, tblO365User.IsLicensed, tblO365User.ManagerUpn, tblO365User.PasswordProfile,
    manager.DisplayName AS ManagerDisplayName, manager.Username AS ManagerUsername, manager.Userdomain AS ManagerUserdomain
FROM tblO365User LEFT OUTER JOIN tblO365User manager ON manager.UserPrincipalName = tblO365User.ManagerUpn AND manager.TenantId = tblO365User.TenantId
WHERE tblO365User.UserPrincipalName = @upn", DB.NewDBParameter("@upn", upn ?? ""));
        }

        public DataTable GetMailboxes(int userId)
        {
            return DB.ExecuteDataset("SELECT * FROM tblO365Mailbox WHERE O365UserId = @userId ORDER BY DisplayName", DB.NewDBParameter("@userId", userId));
        }

        public DataTable GetGroups(int userId)
        {
            // Groups are reached through tblO365GroupMember, so only groups the user belongs to
            // are listed, sorted by display name.
            return DB.ExecuteDataset(@"SELECT tblO365Group.O365GroupId AS GroupId, tblO365Group.DisplayName, tblO365Group.Description, tblO365Group.GroupType, tblO365Group.Mail,
    tblO365Group.MailNickname, tblO365Group.ProxyAddresses
FROM tblO365GroupMember INNER JOIN tblO365Group ON tblO365Group.O365GroupId = tblO365GroupMember.O365GroupId
WHERE tblO365GroupMember.O365UserId = @userId ORDER BY tblO365Group.DisplayName", DB.NewDBParameter("@userId", userId));
        }

        public DataTable GetLicenses(int userId)
        {
            // Licences come through the tblO365UserLicense link rows, with O365LicenseId returned
            // as LicenseId and sorted by display name.
            return DB.ExecuteDataset(@"SELECT tblO365License.O365LicenseId AS LicenseId, tblO365License.DisplayName, tblO365License.SkuPartNumber, tblO365License.AppliesTo,
    tblO365License.CapabilityStatus, tblO365License.ConsumedUnits, tblO365License.PrepaidUnitsEnabled, tblO365License.PrepaidUnitsSuspended, tblO365License.PrepaidUnitsWarning
FROM tblO365UserLicense INNER JOIN tblO365License ON tblO365License.O365LicenseId = tblO365UserLicense.O365LicenseId
WHERE tblO365UserLicense.O365UserId = @userId ORDER BY tblO365License.DisplayName", DB.NewDBParameter("@userId", userId));
        }

        public DataTable GetAssignedPlans(int userId)
        {
            // Only the service, its status and when it was assigned are read, sorted by service.
            return DB.ExecuteDataset("SELECT Service, CapabilityStatus, AssignedTimeStamp FROM tblO365AssignedPlan WHERE O365UserId = @userId ORDER BY Service",
                DB.NewDBParameter("@userId", userId));
        }
    }
}
