namespace LS.DAL
{
    /// <summary>The VMware hosts and guests of the assets.</summary>
    public class VmwareRepository
    {
    }
}
