/*
 * Stand-in for System.DirectoryServices.AccountManagement (not in Mono): a context on a domain's
 * directory server. None can be opened on this machine (see stubs/ActiveDirectory).
 */
namespace System.DirectoryServices.AccountManagement
{
    public class PrincipalContext : IDisposable
    {
        /// <summary>The name of the directory server the context is bound to.</summary>
        public string Name { get; }

        public void Dispose()
        {
        }
    }

    /// <summary>The directory server could not be contacted.</summary>
    public class PrincipalServerDownException : Exception
    {
        public PrincipalServerDownException(string message)
            : base(message)
        {
        }
    }
}
