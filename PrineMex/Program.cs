/*
 * The program start of the scanning service, a console process under Mono: builds the one service
 * collection, runs ServiceStart.StartSweeper and, when the process is told to stop (Ctrl+C,
 * SIGINT or SIGTERM), ServiceStart.StopSweeper.
 */
using System;
using System.Threading;
using Microsoft.Extensions.DependencyInjection;
using Mono.Unix;
using Mono.Unix.Native;
using PrineMex.IBL;
using PrineMex.Logging;
using PrineMex.Utilities.Jobs;

namespace PrineMex
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            IServiceCollection services = ServiceRegistration.Create();
            services.AddSingleton<IServiceStart, ServiceStart>();

            using (ServiceProvider provider = ServiceRegistration.Build(services))
            using (var stop = new CancellationTokenSource())
            {
                var stopSignals = new Thread(() =>
                {
                    UnixSignal.WaitAny(new[] { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) });
                    stop.Cancel();
                }) { IsBackground = true };
                stopSignals.Start();

                IServiceStart serviceStart = provider.GetRequiredService<IServiceStart>();
                serviceStart.StartSweeper(stop.Token).Wait();
                stop.Token.WaitHandle.WaitOne();

                Logger.Info("Stopping service");
                serviceStart.StopSweeper(CancellationToken.None).Wait();
                provider.GetRequiredService<IJobRunner>().WaitForRuns(TimeSpan.FromSeconds(20));
                Logger.Info("Service stopped");
            }
        }
    }
}
