using System.Security;

namespace Ralvorix.Scanning
{
    /// <summary>
    /// Opens a network folder with an account, so that files can be copied to it.
    /// </summary>
    public interface IFolderConnecter
    {
        void Connect(string path, string userName, SecureString password);
    }
}
