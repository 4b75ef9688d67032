using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PrineMex.Logging;

namespace PrineMex.BL.Echo
{
    /// <summary>
    /// The scan files that agents and LsPush leave in the import folder beside the program (made at
    /// the service's start; GetScanFallBackFile moves LsPush's fallback files there), queued oldest
    /// first and each once until it is handled.
    /// </summary>
    public class AgentScanQueueManager : IAgentScanQueueManager
    {
        private readonly ConcurrentQueue<string> queue = new ConcurrentQueue<string>();
        private readonly HashSet<string> queued = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public static string ImportFolder => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "import");

        public void QueueItemsFromDisk()
        {
            if (!Directory.Exists(ImportFolder))
            {
                return;
            }

            lock (queued)
            {
                foreach (var file in new DirectoryInfo(ImportFolder).GetFiles().OrderBy(f => f.LastWriteTimeUtc).Select(f => f.FullName).Where(queued.Add))
                {
                    queue.Enqueue(file);
                    Logger.LogSection(LogSection.LsAgent, LogLevel.Info, "Queued scan file " + Path.GetFileName(file));
                }
            }
        }

        public bool TryDequeue(out string file)
        {
            return queue.TryDequeue(out file);
        }

        public void Done(string file)
        {
            lock (queued)
            {
                queued.Remove(file);
            }
        }
    }
}
