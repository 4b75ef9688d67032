namespace PrineMex.BL.Echo
{
    /// <summary>
    /// The queue of agent scans; QueueItemsFromDisk takes in the scan files that agents left on disk.
    /// </summary>
    public interface IAgentScanQueueManager
    {
        void QueueItemsFromDisk();

        /// <summary>
        /// The next queued scan file, oldest first; false when none waits.
        /// </summary>
        bool TryDequeue(out string file);

        /// <summary>
        /// Lets the file be queued again once it was handled (imported, kept aside, or left).
        /// </summary>
        void Done(string file);
    }
}
