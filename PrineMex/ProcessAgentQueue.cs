/*
 * Drains the queue on a thread-pool task, one file at a time. Each file is read whole and passed
 * to ProcessScanXml, together with a flag that tells an agent file from an LsPush file. The file
 * is deleted only when processing returns without error. Otherwise it is renamed into a "failed"
 * subfolder with a time stamp.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using PrineMex.BL.Echo;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.Interfaces;
using PrineMex.Logging;

namespace PrineMex
{
    /// <summary>
    /// Imports the queued scan files (IAgentScanQueueManager) through IPushScanning.ProcessScanXml:
    /// an LsPush fallback file (*.ls.txt) as LsPush's scan, any other as an agent's scan read from a
    /// file, named by the file. An imported file is deleted; one whose import fails is logged and
    /// kept aside in the import folder's "failed" folder.
    /// </summary>
    public class ProcessAgentQueue
    {
        private readonly IAgentScanQueueManager agentScanQueueManager;
        private readonly IPushScanning pushScanning;

        public ProcessAgentQueue(IAgentScanQueueManager agentScanQueueManager, IPushScanning pushScanning)
        {
            this.agentScanQueueManager = agentScanQueueManager;
            this.pushScanning = pushScanning;
        }

        public Task ProcessQueue()
        {
            return Task.Run(() =>
            {
                // The loop ends as soon as TryDequeue finds nothing, so files queued after that
                // wait for the next ProcessQueue call.
                while (agentScanQueueManager.TryDequeue(out var file))
                {
                    try
                    {
                        Import(file);
                    }
                    finally
                    {
                        // Done runs even when Import throws, so the queue manager always hears the
                        // file is finished.
                        agentScanQueueManager.Done(file);
                    }
                }
            });
        }

        private void Import(string file)
        {
            // A file gone from disk is skipped silently, though it still reaches Done.
            if (!File.Exists(file))
            {
                return;
            }

            string name = Path.GetFileName(file);
            try
            {
                // Only names ending in ".ls.txt", in any case, count as LsPush scans. For example,
                // "pc1.LS.TXT" sets FromLsAgent false, while "pc1.xml" sets it true.
                var scanInfo = new LsScanInfo
                {
                    FromLsAgent = !name.EndsWith(".ls.txt", StringComparison.OrdinalIgnoreCase),
                    AgentScanSource = LsAgentScanSource.File
                };
                pushScanning.ProcessScanXml(File.ReadAllText(file), scanInfo, name);
                // Deletion follows processing, so a file whose processing throws stays on disk for
                // the move below.
                File.Delete(file);
                Logger.LogSection(LogSection.LsAgent, LogLevel.Info, "Scan file " + name + " handled");
            }
            catch (Exception ex) when (!(ex is OutOfMemoryException))
            {
                // OutOfMemoryException is left to propagate; the finally in ProcessQueue still
                // calls Done, and then the task faults.
                Logger.LogSection(LogSection.LsAgent, LogLevel.Error, $"Cannot import scan file {name}: {ex.Message}");
                try
                {
                    string failed = Path.Combine(Path.GetDirectoryName(file), "failed");
                    Directory.CreateDirectory(failed);
                    // The stamp goes before the extension: "pc1.xml" becomes
                    // "pc1.<yyyyMMddHHmmss>.xml", so repeated failures of the same name within
                    // different seconds do not collide. Only IOException is caught here.
                    File.Move(file, Path.Combine(failed, Path.GetFileNameWithoutExtension(name) + "." + DateTime.Now.ToString("yyyyMMddHHmmss") + Path.GetExtension(name)));
                }
                catch (IOException moveError)
                {
                    Logger.LogSection(LogSection.LsAgent, LogLevel.Error, $"Cannot keep scan file {name} aside: {moveError.Message}");
                }
            }
        }
    }
}
