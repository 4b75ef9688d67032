using System;
using PrineMex.DL;
using PrineMex.Domain;
using PrineMex.Domain.Echo;

namespace PrineMex.IBL.Echo
{
    public interface IEchoRelayConfigManager : IDisposable
    {
        EchoRelayConfig GetEchoRelayConfig(DatabaseContext context, string servername);
        void CreateEchoRelayConfig(Guid assetState, AsServer asServer, DatabaseContext context);
    }
}
