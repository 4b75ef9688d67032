/*
 * Reads one directory user's details, extra properties and subordinates, as well as group
 * memberships and recent computer logons, for the user page. The user is picked from whichever
 * identifiers are given, in a fixed order of preference. UserCondition turns them into a WHERE
 * fragment and adds the matching parameters to the caller's list, and GetUserData wraps that
 * fragment in a TOP 1 select. Where no identifier is given, every caller substitutes "1 = 0", so
 * the query returns an empty table instead of all users.
 */
using System.Collections.Generic;
using System.Data;

namespace LS.DAL
{
    /// <summary>The directory users (tblADusers) that the user page's tabs show.</summary>
    public partial class ActiveDirectoryRepository
    {
        /// <summary>
        /// The user's condition on tblADusers: the domain and name where both are given, else the e-mail address, else the UPN;
        /// null where none is given.
        /// </summary>
        private static string UserCondition(string userdomain, string username, string email, string upn, List<IDbDataParameter> parameters)
        {
            // Domain and name count only as a pair; if just one of them is given, the e-mail is
            // tried next. For example, a domain with an empty name and an e-mail set yields the
            // e-mail condition, and only @email is added.
            if (!string.IsNullOrEmpty(userdomain) && !string.IsNullOrEmpty(username))
            {
                parameters.Add(DB.NewDBParameter("@userdomain", userdomain));
                parameters.Add(DB.NewDBParameter("@username", username));
                return "tblADusers.Userdomain = @userdomain AND tblADusers.Username = @username";
            }
            if (!string.IsNullOrEmpty(email))
            {
                parameters.Add(DB.NewDBParameter("@email", email));
                return "tblADusers.email = @email";
            }
            // When all four identifiers are empty, this returns null and adds no parameter to the
            // list.
            if (string.IsNullOrEmpty(upn)) return null;
            parameters.Add(DB.NewDBParameter("@upn", upn));
            return "tblADusers.UPN = @upn";
        }

        /// <summary>The first user that the identifiers name, its columns as <paramref name="columns"/> selects them; no row where none is given.</summary>
        private static DataTable GetUserData(string columns, string userdomain, string username, string email, string upn)
        {
            // The list starts empty and UserCondition fills it, so only the parameters of the
            // chosen condition are sent.
            var parameters = new List<IDbDataParameter>();
            string condition = UserCondition(userdomain, username, email, upn, parameters) ?? "1 = 0";
            // TOP 1 has no ORDER BY, so when several rows match, such as two users with the same
            // e-mail, the database decides which one comes back.
            return DB.ExecuteDataset("SELECT TOP 1 " + columns + " FROM tblADusers WHERE " + condition, parameters.ToArray());
        }

