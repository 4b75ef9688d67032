/*
 * Records one click per call as a row in tsysWebsiteClicks.
 */
using LS.Enums;

namespace LS.DAL
{
    /// <summary>The recorded clicks on cloud and information links (tsysWebsiteClicks).</summary>
    public class WebsiteClickRepository
    {
        public void AddWebsiteClick(string section, WebsiteClickType clickType, int userId)
        {
            // The click type is stored as its number, and the date comes from the database
            // server's GETDATE, not from the web server's clock.
            DB.ExecuteNonQuery("INSERT INTO tsysWebsiteClicks (Section, ClickType, UserId, ClickDate) VALUES (@section, @clickType, @userId, GETDATE())",
                DB.NewDBParameter("@section", section), DB.NewDBParameter("@clickType", (int)clickType), DB.NewDBParameter("@userId", userId));
        }
    }
}
