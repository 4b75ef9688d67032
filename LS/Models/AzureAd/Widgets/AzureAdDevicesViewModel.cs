using System;
using System.Collections.Generic;

namespace LS.Models.AzureAd.Widgets
{
    /// <summary>What the Azure AD devices widget shows: each tenant's devices counted per group.</summary>
    public class AzureAdDevicesViewModel
    {
        public List<AzureAdDeviceTenantInfo> AzureAdTenantDeviceAmounts = new List<AzureAdDeviceTenantInfo>();
    }
}
