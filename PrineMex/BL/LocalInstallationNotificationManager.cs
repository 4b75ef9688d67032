/*
 * Adds and deletes the notifications by running SQL through the shared DB instance on the
 * connection of the caller's context, so nothing waits for a later save. Titles identify
 * notifications: deletion and the duplicate check both match on the title alone. Each insert goes
 * through Insert, which stores a null text field as NULL and the criticality and category as their
 * integer values. Expired notifications are found by comparing EventDateToShow with the database
 * server's clock.
 */
using System.Data;
using PrineMex.DL;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Enums.LocalInstallationNotification;
using PrineMex.Domain.LocalInstallationNotifications;
using PrineMex.IBL;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL
{
    /// <summary>
    /// The notifications that the web console shows (tsysLocalInstallationNotifications).
    /// </summary>
    public class LocalInstallationNotificationManager : ILocalInstallationNotificationManager
    {
        /// <summary>
        /// Removes every row with this title; no other field is compared.
        /// </summary>
        public void DeleteLocalInstallationNotification(LocalInstallationNotification notification, DatabaseContext context)
        {
            DB.Instance.ExecuteNonQuery(context.Connection, "DELETE FROM tsysLocalInstallationNotifications WHERE Title = @title", DB.Instance.NewDBParameter("@title", notification.Title));
        }

        public void AddAndSave(LocalInstallationNotification notification, DatabaseContext context)
        {
            // Writes at once through the context's connection, so nothing is staged on the
            // context.
            Insert(notification, context.Connection);
        }

        /// <summary>
        /// Adds a critical notification with the title unless one with that title is there.
        /// </summary>
        public void AddAndSaveNonExistingHighMemoryUsageNotification(string title, string description, IDbContext context)
        {
            // Counting by title means a second call with a known title adds nothing, even with
            // another description; a count of 1 skips the insert.
            object existing = DB.Instance.ExecuteScalar(context.Connection, "SELECT COUNT(*) FROM tsysLocalInstallationNotifications WHERE Title = @title", DB.Instance.NewDBParameter("@title", title));
            if (System.Convert.ToInt32(existing) == 0)
            {
                // Only these fields are set here; whatever the new object leaves null goes through
                // Insert's NULL mapping.
                Insert(new LocalInstallationNotification { Title = title, Description = description, Criticality = Criticality.Critical, Category = Category.Default, IsDismissable = true }, context.Connection);
            }
        }

        public void DeleteLocalInstallationNotifications(IDbContext context)
        {
            // A row whose EventDateToShow is NULL fails the comparison and is kept.
            DB.Instance.ExecuteNonQuery(context.Connection, "DELETE FROM tsysLocalInstallationNotifications WHERE EventDateToShow < GETDATE()");
        }

        private static void Insert(LocalInstallationNotification notification, IDbConnection connection)
        {
            // PermissionId and IsDismissable are passed as given; only the four text fields
            // besides Title get the null-to-NULL mapping.
            DB.Instance.ExecuteNonQuery(connection, "INSERT INTO tsysLocalInstallationNotifications (Title, Icon, Description, KbUrl, CustomKbUrlTitle, Criticality, Category, PermissionId, IsDismissable) VALUES (@title, @icon, @description, @kburl, @kbtitle, @criticality, @category, @permission, @dismissable)",
                DB.Instance.NewDBParameter("@title", notification.Title), DB.Instance.NewDBParameter("@icon", (object)notification.Icon ?? System.DBNull.Value),
                DB.Instance.NewDBParameter("@description", (object)notification.Description ?? System.DBNull.Value), DB.Instance.NewDBParameter("@kburl", (object)notification.KbUrl ?? System.DBNull.Value),
                DB.Instance.NewDBParameter("@kbtitle", (object)notification.CustomKbUrlTitle ?? System.DBNull.Value), DB.Instance.NewDBParameter("@criticality", (int)notification.Criticality),
                DB.Instance.NewDBParameter("@category", (int)notification.Category), DB.Instance.NewDBParameter("@permission", notification.PermissionId),
                DB.Instance.NewDBParameter("@dismissable", notification.IsDismissable));
        }
    }
}
