/*
 * Runs JobRunner under a lifetime token that the test sets and later resets, and hands it jobs
 * that count their runs. Each run releases a semaphore, so the test can wait for runs without
 * polling. Then it checks how often each schedule fired.
 */
using System;
using System.Threading;
using PrineMex.Utilities.Jobs;
using PrineMex.Utilities.PrineMexLifetime;
using Xunit;

namespace Tests.Service
{
    public class JobRunnerTests
    {
        /// <summary>
        /// Each Execute bumps Runs atomically, because the runner calls it off the test thread, and
        /// releases Ran once. A Wait on Ran therefore uses up exactly one run.
        /// </summary>
        private sealed class CountingJob : JobDefinition
        {
            private readonly bool throws;
            public int Runs;
            public readonly SemaphoreSlim Ran = new SemaphoreSlim(0);

            public CountingJob(TimeSpan interval, bool triggerOnStartup, bool throws = false)
                : base(interval)
            {
                TriggerOnStartup = triggerOnStartup;
                this.throws = throws;
            }

            public override void Execute(JobExecutionResultEventArgs e)
            {
                Interlocked.Increment(ref Runs);
                Ran.Release();

                if (throws)
                {
                    throw new InvalidOperationException("job failed");
                }
            }
        }

        [Fact]
        public void HandedJobsRunOnTheirScheduleAndUnregisteredOnesAreSkipped()
        {
            using (var stop = new CancellationTokenSource())
            {
                PrineMexLifetime.SetToken(stop.Token);
                var runner = new JobRunner();
                var onStartup = new CountingJob(TimeSpan.FromHours(1), true);
                var once = new CountingJob(TimeSpan.Zero, true);
                var delayed = new CountingJob(TimeSpan.FromHours(1), false);
                var failing = new CountingJob(TimeSpan.FromMilliseconds(50), true, throws: true);

                // The null entry is dropped, which is why Jobs holds 4 and not 5.
                runner.AddJobs(new IJobDefinition[] { onStartup, null, once, delayed, failing });

                Assert.Equal(4, runner.Jobs.Count);
                Assert.True(onStartup.Ran.Wait(5000));
                // Two waits in a row show that the 50 ms job runs again after throwing.
                Assert.True(failing.Ran.Wait(5000) && failing.Ran.Wait(5000));
                Assert.True(once.Ran.Wait(5000));
                // This gives the zero-interval and hourly jobs time to run again if they were
                // going to, before their counts are checked.
                Thread.Sleep(200);
                Assert.Equal(1, once.Runs);
                Assert.Equal(1, onStartup.Runs);
                Assert.Equal(0, delayed.Runs);
                stop.Cancel();
                PrineMexLifetime.SetToken(CancellationToken.None);
            }
        }
    }
}
