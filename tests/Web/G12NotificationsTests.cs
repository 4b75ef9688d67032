/*
 * Checks, on the shared web site and its database, that the notification settings page lets a
 * seeded category be switched off through its actions endpoint. It also checks that the same
 * request is refused for the general category with id -1, which the page then shows checked and
 * disabled. Row 77 is deleted in the finally block, so the next test in the Web collection sees
 * the table without it.
 */
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    [Collection("Web")]
    public class G12NotificationsTests
    {
        private readonly WebConsole site;

        public G12NotificationsTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_notification_category_is_switched_off_and_stays_off_while_the_general_one_stays_on()
        {
            // Row 77 starts selected (IsSelected 1), so the first page load must show it checked
            // before the switch-off is posted.
            Sql.Execute(site.Database, "INSERT INTO tsysNotificationCategories (NotificationCategoryId, CategoryName, Description, IsSelected) VALUES (77, 'Security', 'Advisories', 1)");
            using (HttpClient client = G12Client.Admin(site))
            try
            {
                Assert.Contains("name=\"Security\" id=\"77\" checked=\"checked\"", client.GetStringAsync("configuration/Notifications/Default.aspx").Result);
                const string actions = "configuration/Notifications/NotificationActions.aspx?action=enableNotificationCategory";
                Assert.StartsWith("{\"Error\":false", G12Client.Post(client, actions, "category", "false", "id", "77", "name", "Security"));
                // The general category answers with an error instead of being switched off, and
                // its box stays checked on the page below.
                Assert.Contains("\"Error\":true", G12Client.Post(client, actions, "category", "false", "id", "-1", "name", "General"));
                string page = client.GetStringAsync("configuration/Notifications/Default.aspx").Result;
                // The double space before the closing slash is where checked="checked" stood, so
                // this pins an unchecked box for the Security category.
                Assert.Contains("name=\"Security\" id=\"77\"  />", page);
                Assert.Contains("name=\"General\" id=\"-1\" checked=\"checked\" disabled", page);
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysNotificationCategories WHERE NotificationCategoryId = 77");
            }
        }
    }
}
