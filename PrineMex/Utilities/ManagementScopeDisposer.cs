using System;
using System.Management;

namespace PrineMex.Utilities
{
    /// <summary>
    /// Holds a WMI scope for a using block, connected when it is made: where the connection fails,
    /// Error is set with the WMI status (Failed where WMI gave none). The scope's connection is let
    /// go on Dispose.
    /// </summary>
    public sealed class ManagementScopeDisposer : IDisposable
    {
        public ManagementScopeDisposer(string path)
        {
            Connect(new ManagementScope(path));
        }

        public ManagementScopeDisposer(string path, ConnectionOptions options)
        {
            Connect(new ManagementScope(path, options));
        }

        /// <summary>
        /// The namespace path (root\wmi) on the machine of another scope.
        /// </summary>
        public ManagementScopeDisposer(string namespacePath, ManagementScope machineScope, ConnectionOptions options)
        {
            if (machineScope == null)
            {
                Error = true;
                ErrorCode = ManagementStatus.Failed;
                return;
            }

            Connect(new ManagementScope(@"\\" + machineScope.Path.Server + @"\" + namespacePath, options));
        }

        public ManagementScope Scope { get; private set; }

        public bool Error { get; private set; }

        public ManagementStatus ErrorCode { get; private set; }

        private void Connect(ManagementScope scope)
        {
            Scope = scope;
            try
            {
                scope.Connect();
            }
            catch (ManagementException ex)
            {
                Error = true;
                ErrorCode = ex.ErrorCode;
            }
            catch (Exception ex) when (ex is UnauthorizedAccessException || ex is System.Runtime.InteropServices.COMException || ex is NotImplementedException || ex is PlatformNotSupportedException)
            {
                Error = true;
                ErrorCode = ManagementStatus.Failed;
            }
        }

        public void Dispose()
        {
            Scope = null;
        }
    }
}
