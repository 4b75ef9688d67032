/*
 * The service's one container: the shared configuration, data layer, clock, queues and managers
 * as singletons. Build makes the provider and points the static locators (DiContainer,
 * RepositoryBuilder) at it.
 */
using Microsoft.Extensions.DependencyInjection;
using PrineMex.BL;
using PrineMex.Config;
using PrineMex.DL;
using PrineMex.DL.Infrastructure;
using PrineMex.IBL;
using PrineMex.IDL;
using PrineMex.Jobs;
using PrineMex.Interfaces;
using PrineMex.Queue;
using PrineMex.Threading;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Jobs;
using PrineMex.Utilities.Sql;

namespace PrineMex
{
    public static class ServiceRegistration
    {
        public static IServiceCollection Create()
        {
            var services = new ServiceCollection();
            services.AddSingleton<ScanConfiguration>();
            services.AddSingleton<IScanConfig>(provider => provider.GetRequiredService<ScanConfiguration>());
            services.AddSingleton<IDB>(DB.Instance);
            services.AddSingleton<IDateTimeService, DateTimeService>();
            services.AddSingleton<IJobRunner, JobRunner>();
            services.AddSingleton<ISqlRepository, SqlRepository>();
            services.AddSingleton<ISystemConfigRepository, SystemConfigRepository>();
            services.AddSingleton<IComputerWaitQueue, ComputerWaitQueue>();
            services.AddSingleton<IIpWaitQueue, IpWaitQueue>();
            services.AddSingleton<IProcessTableManager, ProcessTableManager>();
            services.AddSingleton<IThreadListManager, ThreadListManager>();
            services.AddSingleton<IThreadFactory, ThreadFactory>();
            services.AddSingleton<IScanningBase, ScanErrorRecorder>();
            services.AddSingleton<ServiceStatusJob>();
            services.AddSingleton<LogThreadsJob>();
            return services;
        }

        public static ServiceProvider Build(IServiceCollection services)
        {
            ServiceProvider provider = services.BuildServiceProvider();
            DiContainer.SetProvider(provider);
            return provider;
        }
    }
}
