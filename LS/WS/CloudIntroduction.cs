using System;
using System.Web;

namespace LS.WS
{
    /// <summary>The cloud platform's introduction dialog (MainMaster/CloudIntroduction.aspx): a user may ask not to see it
    /// again, which tsysCloudIntroductionHidden keeps.</summary>
    public static class CloudIntroduction
    {
        /// <summary>On the dialog's "hide" post, keeps the user's choice from its "Don't show this again" box (hideintro 1 or 0).</summary>
        public static void Load()
        {
            HttpRequest request = HttpContext.Current.Request;
            if (!string.Equals(request["action"], "hide", StringComparison.InvariantCultureIgnoreCase)) return;
            int userId = User.Current().UserId;
            DB.ExecuteNonQuery("DELETE FROM tsysCloudIntroductionHidden WHERE UserId = @userId", DB.NewDBParameter("@userId", userId));
            if (request.Form["hideintro"] == "1")
                DB.ExecuteNonQuery("INSERT INTO tsysCloudIntroductionHidden (UserId) VALUES (@userId)", DB.NewDBParameter("@userId", userId));
        }
    }
}
