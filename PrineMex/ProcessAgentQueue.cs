using System.Threading.Tasks;

namespace PrineMex
{
    /// <summary>
    /// Taken by ProcessAgentScanningQueueJob; no file shows how the agent scanning queue is
    /// processed, so it is declared only and not registered (nor is the job, which then is null
    /// to GetService and skipped by the job runner).
    /// </summary>
    public abstract class ProcessAgentQueue
    {
        public abstract Task ProcessQueue();
    }
}
