using PrineMex.DL;
using PrineMex.Domain;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.Echo
{
    public interface IEchoGroupManager
    {
        /// <summary>
        /// Whether an exclusive group (scanned by agents only) holds the asset, address or MAC; empty keys are not looked for.
        /// </summary>
        bool GetIsExclusive(string assetUnique, string ipAddress, string mac, IDbContext context);
        void CreateDefaultEchoGroup(AsServer asServer, DatabaseContext context);
    }
}
