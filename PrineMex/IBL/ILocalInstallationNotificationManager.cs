/*
 * Adds and deletes local installation notifications; adding or deleting a single notification
 * needs the concrete DatabaseContext, while the high-memory notice and the bulk delete work on any
 * IDbContext.
 */
using PrineMex.DL;
using PrineMex.Domain.LocalInstallationNotifications;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL
{
    public interface ILocalInstallationNotificationManager
    {
        void DeleteLocalInstallationNotification(LocalInstallationNotification notification, DatabaseContext context);
        void AddAndSave(LocalInstallationNotification notification, DatabaseContext context);
        void AddAndSaveNonExistingHighMemoryUsageNotification(string title, string description, IDbContext context);
        /// <summary>Removes the notifications of events that are over.</summary>
        void DeleteLocalInstallationNotifications(IDbContext context);
    }
}
