using System.Data;
using System.Linq;
using LS.DAL;
using LS.Models.Office365;

namespace LS.Controllers.Office365
{
    /// <summary>The users of the scanned Microsoft 365 organizations, as the user page's Microsoft 365 tab shows them.</summary>
    public static class Office365UserController
    {
        private static readonly Office365UserRepository Repository = new Office365UserRepository();

        /// <summary>The user with its organization, the domain of its UPN, its manager, mailboxes, groups, licences and plans; null where no scan found the UPN.</summary>
        public static Office365User GetAllUserData(string upn)
        {
            DataTable table = Repository.GetUser(upn);
            Office365User user = RowMapper.MapFirst<Office365User>(table);
            if (user == null) return null;
            user.Organization = new Office365OrganizationController(new Office365Repository()).GetAllOrganizationData(table.Rows[0]["TenantId"].ToString());
            user.Domain = user.Organization.Domains.FirstOrDefault(x => user.UserPrincipalName.EndsWith("@" + x.DomainName, System.StringComparison.OrdinalIgnoreCase));
            user.Mailboxes = RowMapper.MapAll<Office365Mailbox>(Repository.GetMailboxes(user.UserId));
            user.Groups = RowMapper.MapAll<Office365Group>(Repository.GetGroups(user.UserId));
            user.Licenses = RowMapper.MapAll<Office365License>(Repository.GetLicenses(user.UserId));
            user.AssignedPlans = RowMapper.MapAll<Office365AssignedPlan>(Repository.GetAssignedPlans(user.UserId));
            return user;
        }
    }
}
