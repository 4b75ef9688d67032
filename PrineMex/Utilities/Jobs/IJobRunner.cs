using System.Collections.Generic;

namespace PrineMex.Utilities.Jobs
{
    public interface IJobRunner
    {
        void AddJobs(IEnumerable<IJobDefinition> jobs);
    }
}
