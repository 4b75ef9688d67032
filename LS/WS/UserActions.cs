using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.Enums;
using LS.WS.Exclude;
using Newtonsoft.Json;

namespace LS.WS
{
    /// <summary>
    /// UserActions.aspx: what user.aspx and hduser.aspx post. saveuser (username, userdomain): the helpdesk user's fields
    /// of the edit form with their locks against scanning (htblusers; makehd=1 first makes him a helpdesk user), and his
    /// picture (userpictures/domain/username.jpg): the uploaded one kept, or delimg=1 removes it. savehduser (uid,
    /// picture): a helpdesk user's posted fields and his uploaded picture (userpictures/uid.jpg, htblusers.img). deleteuser: the directory user (tblADusers)
    /// with his asset relations. imgupload: the picture posted by the upload frame, kept as username(temp).jpg until the
    /// user is saved; the GET of deleteuser and imgupload is the dialog's markup.
    /// </summary>
    public static class UserActions
    {
        private static readonly string[] Fields = { "name", "email", "description", "address", "telephone", "mobile", "fax", "company", "department", "info" };

        public static void Load(Page page)
        {
            HttpRequest request = page.Request;
            if (request.HttpMethod != "POST") return;
            string username = request["username"] ?? "", userdomain = request["userdomain"] ?? "";
            object answer;
            switch (request["action"])
            {
                case "saveuser": answer = SaveUser(request, username, userdomain); break;
                case "savehduser": answer = SaveHdUser(request); break;
                case "deleteuser": answer = DeleteUser(username, userdomain); break;
                case "imgupload": answer = UploadImage(page, username, userdomain); break;
                default: return;
            }
            // as text (the page's text/html): user.aspx's and hduser.aspx's scripts parse the answer themselves (JSON.parse)
            page.Response.Write(answer as string ?? JsonConvert.SerializeObject(answer));
            page.Response.End();
        }

        private static JsReturnObject Fail(string message)
        {
            return new JsReturnObject { Error = true, Emsg = message };
        }

        private static JsReturnObject Denied()
        {
            return User.Current().IsInRole(Permission.EditUsers) ? null : Fail("You have no permission to do this.");
        }

        /// <summary>The user's own pictures folder and file name: userpictures/domain/username.</summary>
        private static string Picture(string username, string userdomain)
        {
            return HttpContext.Current.Server.MapPath("~/" + General.PathCombine("userpictures", userdomain, username));
        }

