namespace PrineMex.Domain.HyperV
{
    /// <summary>
    /// A virtual machine of a Hyper-V host (tblHyperVGuest) and the asset that it is.
    /// </summary>
    public class HyperVGuest
    {
        public int Id { get; set; }
        public int AssetId { get; set; }
    }
}
