using System;
using System.Runtime.InteropServices;

namespace PrineMex.Win32
{
    public static partial class Winapi
    {
        [Flags]
        public enum SV_101_TYPES : uint
        {
            SV_TYPE_SERVER = 0x00000002
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SERVER_INFO_101
        {
            public int Platform_ID;
            public string Name;
            public int Version_Major;
            public int Version_Minor;
            public SV_101_TYPES Type;
            public string Comment;
        }

        /// <summary>
        /// The computers of a workgroup or domain that the network's browser lists (netapi32; on
        /// Mono on Linux the library is missing and the call throws DllNotFoundException).
        /// </summary>
        [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
        public static extern int NetServerEnum(string serverName, int level, out IntPtr buffer, int prefMaxLength, ref int entriesRead, ref int totalEntries, SV_101_TYPES serverType, string domain, IntPtr resumeHandle);
    }
}
