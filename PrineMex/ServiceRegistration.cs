/*
 * The service's one container: the shared configuration, data layer, clock, queues and managers
 * as singletons. Build makes the provider and points the static locators (DiContainer,
 * RepositoryBuilder) at it.
 */
using Microsoft.Extensions.DependencyInjection;
using PrineMex.BL;
using PrineMex.BL.Configuration;
using PrineMex.BL.Echo;
using PrineMex.BL.Helper;
using PrineMex.BL.Jobs;
using PrineMex.BL.Privacy;
using PrineMex.Cloud;
using PrineMex.Domain;
using PrineMex.Domain.Lec;
using PrineMex.IBL.Configuration;
using PrineMex.IBL.Echo;
using PrineMex.IBL.Privacy;
using PrineMex.LECServiceAgent.Interfaces.IBL;
using Ralvorix.Scanning;
using Ralvorix.Scanning.Helper;
using PrineMex.Config;
using PrineMex.DL;
using PrineMex.DL.Infrastructure;
using PrineMex.Deployment;
using PrineMex.Helper;
using PrineMex.IBL;
using PrineMex.IDL;
using PrineMex.IDL.AutoUpdate;
using PrineMex.IDL.Lec;
using Ralvorix.EF.Toolkit;
using PrineMex.IBL.ResourceApi;
using PrineMex.Jobs;
using PrineMex.Interfaces;
using PrineMex.Queue;
using PrineMex.Threading;
using PrineMex.Utilities;
using PrineMex.Utilities.DateSources;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Jobs;
using PrineMex.Utilities.Sql;
using PrineMex.Utilities.Wmi;

