// Stand-in for opening a Windows network share (SMB) on the machines that packages are deployed to,
// which can't be had here. Every share answers as one that can't be reached does.
using System.IO;
using System.Security;

namespace Ralvorix.Scanning
{
    public class FolderConnecter : IFolderConnecter
    {
        public void Connect(string path, string userName, SecureString password)
        {
            throw new IOException($"The network path was not found: {path}");
        }
    }
}
