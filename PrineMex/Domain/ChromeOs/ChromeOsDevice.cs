namespace PrineMex.Domain.ChromeOs
{
    /// <summary>
    /// A Chrome OS device that the Google API lists for a domain.
    /// </summary>
    public class ChromeOsDevice
    {
    }
}
