using System;
using System.Management;

namespace PrineMex.Utilities
{
    /// <summary>
    /// Holds a WMI scope for a using block; the scope's connection is let go on Dispose.
    /// </summary>
    public sealed class ManagementScopeDisposer : IDisposable
    {
        public ManagementScopeDisposer(string path)
        {
            Scope = new ManagementScope(path);
        }

        public ManagementScopeDisposer(string path, ConnectionOptions options)
        {
            Scope = new ManagementScope(path, options);
        }

        public ManagementScope Scope { get; private set; }

        public void Dispose()
        {
            Scope = null;
        }
    }
}
