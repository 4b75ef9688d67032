/*
 * Maps an OS code to a WindowsVersions value by its major and minor version, a trailing S choosing
 * the server release where the version has one.
 */
using PrineMex.Domain.Enums;

namespace PrineMex.Utilities
{
    public static partial class Utils
    {
        /// <summary>
        /// The Windows release of an OS code: its version number ("6.1.7601"), with S at its end for
        /// a server ("6.1.7601S" is Windows Server 2008 R2); Unknown for other codes.
        /// </summary>
        public static WindowsVersions GetWindowsVersion(string osCode)
        {
            // Null becomes empty, which has fewer than two parts and so gives Unknown.
            var code = (osCode ?? string.Empty).Trim();
            bool server = code.EndsWith("S", System.StringComparison.OrdinalIgnoreCase);
            // Every trailing S is stripped before splitting; only the first two parts form the
            // key, so "10.0.17763S" gives "10.0" and, with server set, MicrosoftWindowsServer2016
            // whatever the build.
            var parts = code.TrimEnd('S', 's').Split('.');
            switch (parts.Length >= 2 ? parts[0] + "." + parts[1] : string.Empty)
            {
                // The 5.x cases ignore the server mark.
                case "5.0": return WindowsVersions.MicrosoftWindows2000;
                case "5.1": return WindowsVersions.MicrosoftWindowsXP;
                case "5.2": return WindowsVersions.MicrosoftWindowsServer2003;
                case "6.0": return server ? WindowsVersions.MicrosoftWindowsServer2008 : WindowsVersions.MicrosoftWindowsVista;
                case "6.1": return server ? WindowsVersions.MicrosoftWindowsServer2008R2 : WindowsVersions.MicrosoftWindows7;
                case "6.2": return server ? WindowsVersions.MicrosoftWindowsServer2012 : WindowsVersions.MicrosoftWindows8;
                case "6.3": return server ? WindowsVersions.MicrosoftWindowsServer2012R2 : WindowsVersions.MicrosoftWindows81;
                case "10.0": return server ? WindowsVersions.MicrosoftWindowsServer2016 : WindowsVersions.MicrosoftWindows10;
                default: return WindowsVersions.Unknown;
            }
        }
    }
}
