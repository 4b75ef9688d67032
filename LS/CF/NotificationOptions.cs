/*
 * Lists the notification categories ordered by name and switches one on or off. Load maps each
 * tsysNotificationCategories row to a NotificationCategory; LoadActions answers only the
 * enableNotificationCategory action and writes IsSelected for the posted id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.Models.Dto;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>The categories of in-app notifications that the web console shows (configuration, In-app notifications).</summary>
    public static class NotificationOptions
    {
        public static void Load(object sender, EventArgs e, out List<NotificationCategory> categories)
        {
            categories = DB.ExecuteDataset("SELECT NotificationCategoryId, CategoryName, Description, IsSelected FROM tsysNotificationCategories ORDER BY CategoryName")
                .Rows.Cast<DataRow>().Select(row => new NotificationCategory
                {
                    NotificationCategoryId = Convert.ToInt32(row["NotificationCategoryId"]),
                    CategoryName = row["CategoryName"].ToString(),
                    Description = row["Description"].ToString(),
                    IsSelected = Convert.ToBoolean(row["IsSelected"])
                }).ToList();
        }

        /// <summary>enableNotificationCategory: a category's check box (id, category: checked) changed.</summary>
        public static void LoadActions()
        {
            if (ConfigActions.Action != "enableNotificationCategory") return;
            ConfigActions.Answer(() =>
            {
                int id = Convert.ToInt32(ConfigActions.Request.Form["id"]);
                // Id -1 is refused with a message that the general notifications are always shown;
                // a missing id converts to 0 instead.
                if (id == -1) return ConfigActions.Failed("The general notifications are always shown.");
                // The category field goes through Convert.ToBoolean, so true or false in any case
                // is accepted, a missing field gives false and other text throws.
                DB.ExecuteNonQuery("UPDATE tsysNotificationCategories SET IsSelected = @selected WHERE NotificationCategoryId = @id",
                    DB.NewDBParameter("@selected", Convert.ToBoolean(ConfigActions.Request.Form["category"])), DB.NewDBParameter("@id", id));
                return new JsReturnObject();
            });
        }
    }
}