namespace PrineMex
{
    public static partial class ServiceRegistration
    {
        /// <summary>
        /// Returns the registrations without building a provider, so a caller can still add or
        /// replace entries before passing the collection to Build. Every entry here is a singleton:
        /// the provider makes at most one instance per registration and hands that same object to
        /// every consumer for its whole lifetime. Any state these classes keep in fields is
        /// therefore shared by all threads that use them.
        /// </summary>
        public static IServiceCollection Create()
        {
            // Beyond the provider's own built-in services, every constructor dependency of the
            // classes below must be registered in this method or in AddPushScanning. Otherwise
            // resolving that class throws InvalidOperationException.
            var services = new ServiceCollection();
            // None of the service types that AddPushScanning adds is registered again in this
            // method. Calling it first or last therefore does not change what any service resolves
            // to.
            AddPushScanning(services);
            // ScanConfiguration is registered under its own class, and IScanConfig is a factory
            // that returns that registration, so both resolve to one object. Registering
            // IScanConfig with ScanConfiguration as its implementation would make a second,
            // separate instance with its own state.
            services.AddSingleton<ScanConfiguration>();
            services.AddSingleton<IScanConfig>(provider => provider.GetRequiredService<ScanConfiguration>());
            // DB.Instance is read when Create runs, not when IDB is first resolved, and the
            // provider hands out that existing object. An instance passed in this way is not
            // disposed when the provider is disposed.
            services.AddSingleton<IDB>(DB.Instance);
            services.AddSingleton<IDateTimeService, DateTimeService>();
            services.AddSingleton<IJobRunner, JobRunner>();
            services.AddSingleton<ISqlRepository, SqlRepository>();
            services.AddSingleton<ISystemConfigRepository, SystemConfigRepository>();
            // There is one ComputerWaitQueue and one IpWaitQueue per provider, so every class that
            // takes these interfaces works on the same queue.
            services.AddSingleton<IComputerWaitQueue, ComputerWaitQueue>();
            services.AddSingleton<IIpWaitQueue, IpWaitQueue>();
            services.AddSingleton<IProcessTableManager, ProcessTableManager>();
            services.AddSingleton<IThreadListManager, ThreadListManager>();
            services.AddSingleton<IThreadFactory, ThreadFactory>();
            services.AddSingleton<IScanningBase, ScanErrorRecorder>();
            services.AddSingleton<ISystemConfig, SystemConfigManager>();
            services.AddSingleton<IAsServerManager, AsServerManager>();
            // EchoRelayConfigManager is one object behind two interfaces:
            // IEchoRelayConfigManagerFactory here and IEchoRelayConfigManager in the svc-start
            // group. Both factories look up this concrete registration.
            services.AddSingleton<EchoRelayConfigManager>();
            services.AddSingleton<IEchoRelayConfigManagerFactory>(provider => provider.GetRequiredService<EchoRelayConfigManager>());
            services.AddSingleton<IEchoGroupManager, EchoGroupManager>();
            services.AddSingleton<IPrivacyManager, PrivacyManager>();
            services.AddSingleton<ICleanupConfigurationManager, CleanupConfigurationManager>();
            services.AddSingleton<IFirstRunManager, FirstRunManager>();
            services.AddSingleton<IInitialPushManager, InitialPushManager>();
            services.AddSingleton<IMuiCacheManager, MuiCacheManager>();
            services.AddSingleton<IAssetRadarManager, AssetRadarManager>();
            services.AddSingleton<IAssetFactory, AssetFactory>();
            services.AddSingleton<UpgradeActionManager>();
            services.AddSingleton<VerifyAndUpdateAgentVersions>();
            // CloudService is one instance behind five interfaces: the four below and
            // ICloudUnlinkingManager in the svc-cleanup group. Factory registrations run on first
            // resolve, after Build, so a forwarding line may sit before or after the registration
            // it forwards to.
            services.AddSingleton<CloudService>();
            services.AddSingleton<ICloudApiManager>(provider => provider.GetRequiredService<CloudService>());
            services.AddSingleton<ICloudSyncStatusManager>(provider => provider.GetRequiredService<CloudService>());
            services.AddSingleton<ILecConnectionManager>(provider => provider.GetRequiredService<CloudService>());
            services.AddSingleton<IResourceApiManager>(provider => provider.GetRequiredService<CloudService>());
            services.AddSingleton<IWmiScanningManager, WmiScanningManager>();
            services.AddSingleton<IDatabaseUpdater, DatabaseUpdater>();
            // Job classes registered under their own type, here and in the groups below, have no
            // interface and are resolved by that type. Being singletons, each returns the same
            // object on every resolve.
            services.AddSingleton<ServiceStatusJob>();
            services.AddSingleton<LogThreadsJob>();
            services.AddSingleton<AlignCloudInstallationDetailsJob>();
            // svc-deploy
            services.AddSingleton<ITaskHandler, TaskHandler>();
            services.AddSingleton<IFolderConnecter, FolderConnecter>();
            services.AddSingleton<PackageDeployer>();
            services.AddSingleton<DeploymentScheduleJob>();
            services.AddSingleton<DeploymentScheduleStarterJob>();
            services.AddSingleton<DeploymentDeployerJob>();
            services.AddSingleton<DeploymentWaitForDeployerJob>();
            services.AddSingleton<DeploymentProcessJob>();
            // svc-upgrade
            services.AddSingleton<IDbContextFactory, PrineMex.DL.Toolkit.DbContextFactory>();
            services.AddSingleton<ICloudSiteInstallationRepository, CloudSiteInstallationRepository>();
            services.AddSingleton<IAutoUpdateConfigRepository, AutoUpdateConfigRepository>();
            services.AddSingleton<ICloudConfigurationRepository, CloudConfigurationRepository>();
            services.AddSingleton<IGatedMigrationRepository, GatedMigrationRepository>();
            // svc-ipscan
            services.AddSingleton<IMemoryHelper, MemoryHelper>();
            services.AddSingleton<ISsdpDiscovery, SsdpDiscovery>();
            services.AddSingleton<PrineMex.IBL.Recognition.IRecognitionManager, PrineMex.BL.Recognition.RecognitionManager>();
            services.AddSingleton<PrineMex.Recognition.IScannedAssetRecognitionManager, PrineMex.Recognition.ScannedAssetRecognitionManager>();
            services.AddSingleton<PrineMex.IBL.AssetChangeLog.IAssetChangeTracker, PrineMex.BL.AssetChangeLog.AssetChangeTracker>();
            services.AddSingleton<PrineMex.IBL.Credentials.IScannedCredentialsManager, PrineMex.BL.Credentials.ScannedCredentialsManager>();
            services.AddSingleton<ICredentialScanner, PrineMex.BL.Credentials.CredentialScanner>();
            services.AddSingleton<PrineMex.IBL.DuplicateMerging.IDuplicateChecker, PrineMex.BL.DuplicateMerging.DuplicateChecker>();
            services.AddSingleton<PrineMex.IBL.SNMP.ISnmpInterfaceManager, PrineMex.BL.SNMP.SnmpInterfaceManager>();
            services.AddSingleton<IAssetMacAddressManager, AssetMacAddressManager>();
            services.AddSingleton<IAssetNetworkManager, AssetNetworkManager>();
            services.AddSingleton<ISystemScanQueueRepository, SystemScanQueueRepository>();
            services.AddSingleton<IScanningQueueStatusRepository, ScanningQueueStatusRepository>();
            services.AddSingleton<PrineMex.IBL.NetworkDiscovery.OT.IDeduplicationManagerOT, PrineMex.BL.NetworkDiscovery.OT.DeduplicationManagerOT>();
            services.AddSingleton<PrineMex.IBL.CatalogSoftware.ICatalogSoftwareManager, PrineMex.BL.CatalogSoftware.CatalogSoftwareManager>();
            services.AddSingleton<PrineMex.Mac.IMacRepository, PrineMex.Mac.MacRepository>();
            services.AddSingleton<PrineMex.IBL.Softwares.ISoftwareUniManager, PrineMex.BL.Softwares.SoftwareUniManager>();
            services.AddSingleton<PrineMex.IBL.Linux.ILinuxScanningManager, PrineMex.BL.Linux.LinuxScanningManager>();
            services.AddSingleton<PrineMex.IBL.Vmware.IVCenterManager, PrineMex.BL.Vmware.VCenterManager>();
            services.AddSingleton<PrineMex.IBL.Vmware.IEsxiManager, PrineMex.BL.Vmware.EsxiManager>();
            services.AddSingleton<IComputerScanning, ComputerScanning>();
            services.AddSingleton<SsdpDiscoveryJob>();
            services.AddSingleton<DispatchJob>();
            // svc-misc
            services.AddSingleton<PrineMex.IBL.ActiveDirectory.ILdapConnectionCreator, PrineMex.BL.ActiveDirectory.LdapConnectionCreator>();
            services.AddSingleton<PrineMex.IBL.ActiveDirectory.IAdComputerManager, PrineMex.BL.ActiveDirectory.AdComputerManager>();
            services.AddSingleton<PrineMex.Domain.Scanning.IAdsiScheduleScanning, AdsiScheduleScanner>();
            services.AddSingleton<IScanFileManager, RelayScanFileManager>();
            services.AddSingleton<PrineMex.IBL.Helper.ISystemInfoHelper, SystemInfoHelper>();
            services.AddSingleton<ILocalInstallationNotificationManager, LocalInstallationNotificationManager>();
            services.AddSingleton<SynchronizeEchoAssetsJob>();
            services.AddSingleton<PrineMex.IBL.Helper.IFirstRunHelper, FirstRunHelper>();
            services.AddSingleton<PrineMex.IDL.ScanningTargets.IVMwareWorkspaceOneUemScanningTargetRepository, PrineMex.DL.ScanningTargets.VMwareWorkspaceOneUemScanningTargetRepository>();
            services.AddSingleton<PrineMex.IBL.VMwareWorkspaceOneUem.IVMwareWorkspaceOneUemManager, PrineMex.BL.VMwareWorkspaceOneUem.VMwareWorkspaceOneUemManager>();
            services.AddSingleton<VMwareWorkspaceOneUemScanningJob>();
            services.AddSingleton<PrineMex.IDL.ScanningTargets.IChromeOsScanningTargetRepository, PrineMex.DL.ScanningTargets.ChromeOsScanningTargetRepository>();
            services.AddSingleton<IChromeOsManager, PrineMex.BL.ChromeOs.ChromeOsManager>();
            services.AddSingleton<IScanHistory, ScanHistory>();
            services.AddSingleton<ChromeOsScanningJob>();
            services.AddSingleton<IAssetRepository, AssetRepository>();
            services.AddSingleton<IDynamicGroupRepository, DynamicGroupRepository>();
            services.AddSingleton<PrineMex.IDL.PerformanceCounters.IPerformanceCounterTargetScanRepository, PrineMex.DL.PerformanceCounters.PerformanceCounterTargetScanRepository>();
            services.AddSingleton<PrineMex.IDL.PerformanceCounters.IPerformanceCountersScanRepository, PrineMex.DL.PerformanceCounters.PerformanceCountersScanRepository>();
            services.AddSingleton<IPerformanceCounterScanning, PerformanceCounterScanning>();
            services.AddSingleton<PerformanceCounterScanningJob>();
            // svc-ipmaster
            services.AddSingleton<IpMasterJob>();
            // svc-ad
            services.AddSingleton<IActiveDirectory, ActiveDirectory>();
            // svc-eventlog
            services.AddSingleton<System.Collections.Concurrent.ConcurrentQueue<EventAlert>>();
            services.AddSingleton<IEventLogScanning, EventLogScanning>();
            services.AddSingleton<EventLogScheduleJob>();
            // svc-recog
            services.AddSingleton<IAssetCustomRepository, AssetCustomRepository>();
            services.AddSingleton<PrineMex.IDL.Linux.ILinuxSystemRepository, PrineMex.DL.Linux.LinuxSystemRepository>();
            services.AddSingleton<PrineMex.IDL.Mac.IMacOsInfoRepository, PrineMex.DL.Mac.MacOsInfoRepository>();
            services.AddSingleton<PrineMex.IDL.ChromeOs.IChromeOsRepository, PrineMex.DL.ChromeOs.ChromeOsRepository>();
            services.AddSingleton<PrineMex.IDL.Recognition.ICatalogOsRepository, PrineMex.DL.Recognition.CatalogOsRepository>();
            // svc-warranty
            services.AddSingleton<IRegistryManager, RegistryManager>();
            // Three warranty scanners are registered under the same interface as ready-made
            // instances, one per WarrantyManufacturer value. A constructor taking
            // IEnumerable<IWarrantyScanner> receives all three in this order. One asking for a
            // single IWarrantyScanner gets only the last one registered, the Lenovo entry.
            services.AddSingleton<Ralvorix.WarrantyScanning.IWarrantyScanner>(new Stubs.WarrantySites.UnreachableWarrantyScanner(Ralvorix.WarrantyScanning.WarrantyManufacturer.Hp));
            services.AddSingleton<Ralvorix.WarrantyScanning.IWarrantyScanner>(new Stubs.WarrantySites.UnreachableWarrantyScanner(Ralvorix.WarrantyScanning.WarrantyManufacturer.Hpe));
            services.AddSingleton<Ralvorix.WarrantyScanning.IWarrantyScanner>(new Stubs.WarrantySites.UnreachableWarrantyScanner(Ralvorix.WarrantyScanning.WarrantyManufacturer.Lenovo));
            services.AddSingleton<IWarrantyScannerFactory, PrineMex.WarrantyScanning.WarrantyScannerFactory>();
            // global:: selects the WarrantyScanner class of the global namespace, so the name
            // cannot be taken for a type of the same name inside the PrineMex namespaces.
            services.AddSingleton<IWarrantyScanning, global::WarrantyScanner>();
            // svc-citrix
            services.AddSingleton<PrineMex.IBL.Citrix.ICitrixManager, PrineMex.BL.Citrix.CitrixManager>();
            services.AddSingleton<PrineMex.Utilities.Citrix.ICitrixClient, PrineMex.Utilities.Citrix.CitrixClient>();
            services.AddSingleton<ICitrixScanning, CitrixScanning>();
            // svc-mail (helpdesk mail)
            services.AddSingleton<PrineMex.IDL.Helpdesk.IEmailAccountRepository, PrineMex.DL.Helpdesk.EmailAccountRepository>();
            services.AddSingleton<PrineMex.BL.Mailing.MailProcessing>();
            services.AddSingleton<MailProcessingJob>();
            // svc-start
            services.AddSingleton<IEchoRelayConfigManager>(provider => provider.GetRequiredService<EchoRelayConfigManager>());
            services.AddSingleton<RelayJob>();
            services.AddSingleton<UpgradeManager>();
            services.AddSingleton<PrineMex.Domain.Scanning.IActiveScanning, ActiveScanning>();
            services.AddSingleton<IScanProgress, ScanProgress>();
            services.AddSingleton<IScanProgressManager, ScanProgressManager>();
            // svc-cleanup
            services.AddSingleton<WarrantyScanJob>();
            services.AddSingleton<AdsiScheduleJob>();
            services.AddSingleton<ScanProgressJob>();
            services.AddSingleton<ConfigRefreshJob>();
            services.AddSingleton<SyncNetworkInterfacesJob>();
            services.AddSingleton<PrineMex.IBL.Softwares.ISoftwareManager, PrineMex.BL.Softwares.SoftwareManager>();
            services.AddSingleton<PrineMex.IBL.Softwares.ISoftwareHistoryManager, PrineMex.BL.Softwares.SoftwareHistoryManager>();
            services.AddSingleton<PrineMex.IBL.DatabaseCleaning.IDuplicatesCleanup, Service.DatabaseCleaning.DuplicatesCleanup>();
            services.AddSingleton<Service.Jobs.DuplicateCleanupJob>();
            // ICloudUnlinkingManager returns the same CloudService object as the cloud interfaces
            // registered earlier in this method.
            services.AddSingleton<ICloudUnlinkingManager>(provider => provider.GetRequiredService<CloudService>());
            services.AddSingleton<PrineMex.IBL.Recognition.INegotiatedTermsManager, PrineMex.BL.Recognition.NegotiatedTermsManager>();
            services.AddSingleton<PrineMex.IDL.Recognition.IDeviceRecognitionRepository, PrineMex.DL.Recognition.DeviceRecognitionRepository>();
            // IAsServerRepository gets the AsServerManager singleton behind IAsServerManager, cast
            // to its class. This holds only while IAsServerManager stays registered as
            // AsServerManager or a class derived from it; otherwise resolving IAsServerRepository
            // throws InvalidCastException.
            services.AddSingleton<PrineMex.IDL.IAsServerRepository>(provider => (AsServerManager)provider.GetRequiredService<IAsServerManager>());
            services.AddSingleton<IAssetRadarDeviceRepository, AssetRadarDeviceRepository>();
            services.AddSingleton<IAssetUserRelationManager, AssetUserRelationManager>();
            services.AddSingleton<PrineMex.IBL.ActiveDirectory.IAdUserManager, PrineMex.BL.ActiveDirectory.AdUserManager>();
            services.AddSingleton<PrineMex.IBL.ActiveDirectory.IAdGroupManager, PrineMex.BL.ActiveDirectory.AdGroupManager>();
            services.AddSingleton<PrineMex.IBL.WindowsCluster.IWindowsClusterManager, PrineMex.BL.WindowsCluster.WindowsClusterManager>();
            services.AddSingleton<PrineMex.IBL.HyperV.IHyperVGuestManager, PrineMex.BL.HyperV.HyperVGuestManager>();
            services.AddSingleton<PrineMex.IBL.AzureAd.IAzureAdManager, PrineMex.BL.AzureAd.AzureAdManager>();
            services.AddSingleton<PrineMex.IBL.UniTables.IUniTableManager, PrineMex.BL.UniTables.UniTableManager>();
            services.AddSingleton<ILapsCredentialManager, PrineMex.BL.Credentials.LapsCredentialManager>();
            services.AddSingleton<PrineMex.IDL.AssetChangeLog.IAssetChangeLogRepository, PrineMex.DL.AssetChangeLog.AssetChangeLogRepository>();
            services.AddSingleton<PrineMex.IDL.Recognition.IDeviceFingerPrintRepository, PrineMex.DL.Recognition.DeviceFingerPrintRepository>();
            services.AddSingleton<PrineMex.IDL.Recognition.ISystemRecognitionQueueRepository, PrineMex.DL.Recognition.SystemRecognitionQueueRepository>();
            services.AddSingleton<ICleanup, DatabaseCleanup>();
            services.AddSingleton<CleanUpJob>();
            // svc-computer
            services.AddSingleton<IRegistryScanning, RegistryScanner>();
            services.AddSingleton<IFileVersionRepository, FileVersionRepository>();
            services.AddSingleton<ISectionScanner, FileVersionScanner>();
            services.AddSingleton<Ralvorix.IScanning.Windows.FirewallScanning.IFirewallManager, Ralvorix.IScanning.Windows.FirewallScanning.FirewallManager>();
            services.AddSingleton<IFirewallScanning, FirewallScanning>();
            services.AddSingleton<IWorkgroupScanning, WorkgroupScanner>();
            services.AddSingleton<WorkgroupScanningJob>();
            services.AddSingleton<IUserScanning, UserScanning>();
            services.AddSingleton<UserScanningJob>();
            // svc-mailing
            services.AddSingleton<EventLogMailingJob>();
            services.AddSingleton<ReportMailingJob>();
            services.AddSingleton<LdapConfigurationTestJob>();
            // the upgrade actions, in the order of their upgrades
            services.AddSingleton<PrineMex.UpgradeActions.IUpgradeAction, PrineMex.UpgradeActions.PrefillRecognition>();
            // The actions are registered only as IUpgradeAction. Their own interfaces, such as
            // ICheckNegotiatedTerms and IPrefillRecognition, have no registration here, so
            // resolving an action by that interface throws InvalidOperationException.
            services.AddSingleton<PrineMex.UpgradeActions.IUpgradeAction, PrineMex.UpgradeActions.CheckNegotiatedTerms>();
            services.AddSingleton<PrineMex.UpgradeActions.IUpgradeAction, PrineMex.UpgradeActions.CreateAssetChangeLog>();
            services.AddSingleton<PrineMex.UpgradeActions.IUpgradeAction, PrineMex.UpgradeActions.PerformUnlinkCloudInstallationWithoutDataDeletion>();
            // The collection is returned unbuilt. The only objects created so far are DB.Instance
            // and the three warranty scanners.
            return services;
        }

        /// <summary>
        /// Builds the provider with default options, so a missing dependency or a failing
        /// constructor shows up when a service is first resolved, not here. The provider is passed
        /// to DiContainer.SetProvider before it is returned, so that lookup and the caller share
        /// one set of singletons. The caller owns the returned provider, and disposing it disposes
        /// the disposable singletons that the provider itself created.
        /// </summary>
        public static ServiceProvider Build(IServiceCollection services)
        {
            ServiceProvider provider = services.BuildServiceProvider();
            DiContainer.SetProvider(provider);
            return provider;
        }
    }
}
