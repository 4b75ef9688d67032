namespace PrineMex.BL.Echo
{
    public interface IAgentScanQueueManager
    {
    }
}
