namespace LS.DAL
{
    /// <summary>The Chrome OS devices of the assets (tblChromeOs).</summary>
    public class ChromeOsRepository
    {
    }
}
