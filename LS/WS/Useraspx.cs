/*
 * Finds a user, either by name and domain or by UPN or e-mail, and collects what the scans and the
 * helpdesk hold on him into a UserViewModel. The query string seeds the model. The first matching
 * directory row then overwrites the name and domain, so the later helpdesk lookup goes by the
 * directory's name even when the user was asked for by UPN or e-mail. The UPN, given or taken from
 * the directory, then gates the Azure AD and Office 365 checks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using LS.Enums;
using LS.Models.ViewModels;

namespace LS.WS
{
    /// <summary>
    /// user.aspx: a user asked for by <c>username</c> and <c>userdomain</c>, or by <c>upn</c> or <c>email</c>, found in the
    /// directory users that the scans store (tblADusers), else as a computer's local user (tblUSERS, the domain being the
    /// computer's name), with his helpdesk user (htblusers) and his Azure AD and Office 365 users (by the UPN).
    /// <c>edit=1</c> edits him when the user may edit users.
    /// </summary>
    public static class Useraspx
    {
        public static UserViewModel Load(object sender, EventArgs e, HtmlHead header)
        {
            HttpRequest request = HttpContext.Current.Request;
            // Missing query values become "" and not null, so every SQL parameter below has a
            // value and the "@upn <> ''" guards can test for emptiness.
            var model = new UserViewModel
            {
                Username = request["username"] ?? "",
                Userdomain = request["userdomain"] ?? "",
                Email = request["email"] ?? "",
                Upn = request["upn"] ?? "",
                Editing = request["edit"] == "1" && User.Current().IsInRole(Permission.EditUsers)
            };
            string jobTitle = "";
            DataTable ad = DB.ExecuteDataset("SELECT TOP 1 Username, Userdomain, Displayname, email, UPN, OU, IsEnabled, Title FROM tblADusers " +
                "WHERE (Username = @username AND Userdomain = @userdomain) OR (@upn <> '' AND UPN = @upn) OR (@email <> '' AND email = @email)",
                DB.NewDBParameter("@username", model.Username), DB.NewDBParameter("@userdomain", model.Userdomain),
                DB.NewDBParameter("@upn", model.Upn), DB.NewDBParameter("@email", model.Email));
            if (ad.Rows.Count > 0)
            {
                DataRow row = ad.Rows[0];
                model.HasOnPremisesAdData = true;
                model.Username = row["Username"].ToString();
                model.Userdomain = row["Userdomain"].ToString();
                model.DisplayName = row["Displayname"].ToString();
                // An e-mail or UPN given in the request wins over the directory's value.
                if (model.Email == "") model.Email = row["email"].ToString();
                if (model.Upn == "") model.Upn = row["UPN"].ToString();
                model.Ou = row["OU"].ToString();
                // A NULL IsEnabled counts as enabled; only a stored false disables.
                model.IsEnabled = row["IsEnabled"] == DBNull.Value || Convert.ToBoolean(row["IsEnabled"]);
                jobTitle = row["Title"].ToString();
            }
            else if (model.Username != "")
            {
                // Without a directory row, the domain is taken as a computer name: any tblUSERS
                // row of that name on an asset of that name marks him local.
                model.IsLocalUser = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblUSERS INNER JOIN tblAssets ON tblAssets.AssetID = tblUSERS.AssetID " +
                    "WHERE tblUSERS.Name = @username AND tblAssets.AssetName = @userdomain",
                    DB.NewDBParameter("@username", model.Username), DB.NewDBParameter("@userdomain", model.Userdomain))) > 0;
            }
            // With no name, the helpdesk user is matched by e-mail, ignoring case; an empty e-mail
            // matches no row, so the lookup yields null.
            object hdUser = model.Username != ""
                ? DB.ExecuteScalar("SELECT userid FROM htblusers WHERE username = @username AND userdomain = @userdomain",
                    DB.NewDBParameter("@username", model.Username), DB.NewDBParameter("@userdomain", model.Userdomain))
                : DB.ExecuteScalar("SELECT userid FROM htblusers WHERE @email <> '' AND LOWER(email) = LOWER(@email)", DB.NewDBParameter("@email", model.Email));
            // 0 stands for no helpdesk user, whether the lookup found no row or a NULL.
            model.HdUserId = hdUser == null || hdUser == DBNull.Value ? 0 : Convert.ToInt32(hdUser);
            if (model.Upn != "")
            {
                model.HasAzureAdData = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblAzureAdUser WHERE UserPrincipalName = @upn", DB.NewDBParameter("@upn", model.Upn))) > 0;
                model.HasOffice365Data = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblO365User WHERE UserPrincipalName = @upn", DB.NewDBParameter("@upn", model.Upn))) > 0;
            }
            // The directory's job title, where there is one, titles the page before the display
            // name does.
            if (header != null) header.Title = jobTitle != "" ? jobTitle : model.GetUserDisplayName();
            return model;
        }
    }
}
