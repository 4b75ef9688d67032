using PrineMex.IDL.Linux;

namespace PrineMex.DL.Linux
{
    /// <summary>
    /// The LinuxSystem rows of assets (tblLinuxSystem).
    /// </summary>
    public class LinuxSystemRepository : AssetDetailRepository<Domain.Linux.LinuxSystem>, ILinuxSystemRepository
    {
        public LinuxSystemRepository()
            : base("tblLinuxSystem", "OsRelease", "LastChanged")
        {
        }
    }
}
