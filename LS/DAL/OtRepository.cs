namespace LS.DAL
{
    /// <summary>The OT (operational technology) modules and buses of the assets.</summary>
    public class OtRepository
    {
    }
}
