namespace LS.DAL
{
    /// <summary>The Intune devices of the assets.</summary>
    public class IntuneRepository
    {
    }
}
