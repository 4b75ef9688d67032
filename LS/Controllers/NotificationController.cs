using System.Data;

namespace LS.Controllers
{
    /// <summary>The messages for the users of the web console (tblNotification, which the scanning service cleans up when
    /// they expire) and the ones that each user dismissed.</summary>
    public static class NotificationController
    {
        /// <summary>The messages the user hasn't dismissed that haven't expired, newest first.</summary>
        public static DataTable GetNotificationsByUser(int userId)
        {
            return DB.ExecuteDataset(@"SELECT NotificationId, Content FROM tblNotification
WHERE (ExpirationDate IS NULL OR ExpirationDate > GETDATE())
    AND NotificationId NOT IN (SELECT NotificationId FROM tblNotificationDismissed WHERE UserId = @userId)
ORDER BY NotificationId DESC", DB.NewDBParameter("@userId", userId));
        }

        public static void DismissNotification(int notificationId, int userId)
        {
            DB.ExecuteNonQuery("INSERT INTO tblNotificationDismissed (NotificationId, UserId) VALUES (@id, @userId)", DB.NewDBParameter("@id", notificationId), DB.NewDBParameter("@userId", userId));
        }
    }
}
