/*
 * Adds the cleanup settings cache and the Azure AD scanning targets cache to the configuration.
 */
using PrineMex.BL.DatabaseCache;
using PrineMex.Domain.AzureAd;

namespace PrineMex.BL
{
    public partial interface IScanConfig
    {
        CleanupConfigurationCache CleanupConfigurationCache { get; }
        TargetCache<AzureAdScanningTarget> AzureAdScanningTargetCache { get; }
    }
}
