namespace LS.DAL
{
    /// <summary>The SCCM data of the assets.</summary>
    public class SccmRepository
    {
    }
}
