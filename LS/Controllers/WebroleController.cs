using System;
using System.Collections.Generic;
using System.Data;

namespace LS.Controllers
{
    /// <summary>The roles of the web console (tsysroles) with the Windows groups and users that hold them (tsysRoleMembers).</summary>
    public static class WebroleController
    {
        public static Dictionary<int, Models.WebRole> GetCachedWebRoles()
        {
            var roles = new Dictionary<int, Models.WebRole>();
            foreach (DataRow row in DB.ExecuteDataset("SELECT roleid, name FROM tsysroles ORDER BY name").Rows)
            {
                int id = Convert.ToInt32(row["roleid"]);
                roles.Add(id, new Models.WebRole { RoleID = id, Name = row["name"].ToString(), Members = new List<string>(RoleMemberController.GetAllRoleMembers(id).Values) });
            }
            return roles;
        }
    }
}
