namespace LS.DAL.HyperV
{
    /// <summary>The Hyper-V logs of the assets.</summary>
    public class HyperVLogRepository
    {
    }
}
