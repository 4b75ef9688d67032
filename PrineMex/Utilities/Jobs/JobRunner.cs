/*
 * Runs each job on its own background task, one run at a time, until the service's lifetime token
 * is cancelled (see JobDefinition for the schedule). A null in the list is a job type that is not
 * registered: it is skipped. An exception in a run is logged (unless the service is stopping) and
 * the job keeps its schedule. At the stop the program waits for the runs to end (WaitForRuns): Mono aborts a process
 * whose job starts a thread while the runtime shuts down.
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
        private readonly List<Task> runs = new List<Task>();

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

                Logger.LogSection(LogSection.General, LogLevel.Info, $"Scheduled job {job.GetType().Name}: every {job.Interval}{(job.TriggerOnStartup ? ", on start-up" : string.Empty)}");
                lock (jobs)
                {
                    jobs.Add(job);
                    Task run = Task.Factory.StartNew(() => Run(job, PrineMexLifetime.PrineMexLifetime.Token), TaskCreationOptions.LongRunning);
                    // A job that runs once may run for the service's life (the cleanup loops on its own schedule): the stop doesn't wait for it.
                    if (job.Interval > TimeSpan.Zero)
                    {
                        runs.Add(run);
                    }
                }
            }

            Logger.LogSection(LogSection.General, LogLevel.Info, $"Jobs scheduled: {jobs.Count}, not registered: {skipped}");
        }

        public bool WaitForRuns(TimeSpan timeout)
        {
            lock (jobs)
            {
                try
                {
                    return Task.WaitAll(runs.ToArray(), timeout);
                }
                catch (AggregateException)
                {
                    return true;   // every run ended, some by the stop's OperationCanceledException
                }
            }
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
