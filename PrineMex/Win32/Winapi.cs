/*
 * The Windows network API calls of the service (netapi32). Where the library isn't there (Mono
 * on Linux) the calls answer as a machine outside any domain does.
 */
using System;
using System.Runtime.InteropServices;

namespace PrineMex.Win32
{
    public static partial class Winapi
    {
        private enum NetSetupJoinStatus
        {
            NetSetupUnknownStatus = 0,
            NetSetupUnjoined,
            NetSetupWorkgroupName,
            NetSetupDomainName
        }

        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int NetGetJoinInformation(string server, out IntPtr domain, out NetSetupJoinStatus status);

        [DllImport("netapi32.dll")]
        public static extern int NetApiBufferFree(IntPtr buffer);

        /// <summary>
        /// The NetBIOS name of the domain this machine is joined to; empty when it is in a
        /// workgroup or the call fails.
        /// </summary>
        public static string GetCurrentNetBiosDomainAPI()
        {
            return GetJoinInformation(out var status) is string name && status == NetSetupJoinStatus.NetSetupDomainName ? name : string.Empty;
        }

        public static bool IsInDomain()
        {
            GetJoinInformation(out var status);
            return status == NetSetupJoinStatus.NetSetupDomainName;
        }

        private static string GetJoinInformation(out NetSetupJoinStatus status)
        {
            status = NetSetupJoinStatus.NetSetupUnknownStatus;
            var buffer = IntPtr.Zero;
            try
            {
                if (NetGetJoinInformation(null, out buffer, out status) != 0)
                    return null;
                return Marshal.PtrToStringUni(buffer);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                status = NetSetupJoinStatus.NetSetupUnknownStatus;
                return null;
            }
            finally
            {
                if (buffer != IntPtr.Zero)
                    NetApiBufferFree(buffer);
            }
        }
    }
}
