namespace PrineMex.IDL
{
    public interface ICloudSiteInstallationRepository
    {
    }
}
