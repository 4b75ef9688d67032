/*
 * The service's telemetry: runs the start-up as one activity (System.Diagnostics.Activity) with the
 * default tags. Init names the collector that the activities are meant for; no exporter is part of
 * this build, so the activities stay in the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using PrineMex.Logging;

namespace Ralvorix.VCenterScanning.Domain
{
    public sealed class Telemetry
    {
        private readonly Dictionary<string, object> defaultTags = new Dictionary<string, object>();
        private ActivitySource source;

        public static Telemetry Instance { get; } = new Telemetry();

        public bool IsInitialized => source != null;

        public void Init(string serviceVersion, string collectorHost, int collectorPort, string collectorSourceName)
        {
            source = new ActivitySource(collectorSourceName, serviceVersion);
            Logger.LogSection(LogSection.General, LogLevel.Info, $"Telemetry for {collectorHost}:{collectorPort}");
        }

        public void AddDefaultTag(string name, object value)
        {
            defaultTags[name] = value;
        }

        /// <summary>
        /// Runs the work in an activity when telemetry is set up, else with none.
        /// </summary>
        public Task Execute(Func<Activity, Task> work)
        {
            using (Activity activity = source?.StartActivity("ServiceStart"))
            {
                foreach (KeyValuePair<string, object> tag in defaultTags)
                {
                    activity?.SetTag(tag.Key, tag.Value);
                }

                return work(activity);
            }
        }

        /// <summary>
        /// Runs the work in an activity of the given name (with the tags) when telemetry is set up,
        /// else with none; logs the start and end when asked.
        /// </summary>
        public void Execute(Action<Activity> work, IDictionary<string, object> tags, bool writeToLogFile, string name)
        {
            using (Activity activity = source?.StartActivity(name))
            {
                foreach (KeyValuePair<string, object> tag in tags == null ? defaultTags : defaultTags.Concat(tags))
                {
                    activity?.SetTag(tag.Key, tag.Value);
                }

                if (writeToLogFile)
                {
                    Logger.Info("Start of " + name);
                }

                work(activity);

                if (writeToLogFile)
                {
                    Logger.Info("End of " + name);
                }
            }
        }

        public void Close()
        {
            source?.Dispose();
            source = null;
        }
    }
}
