/*
 * Two environments: Production (0) and Staging (1), by default enum numbering.
 */
namespace LS.Enums
{
    public enum ConfigurationEnvironment
    {
        Production,
        Staging
    }
}
