/*
 * Windows releases as enum values that rise from Unknown upward, so a later release compares
 * greater than an earlier one.
 */
namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// Windows releases in the order they came out (Utils.GetWindowsVersion).
    /// </summary>
    public enum WindowsVersions
    {
        /// <summary>
        /// Unknown is 0, so it is the default of an unset value.
        /// </summary>
        Unknown,
        MicrosoftWindows2000,
        MicrosoftWindowsXP,
        MicrosoftWindowsServer2003,
        MicrosoftWindowsVista,
        MicrosoftWindowsServer2008,
        MicrosoftWindows7,
        MicrosoftWindowsServer2008R2,
        MicrosoftWindows8,
        MicrosoftWindowsServer2012,
        MicrosoftWindows81,
        MicrosoftWindowsServer2012R2,
        MicrosoftWindows10,
        MicrosoftWindowsServer2016
    }
}