        /// <summary>
        /// What user.aspx's relation editor posts with the form: the relations to assets added (<c>newUserRelations</c> "nN;asset;type",
        /// split by ','; their dates and comments startdaten/enddaten/usercommentsn + N), those removed (<c>removeUserRelations</c>: ids, or
        /// nN for one added and removed again) and the dates and comments of the others (startdate/enddate/usercomments + id), as the
        /// asset's editor (<see cref="EditAsset"/>) keeps them. Comments come HTML-encoded.
        /// </summary>
        private static void SaveRelations(System.Collections.Specialized.NameValueCollection form, IDbDataParameter[] user)
        {
            string[] removed = (form["removeUserRelations"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            Func<string, IDbDataParameter[]> row = key => user.Concat(new[] { DB.NewDBParameter("@start", EditAsset.Date(form["startdate" + key])),
                DB.NewDBParameter("@end", EditAsset.Date(form["enddate" + key])), DB.NewDBParameter("@comments", HttpUtility.HtmlDecode(form["usercomments" + key] ?? "")) }).ToArray();
            foreach (string id in form.AllKeys.Where(x => x != null && x.StartsWith("startdate") && x.Length > 9 && char.IsDigit(x[9])).Select(x => x.Substring(9)))
                DB.ExecuteNonQuery("UPDATE tblAssetUserRelations SET StartDate = @start, EndDate = @end, Comments = @comments, Lastchanged = @now WHERE RelationID = @id AND Username = @username AND Userdomain = @userdomain",
                    row(id).Concat(new[] { DB.NewDBParameter("@now", DateTime.Now), DB.NewDBParameter("@id", int.Parse(id)) }).ToArray());
            foreach (string[] r in (form["newUserRelations"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split(';')).Where(x => x.Length == 3 && !removed.Contains(x[0])))
                DB.ExecuteNonQuery("INSERT INTO tblAssetUserRelations (AssetID, Username, Userdomain, IsLocalUser, Type, Comments, StartDate, EndDate) VALUES (@assetId, @username, @userdomain, 0, @type, @comments, @start, @end)",
                    row(r[0]).Concat(new[] { DB.NewDBParameter("@assetId", int.Parse(r[1])), DB.NewDBParameter("@type", int.Parse(r[2])) }).ToArray());
            foreach (string id in removed.Where(x => !x.StartsWith("n")))
                DB.ExecuteNonQuery("DELETE FROM tblAssetUserRelations WHERE RelationID = @id AND Username = @username AND Userdomain = @userdomain",
                    user.Concat(new[] { DB.NewDBParameter("@id", int.Parse(id)) }).ToArray());
        }

        private static object SaveUser(HttpRequest request, string username, string userdomain)
        {
            JsReturnObject denied = Denied();
            if (denied != null) return denied;
            if (username == "") return Fail("Missing username.");
            var user = new[] { DB.NewDBParameter("@username", username), DB.NewDBParameter("@userdomain", userdomain) };
            object userId = DB.ExecuteScalar("SELECT userid FROM htblusers WHERE username = @username AND userdomain = @userdomain", user);
            if (userId == null && request.Form["makehd"] == "1")
            {
                DB.ExecuteNonQuery("INSERT INTO htblusers (username, userdomain) VALUES (@username, @userdomain)", user);
                userId = DB.ExecuteScalar("SELECT userid FROM htblusers WHERE username = @username AND userdomain = @userdomain", user);
            }
            if (userId != null) Update(request, Convert.ToInt32(userId), true, null);
            SaveRelations(request.Form, user);

            string picture = Picture(username, userdomain);
            if (request.Form["delimg"] == "1")
            {
                if (File.Exists(picture + ".jpg")) File.Delete(picture + ".jpg");
            }
            else if (File.Exists(picture + "(temp).jpg"))
            {
                if (File.Exists(picture + ".jpg")) File.Delete(picture + ".jpg");
                File.Move(picture + "(temp).jpg", picture + ".jpg");
                HttpApplicationState application = HttpContext.Current.Application;
                application.Lock();
                var versions = application["UserThumbnailVersions"] as Dictionary<string, int> ?? new Dictionary<string, int>();
                versions.TryGetValue(userdomain + "\\" + username, out int version);
                versions[userdomain + "\\" + username] = version + 1;
                application["UserThumbnailVersions"] = versions;
                application.UnLock();
            }
            return new JsReturnObject();
        }

        private static object SaveHdUser(HttpRequest request)
        {
            JsReturnObject denied = Denied();
            if (denied != null) return denied;
            int.TryParse(request["uid"], out int userId);
            if (DB.ExecuteScalar("SELECT userid FROM htblusers WHERE userid = @userId", DB.NewDBParameter("@userId", userId)) == null)
                return Fail(Tr.Do("Please select a user"));
            // the picture that hduser.aspx's upload kept (HelpdeskUsersActions' uploadhduserimage) moves where Thumbnail.aspx reads it
            string temp = HttpContext.Current.Server.MapPath("~/helpdesk/pictures/" + Path.GetFileName(request["picture"] ?? ""));
            string img = request.Form["delimg"] == "1" ? "" : null;
            if (img == null && !string.IsNullOrEmpty(request["picture"]) && File.Exists(temp))
            {
                img = userId + ".jpg";
                string picture = HttpContext.Current.Server.MapPath("~/userpictures/" + img);
                Directory.CreateDirectory(Path.GetDirectoryName(picture));
                File.Copy(temp, picture, true);
                File.Delete(temp);
            }
            Update(request, userId, false, img);
            return new JsReturnObject();
        }

        /// <summary>The fields that the form posts, with their locks where the form has them, and the picture if one is given.</summary>
        private static void Update(HttpRequest request, int userId, bool locks, string img)
        {
            var values = new List<IDbDataParameter> { DB.NewDBParameter("@userId", userId) };
            var set = new List<string>();
            foreach (string field in Fields.Where(x => request.Form[x] != null))
            {
                set.Add(field + " = @" + field);
                values.Add(DB.NewDBParameter("@" + field, request.Form[field].Trim()));
                if (!locks || field == "info") continue;
                set.Add(field + "Lock = @" + field + "Lock");
                values.Add(DB.NewDBParameter("@" + field + "Lock", request.Form[field + "lock"] == "on"));
            }
            if (img != null)
            {
                set.Add("img = @img");
                values.Add(DB.NewDBParameter("@img", img));
            }
            if (set.Count > 0) DB.ExecuteNonQuery("UPDATE htblusers SET " + string.Join(", ", set) + " WHERE userid = @userId", values.ToArray());
        }

        /// <summary>The directory user and his relations to assets, as the scan's cleanup removes a user.</summary>
        private static object DeleteUser(string username, string userdomain)
        {
            JsReturnObject denied = Denied();
            if (denied != null) return denied;
            var user = new[] { DB.NewDBParameter("@username", username), DB.NewDBParameter("@userdomain", userdomain) };
            DB.ExecuteNonQuery("DELETE FROM tblADusers WHERE Username = @username AND Userdomain = @userdomain", user);
            DB.ExecuteNonQuery("DELETE FROM tblAssetUserRelations WHERE Username = @username AND Userdomain = @userdomain", user);
            return new JsReturnObject();
        }

        /// <summary>The upload frame's picture; the answer hands the outcome to the page's closeIframe.</summary>
        private static object UploadImage(Page page, string username, string userdomain)
        {
            HttpPostedFile file = page.Request.Files["FileText"];
            string outcome;
            if (Denied() != null || username == "") outcome = "Error: during uploading script";
            else if (file == null || file.ContentLength == 0) outcome = "error: no file selected";
            else if (file.ContentLength > 4 * 1024 * 1024) outcome = "Error: filesize exeeded";
            else if (!new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp" }.Contains(Path.GetExtension(file.FileName).ToLowerInvariant())) outcome = "Error: during uploading script";
            else
            {
                string picture = Picture(username, userdomain);
                Directory.CreateDirectory(Path.GetDirectoryName(picture));
                file.SaveAs(picture + "(temp).jpg");
                outcome = "ok";
            }
            return "<script type=\"text/javascript\">parent.closeIframe('" + HttpUtility.JavaScriptStringEncode(outcome) + "');</script>";
        }
    }
}
