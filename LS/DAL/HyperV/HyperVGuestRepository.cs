namespace LS.DAL.HyperV
{
    /// <summary>The Hyper-V guests of the assets (tblHyperVGuest).</summary>
    public class HyperVGuestRepository
    {
    }
}
