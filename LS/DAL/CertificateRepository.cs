namespace LS.DAL
{
    /// <summary>The certificates of the assets.</summary>
    public class CertificateRepository
    {
    }
}
