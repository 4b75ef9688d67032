namespace PrineMex.IBL
{
    public interface ILocalInstallationNotificationManager
    {
    }
}
