/*
 * Registers the push-scan services as singletons, and Create calls it first. Interfaces map to
 * their classes, so consumers get those. ProcessAgentQueue and the jobs have no interface and are
 * registered under their own class, so code must resolve them by that class. Each resolve returns
 * the one instance the provider creates.
 */
using Microsoft.Extensions.DependencyInjection;
using PrineMex.BL;
using PrineMex.BL.CertificateScanning;
using PrineMex.BL.DriverScanning;
using PrineMex.BL.Echo;
using PrineMex.BL.HyperV;
using PrineMex.BL.WindowsCluster;
using PrineMex.DL;
using PrineMex.IBL;
using PrineMex.IBL.CertificateScanning;
using PrineMex.IBL.DriverScanning;
using PrineMex.IBL.ExtendedDisplay;
using PrineMex.IBL.HyperV;
using PrineMex.IBL.WindowsCluster;
using PrineMex.IDL;
using PrineMex.IDL.Echo;
using PrineMex.Interfaces;
using PrineMex.Jobs;
using Service.Jobs;

namespace PrineMex
{
    public static partial class ServiceRegistration
    {
        /// <summary>
        /// The import of agents' and LsPush's scans (PushScanning2) with the managers of its
        /// sections, the agent scan queue and their jobs.
        /// </summary>
        private static void AddPushScanning(IServiceCollection services)
        {
            services.AddSingleton<IPushScanning, PushScanning2>();
            services.AddSingleton<IMonitorScanner, MonitorScanner>();
            services.AddSingleton<IExtendedDisplayManager, Cloud.ExtendedDisplayManager>();
            services.AddSingleton<IHypervScanning, HyperV.HypervScanning>();
            services.AddSingleton<ISoftwareScanner, SoftwareScanner>();
            services.AddSingleton<ISqlServerManager, SqlServerManager>();
            services.AddSingleton<IWindowsClusterNodeManager, WindowsClusterNodeManager>();
            services.AddSingleton<IWindowsClusterLogManager, WindowsClusterLogManager>();
            services.AddSingleton<IHyperVLogManager, HyperVLogManager>();
            services.AddSingleton<INtlogMessageManager, NtlogMessageManager>();
            services.AddSingleton<ILsFallBackListManager, LsFallBackListManager>();
            services.AddSingleton<ILogonManager, LogonManager>();
            services.AddSingleton<IAssetManager, AssetManager>();
            services.AddSingleton<IAssetCustomManager, AssetCustomManager>();
            services.AddSingleton<IDriverScanningManager, DriverScanningManager>();
            services.AddSingleton<ICertificateScanningManager, CertificateScanningManager>();
            // EchoAssetRepository is registered under its own class, and IEchoAssetRepository is a
            // factory that returns that registration. Consumers of either therefore share one
            // instance instead of getting two with separate state.
            services.AddSingleton<EchoAssetRepository>();
            services.AddSingleton<IEchoAssetRepository>(provider => provider.GetRequiredService<EchoAssetRepository>());
            services.AddSingleton<IEchoManager, EchoManager>();
            services.AddSingleton<IIndirectScanRepository, IndirectScanRepository>();
            services.AddSingleton<ILastScanRepository, LastScanRepository>();
            services.AddSingleton<IAgentScanQueueManager, AgentScanQueueManager>();
            // ProcessAgentQueue and the four jobs below can only be resolved by their class, for
            // example GetRequiredService<LsFallBackJob>(). Any state they keep in fields lives as
            // long as the provider.
            services.AddSingleton<ProcessAgentQueue>();
            services.AddSingleton<QueueAgentScansFromDiskJob>();
            services.AddSingleton<ProcessAgentScanningQueueJob>();
            services.AddSingleton<GetScanFallBackFileJob>();
            services.AddSingleton<LsFallBackJob>();
        }
    }
}
