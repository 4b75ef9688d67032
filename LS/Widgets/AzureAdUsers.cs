using System;
using System.Data;
using System.Linq;
using LS.Models.ViewModels.AzureAd;

namespace LS.Widgets
{
    /// <summary>
    /// The Azure AD users widget: the users of each active tenant (tblAzureAdTenant, through the scanning target that
    /// scans it) counted per group they are members of (tblAzureAdGroupMember; those of none under an empty name),
    /// with how many of them are enabled.
    /// </summary>
    public static class AzureAdUsers
    {
        public static AzureAdUsersViewModel Load(object sender, EventArgs e)
        {
            var model = new AzureAdUsersViewModel();
            foreach (var tenant in Members("tblAzureAdUser", "AzureAdUserId").GroupBy(row => new { TenantId = new Guid(row["TenantId"].ToString()), TenantName = row["TenantName"].ToString() }))
                model.AzureAdTenantUserAmounts.Add(new AzureAdUserTenantInfo
                {
                    TenantId = tenant.Key.TenantId,
                    TenantName = tenant.Key.TenantName,
                    UserAmountsPerGroup = tenant.GroupBy(row => row["GroupName"].ToString()).Select(group => new AzureAdUserAmountPerGroup
                    {
                        GroupName = group.Key,
                        Total = group.Count(),
                        Enabled = group.Count(row => Convert.ToBoolean(row["AccountEnabled"]))
                    }).ToList()
                });
            return model;
        }

        /// <summary>The users or devices (<paramref name="table"/>) of the active tenants, once for each group they are in
        /// (<paramref name="member"/>: their column of tblAzureAdGroupMember), by tenant and group name.</summary>
        internal static DataRow[] Members(string table, string member)
        {
            return DB.ExecuteDataset(@"SELECT tblAzureAdTenant.TenantId, tblAzureAdTenant.Name AS TenantName, COALESCE(tblAzureAdGroup.Name, '') AS GroupName, " + table + @".AccountEnabled
                FROM tblAzureAdTenant INNER JOIN " + table + " ON " + table + @".AzureAdScanningTargetId = tblAzureAdTenant.AzureAdScanningTargetId
                LEFT OUTER JOIN tblAzureAdGroupMember ON tblAzureAdGroupMember." + member + " = " + table + @".Id
                LEFT OUTER JOIN tblAzureAdGroup ON tblAzureAdGroup.Id = tblAzureAdGroupMember.AzureAdGroupId
                WHERE tblAzureAdTenant.IsActive = 1 ORDER BY tblAzureAdTenant.Name, GroupName").Select();
        }
    }
}
