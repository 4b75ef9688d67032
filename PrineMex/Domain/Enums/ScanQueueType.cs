namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// Why a target was queued for a scan server.
    /// </summary>
    public enum ScanQueueType
    {
        SwitchRangeCheck
    }
}
