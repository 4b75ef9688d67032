namespace PrineMex.BL.Echo
{
    /// <summary>
    /// The queue of agent scans; QueueItemsFromDisk takes in the scan files that agents left on disk.
    /// </summary>
    public interface IAgentScanQueueManager
    {
        void QueueItemsFromDisk();
    }
}
