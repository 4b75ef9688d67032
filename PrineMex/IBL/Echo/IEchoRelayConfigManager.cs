/*
 * Reads, creates and updates a scanning server's Echo relay configuration, and requests relay
 * validation; implementations must be disposed.
 */
using System;
using PrineMex.DL;
using PrineMex.Domain;
using PrineMex.Domain.Echo;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.Echo
{
    public interface IEchoRelayConfigManager : IDisposable
    {
        EchoRelayConfig GetEchoRelayConfig(IDbContext context, string servername);
        /// <summary>
        /// Needs the concrete DatabaseContext, while the other members take any IDbContext.
        /// </summary>
        void CreateEchoRelayConfig(Guid assetState, AsServer asServer, DatabaseContext context);
        void UpdateRelayConfig(EchoRelayConfig relayConfig, IDbContext context);
        void RequestRelayValidation(IDbContext context, bool requestOverride);
    }
}
