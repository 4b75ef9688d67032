using PrineMex.DL;
using PrineMex.Domain.LocalInstallationNotifications;

namespace PrineMex.IBL
{
    public interface ILocalInstallationNotificationManager
    {
        void DeleteLocalInstallationNotification(LocalInstallationNotification notification, DatabaseContext context);
        void AddAndSave(LocalInstallationNotification notification, DatabaseContext context);
    }
}
