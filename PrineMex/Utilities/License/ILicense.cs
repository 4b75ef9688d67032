/*
 * The license as the service sees it: type, status, validation and feature access.
 */
namespace PrineMex.Utilities.License
{
    public interface ILicense
    {
        LicenseType Type { get; }
        LicenseStatus Status { get; }
        bool Validated { get; }
        string OrderReference { get; }
        bool HasAccessToFeatures();
    }
}
