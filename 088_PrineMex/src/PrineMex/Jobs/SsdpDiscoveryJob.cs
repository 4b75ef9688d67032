/*
 * Every two minutes, runs one discovery broadcast pass, with a timeout of 10 on the first pass and
 * 30 on every later one. Failures are logged at info level. The finally block sets the longer
 * timeout and clears the discovery service's FirstSsdpRun flag after the first pass, even when
 * that pass threw.
 */
using System;
using System.Globalization;
using System.Threading;
using PrineMex.IBL;
using PrineMex.Logging;
using PrineMex.Utilities.Jobs;
using PrineMex.Utilities.Strings;
using PrineMex.Utilities.Threading;

namespace PrineMex.Jobs
{
    public class SsdpDiscoveryJob : JobDefinition
    {
        private readonly ISsdpDiscovery _ssdpDiscovery;
        private int _timeout = 10;
        private bool _firstRun = true;

        public SsdpDiscoveryJob(ISsdpDiscovery ssdpDiscovery) : base(TimeSpan.FromMinutes(2))
        {
            TriggerOnStartup = true;

            _ssdpDiscovery = ssdpDiscovery ?? throw new ArgumentNullException(nameof(ssdpDiscovery));
        }

        public override void Execute(JobExecutionResultEventArgs jobExecutionEventArgs)
        {
            // Invariant culture and background mode apply to whichever thread runs this job; a
            // background thread does not keep the process alive.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            new ThreadExceptionHandler();
            Thread.CurrentThread.IsBackground = true;

            try
            {
                _ssdpDiscovery.DiscoverOnce(_timeout);
            }
            catch (Exception ex)
            {
                Logger.Info(ex, "Error during discover once");
            }
            finally
            {
                _timeout = 30;
                if (_firstRun)
                {
                    _firstRun = false;
                    _ssdpDiscovery.FirstSsdpRun = false;
                }
            }
        }
    }
}
