/*
 * Four states numbered from zero, so NotConfigured is the default value.
 */
namespace PrineMex.VproAmt
{
    public enum ProvisioningState
    {
        NotConfigured = 0,
        SetupInProgress = 1,
        Configured = 2,
        Unknown = 3
    }
}
