/*
 * Maps VMware Tools status names from vSphere to English words. Each of the three methods handles
 * one status property by exact, case-sensitive matching.
 */
namespace LS
{
    /// <summary>The VMware Tools states of a virtual machine as the vSphere API names them, in words.</summary>
    public static class VmwareTools
    {
        /// <summary>
        /// Maps whether the tools are running in the guest.
        /// </summary>
        public static string ToolsRunningStatus(string status)
        {
            switch (status)
            {
                case "guestToolsRunning": return "Running";
                case "guestToolsNotRunning": return "Not running";
                case "guestToolsExecutingScripts": return "Executing scripts";
                // Any other value, null included, comes back unchanged, so a status name without a
                // case here still shows as it is.
                default: return status;
            }
        }

        /// <summary>
        /// Maps how the installed tools version compares with the host's: current, upgradable,
        /// unmanaged, outside the supported range, or blocked.
        /// </summary>
        public static string ToolsVersionStatus(string status)
        {
            switch (status)
            {
                case "guestToolsCurrent": return "Current";
                case "guestToolsNeedUpgrade": return "Upgrade needed";
                case "guestToolsNotInstalled": return "Not installed";
                case "guestToolsUnmanaged": return "Unmanaged";
                case "guestToolsTooOld": return "Too old";
                case "guestToolsTooNew": return "Too new";
                case "guestToolsSupportedOld": return "Supported, older";
                case "guestToolsSupportedNew": return "Supported, newer";
                case "guestToolsBlacklisted": return "Blacklisted";
                default: return status;
            }
        }

        /// <summary>
        /// Maps the status names that start with tools rather than guestTools; unknown names again
        /// pass through unchanged.
        /// </summary>
        public static string ToolsStatus(string status)
        {
            switch (status)
            {
                case "toolsOk": return "OK";
                case "toolsOld": return "Old";
                case "toolsNotRunning": return "Not running";
                case "toolsNotInstalled": return "Not installed";
                default: return status;
            }
        }
    }
}
