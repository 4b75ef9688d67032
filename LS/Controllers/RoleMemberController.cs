/*
 * Reads a role's members straight from the database, one query per call, into a map from member
 * row id to member name.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace LS.Controllers
{
    /// <summary>The Windows groups and users whose members hold a role (tsysRoleMembers).</summary>
    public static class RoleMemberController
    {
        public static Dictionary<int, string> GetAllRoleMembers(int roleId)
        {
            var members = new Dictionary<int, string>();
            // The role id goes in as a parameter rather than being joined into the SQL text.
            foreach (DataRow row in DB.ExecuteDataset("SELECT RoleMemberID, Member FROM tsysRoleMembers WHERE RoleID = @roleId ORDER BY Member",
                DB.NewDBParameter("@roleId", roleId)).Rows)
                members.Add(Convert.ToInt32(row["RoleMemberID"]), row["Member"].ToString());
            return members;
        }
    }
}
