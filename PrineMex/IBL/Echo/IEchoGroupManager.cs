using PrineMex.DL;
using PrineMex.Domain;

namespace PrineMex.IBL.Echo
{
    public interface IEchoGroupManager
    {
        void CreateDefaultEchoGroup(AsServer asServer, DatabaseContext context);
    }
}
