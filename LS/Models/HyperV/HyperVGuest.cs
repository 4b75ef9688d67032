namespace LS.Models.HyperV
{
    /// <summary>An asset as a guest of a Hyper-V host: the guest's name, the host's asset and name.</summary>
    public class HyperVGuest
    {
        public int HyperVGuestId;
        public string Name;
        public int AssetId;
        public string HostName;
    }
}