        public DataTable GetAdUser(string userdomain, string username, string email, string upn)
        {
            return GetUserData(@"tblADusers.ADObjectID AS AdUserId, tblADusers.Username, tblADusers.Userdomain, tblADusers.Name, tblADusers.Displayname AS DisplayName,
    tblADusers.Firstname AS FirstName, tblADusers.Lastname AS LastName, tblADusers.Initials, tblADusers.email AS Email, tblADusers.UPN AS Upn,
    tblADusers.Description, tblADusers.HomeDirectory, tblADusers.LogonScript, tblADusers.ProfilePath, tblADusers.OU AS Ou, tblADusers.ObjectSID AS ObjectSid,
    tblADusers.WhenCreated, tblADusers.WhenChanged, tblADusers.Lastchanged AS LastChanged", userdomain, username, email, upn);
        }

        public DataTable GetAdUserAddress(string userdomain, string username, string email, string upn)
        {
            return GetUserData(@"tblADusers.Street, tblADusers.PostOfficeBox, tblADusers.City, tblADusers.State, tblADusers.Zip, tblADusers.Country,
    tblADusers.CountryCode, tblADusers.C, tblADusers.PostalAddress AS PostalAddressLines", userdomain, username, email, upn);
        }

        public DataTable GetAdUserAudit(string userdomain, string username, string email, string upn)
        {
            return GetUserData(@"tblADusers.IsEnabled, tblADusers.AccountExpires AS ExpirationDate, tblADusers.LockoutTime AS LockoutDate, tblADusers.LastLogon,
    tblADusers.PasswordLastSet, tblADusers.PasswordRequired, tblADusers.PasswordNeverExpires, tblADusers.PasswordExpires AS PasswordExpirationDate,
    tblADusers.CannotChangePassword AS UserCannotChangePassword, tblADusers.PasswordCanChange AS PasswordChangeableDate", userdomain, username, email, upn);
        }

        public DataTable GetAdUserOrganization(string userdomain, string username, string email, string upn)
        {
            // Each manager column is a correlated subquery on ManagerADObjectId, so a user without
            // a matching manager row still returns, with null in the three manager columns.
            return GetUserData(@"tblADusers.Company, tblADusers.Division, tblADusers.Department, tblADusers.Office, tblADusers.Title, tblADusers.EmployeeID AS EmployeeId,
    tblADusers.EmployeeNumber, tblADusers.EmployeeType, (SELECT manager.Username FROM tblADusers manager WHERE manager.ADObjectID = tblADusers.ManagerADObjectId) AS ManagerUsername,
    (SELECT manager.Userdomain FROM tblADusers manager WHERE manager.ADObjectID = tblADusers.ManagerADObjectId) AS ManagerUserdomain,
    (SELECT manager.Displayname FROM tblADusers manager WHERE manager.ADObjectID = tblADusers.ManagerADObjectId) AS ManagerDisplayname", userdomain, username, email, upn);
        }

        /// <summary>The user's extra values (tblADObjectProperties) of the types from <paramref name="fromType"/> to <paramref name="toType"/>.</summary>
        public DataTable GetAdUserProperties(string userdomain, string username, string email, string upn, int fromType, int toType)
        {
            // The range parameters go in first, and UserCondition then appends the user's
            // parameters, whose names differ from these.
            var parameters = new List<IDbDataParameter> { DB.NewDBParameter("@fromType", fromType), DB.NewDBParameter("@toType", toType) };
            string condition = UserCondition(userdomain, username, email, upn, parameters) ?? "1 = 0";
            // BETWEEN is inclusive, so fromType 3 and toType 5 return types 3, 4 and 5; when
            // fromType is greater than toType, nothing matches.
            return DB.ExecuteDataset(@"SELECT tblADObjectProperties.TypeId, tblADObjectProperties.Value FROM tblADusers
    INNER JOIN tblADObjectProperties ON tblADObjectProperties.ADObjectID = tblADusers.ADObjectID
WHERE tblADObjectProperties.TypeId BETWEEN @fromType AND @toType AND " + condition + " ORDER BY tblADObjectProperties.TypeId, tblADObjectProperties.Value",
                parameters.ToArray());
        }

        /// <summary>The users whose manager the user is.</summary>
        public DataTable GetSubordinates(string userdomain, string username, string email, string upn)
        {
            var parameters = new List<IDbDataParameter>();
            string condition = UserCondition(userdomain, username, email, upn, parameters) ?? "1 = 0";
            // The self-join reads tblADusers twice: the unaliased copy is the user the condition
            // picks, and the subordinate copy is each user whose ManagerADObjectId equals that
            // user's object id.
            return DB.ExecuteDataset(@"SELECT subordinate.Username, subordinate.Userdomain, subordinate.Displayname FROM tblADusers
    INNER JOIN tblADusers subordinate ON subordinate.ManagerADObjectId = tblADusers.ADObjectID
WHERE " + condition + " ORDER BY subordinate.Displayname, subordinate.Username", parameters.ToArray());
        }

        /// <summary>The groups that the directory object is a member of.</summary>
        public DataTable GetAdGroups(int adObjectId)
        {
            // The id is matched only as the child of a membership row, so this returns direct
            // memberships only, not groups reached through nested groups.
            return DB.ExecuteDataset(@"SELECT tblADGroups.ADObjectID, tblADGroups.Name, tblADGroups.Description, tblADGroups.GroupType FROM tblADMembership
    INNER JOIN tblADGroups ON tblADGroups.ADObjectID = tblADMembership.ParentAdObjectID
WHERE tblADMembership.ChildAdObjectID = @adObjectId ORDER BY tblADGroups.Name", DB.NewDBParameter("@adObjectId", adObjectId));
        }

        /// <summary>The last 50 computers that the user logged on to, the newest first, with when it last did.</summary>
        public DataTable GetLastComputerLogons(string userdomain, string username)
        {
            // Grouping by asset turns many logons on one computer into one row, with
            // MAX(logontime) as its last logon, and TOP 50 takes the newest after the descending
            // sort. An asset without a tsysOS row gets 'notscanned.png' as its OS value, and a
            // null domain or name is compared as an empty string.
            return DB.ExecuteDataset(@"SELECT TOP 50 tblAssets.AssetID, tblAssets.AssetUnique, COALESCE(tsysOS.OSname, 'notscanned.png') AS OS, tblAssets.SP,
    tblAssets.Domain, MAX(tblCPlogoninfo.logontime) AS lastlogon, tblAssets.Description
FROM tblCPlogoninfo INNER JOIN tblAssets ON tblAssets.AssetID = tblCPlogoninfo.AssetID
    LEFT OUTER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode
WHERE tblCPlogoninfo.Domain = @userdomain AND tblCPlogoninfo.Username = @username
GROUP BY tblAssets.AssetID, tblAssets.AssetUnique, tsysOS.OSname, tblAssets.SP, tblAssets.Domain, tblAssets.Description
ORDER BY MAX(tblCPlogoninfo.logontime) DESC", DB.NewDBParameter("@userdomain", userdomain ?? ""), DB.NewDBParameter("@username", username ?? ""));
        }
    }
}
