using System.Collections.Generic;

namespace PrineMex.Utilities.Jobs
{
    public interface IJobRunner
    {
        void AddJobs(IEnumerable<IJobDefinition> jobs);

        /// <summary>Waits until every job's runs have ended (after the service's lifetime token is cancelled).</summary>
        bool WaitForRuns(System.TimeSpan timeout);
    }
}
