/*
 * Builds the Azure AD devices model from AzureAdUsers.Members, which yields one row per device per
 * group it belongs to (devices in no group come under an empty group name), then groups those rows
 * by tenant and by group name.
 */
using System;
using System.Linq;
using LS.Models.AzureAd.Widgets;

namespace LS.Widgets
{
    /// <summary>The Azure AD devices widget: the devices of each active tenant counted per group, with how many are enabled.</summary>
    public static class AzureAdDevices
    {
        public static AzureAdDevicesViewModel Load(object sender, EventArgs e)
        {
            var model = new AzureAdDevicesViewModel();
            // A device in two groups is counted in both groups' totals. Enabled counts the rows
            // whose AccountEnabled converts to true, so a group of three devices with two enabled
            // gives Total 3 and Enabled 2.
            foreach (var tenant in AzureAdUsers.Members("tblAzureAdDevice", "AzureAdDeviceId").GroupBy(row => new { TenantId = new Guid(row["TenantId"].ToString()), TenantName = row["TenantName"].ToString() }))
                model.AzureAdTenantDeviceAmounts.Add(new AzureAdDeviceTenantInfo
                {
                    TenantId = tenant.Key.TenantId,
                    TenantName = tenant.Key.TenantName,
                    DeviceAmountsPerGroup = tenant.GroupBy(row => row["GroupName"].ToString()).Select(group => new AzureAdDeviceAmountPerGroup
                    {
                        GroupName = group.Key,
                        Total = group.Count(),
                        Enabled = group.Count(row => Convert.ToBoolean(row["AccountEnabled"]))
                    }).ToList()
                });
            return model;
        }
    }
}
