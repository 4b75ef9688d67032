using System;
using System.Data;
using LS.DAL;
using LS.Models.AzureAd;

namespace LS.Controllers
{
    /// <summary>The Entra ID (Azure AD) users that the user page's tabs show.</summary>
    public partial class AzureAdController
    {
        /// <summary>The user with its manager, the users it manages and its groups; null where no scan found the UPN.</summary>
        public AzureAdUser GetAzureAdUserByUpn(string upn)
        {
            DataTable table = _repository.GetAzureAdUserByUpn(upn);
            AzureAdUser user = RowMapper.MapFirst<AzureAdUser>(table);
            if (user == null) return null;
            if (table.Rows[0]["ManagerId"] != DBNull.Value)
                user.Manager = RowMapper.MapFirst<AzureAdUser>(_repository.GetAzureAdUserById(Convert.ToInt32(table.Rows[0]["ManagerId"])));
            user.Subordinates = RowMapper.MapAll<AzureAdUser>(_repository.GetSubordinates(user.AzureAdUserId));
            user.AdGroups = RowMapper.MapAll<AzureAdGroup>(_repository.GetAzureAdUserGroups(user.AzureAdUserId));
            return user;
        }

        public AzureAdTenantIdAndName GetTenantIdAndNameByAdObjectId(int azureAdUserId)
        {
            return RowMapper.MapFirst<AzureAdTenantIdAndName>(_repository.GetTenantIdAndNameByAdObjectId(azureAdUserId));
        }
    }
}
