/*
 * Five status values; InvalidKey has value 0, so it is the default.
 */
namespace Ralvorix.GatherLogs.Enums
{
    public enum LicenseStatus
    {
        InvalidKey,
        ValidKey,
        ExpiredKey,
        Banned,
        Unauthorised
    }
}
