/*
 * Runs each job on its own background task, one run at a time, until the service's lifetime token
 * is cancelled (see JobDefinition for the schedule). A null in the list is a job type that is not
 * registered: it is skipped. An exception in a run is logged (unless the service is stopping) and
 * the job keeps its schedule.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using PrineMex.Logging;
using PrineMex.Utilities.PrineMexLifetime;

namespace PrineMex.Utilities.Jobs
{
    public class JobRunner : IJobRunner
    {
        private readonly List<IJobDefinition> jobs = new List<IJobDefinition>();

        public IReadOnlyList<IJobDefinition> Jobs => jobs;

        public void AddJobs(IEnumerable<IJobDefinition> jobsToAdd)
        {
            int skipped = 0;

            foreach (IJobDefinition job in jobsToAdd)
            {
                if (job == null)
                {
                    skipped++;
                    continue;
                }

                lock (jobs)
                {
                    jobs.Add(job);
                }

                Logger.LogSection(LogSection.General, LogLevel.Info, $"Scheduled job {job.GetType().Name}: every {job.Interval}{(job.TriggerOnStartup ? ", on start-up" : string.Empty)}");
                Task.Factory.StartNew(() => Run(job, PrineMexLifetime.PrineMexLifetime.Token), TaskCreationOptions.LongRunning);
            }

            Logger.LogSection(LogSection.General, LogLevel.Info, $"Jobs scheduled: {jobs.Count}, not registered: {skipped}");
        }

        private static void Run(IJobDefinition job, CancellationToken token)
        {
            TimeSpan wait = job.TriggerOnStartup ? TimeSpan.Zero : job.InitialDelay > TimeSpan.Zero ? job.InitialDelay : job.Interval;

            while (!token.WaitHandle.WaitOne(wait))
            {
                try
                {
                    job.Execute(new JobExecutionResultEventArgs());
                }
                catch (Exception exception) when (!token.IsCancellationRequested)
                {
                    Logger.Error($"Error in job {job.GetType().Name}", exception);
                }

                if (job.Interval <= TimeSpan.Zero)
                {
                    return;
                }

                wait = job.Interval;
            }
        }
    }
}
