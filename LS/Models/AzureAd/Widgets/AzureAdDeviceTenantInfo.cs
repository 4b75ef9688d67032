using System;
using System.Collections.Generic;

namespace LS.Models.AzureAd.Widgets
{
    /// <summary>A tenant's Azure AD devices counted per group, as the Azure AD devices widget shows them.</summary>
    public class AzureAdDeviceTenantInfo
    {
        public Guid TenantId;
        public string TenantName;
        public List<AzureAdDeviceAmountPerGroup> DeviceAmountsPerGroup = new List<AzureAdDeviceAmountPerGroup>();
    }
}
