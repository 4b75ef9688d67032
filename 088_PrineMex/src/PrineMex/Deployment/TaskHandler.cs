/*
 * Throttles tasks with a running count kept on the shared scan config: AddTask starts a task while
 * the count is below the maximum, otherwise queues it. Each start raises the count, and each
 * finished task lowers it and starts one queued task.
 */
using PrineMex.BL;

namespace PrineMex.Deployment
{
    public class TaskHandler : ITaskHandler
    {
        private readonly IScanConfig _scanConfig;
        private readonly System.Collections.Concurrent.ConcurrentQueue<System.Threading.Tasks.Task> _taskQueue = new System.Collections.Concurrent.ConcurrentQueue<System.Threading.Tasks.Task>();
        private readonly object _lock = new object();

        public TaskHandler(IScanConfig scanConfig)
        {
            _scanConfig = scanConfig ?? throw new System.ArgumentNullException(nameof(scanConfig));
        }

        public void AddTask(System.Threading.Tasks.Task t)
        {
            lock (_lock)
            {
                // The check and the increment in StartTask share one lock, so two callers cannot
                // both take the last free slot.
                if (_scanConfig.DeploymentThreads < _scanConfig.MaxDeploymentThreads)
                {
                    StartTask(t);
                }
                else
                {
                    _taskQueue.Enqueue(t);
                }
            }
        }

        private void TryStartTask()
        {
            System.Threading.Tasks.Task t;
            if (_taskQueue.TryDequeue(out t))
            {
                StartTask(t);
            }
        }

        private void StartTask(System.Threading.Tasks.Task t)
        {
            _scanConfig.DeploymentThreads++;
            // With default options the continuation runs on success, fault or cancel alike, so
            // every started task releases its slot.
            t.ContinueWith(SchedulerTaskDone);
            t.Start();
        }

        private void SchedulerTaskDone(System.Threading.Tasks.Task t)
        {
            lock (_lock)
            {
                _scanConfig.DeploymentThreads--;
            }

            // Starts at most one queued task, so a finished task only hands over its own slot; an
            // empty queue does nothing.
            TryStartTask();
        }
    }
}
