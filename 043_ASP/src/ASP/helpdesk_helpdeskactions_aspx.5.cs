/*
 * Renders, for the helpdesk ticket named by the request's tid value, an edit form for the user who
 * opened that ticket, and builds the server form control that hosts a note-history editor. The
 * render method first loads the ticket's user row, then looks up a directory record for the same
 * username and domain. Whether that second lookup finds a row decides which fields are marked
 * required, which avatar URL is used, and whether a read-only directory column is written beside
 * the editable one. All output goes straight to the supplied writer in order, so the sequence of
 * writes is the markup.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    
    
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes the ticket-user edit form as raw HTML. It reads every value from the first row of
        /// dt, and from the first row of dtAD when that table has rows. The writer argument
        /// receives all output and parameterContainer is not used. The posted field names
        /// (displayname, email, namelock, picture, description, tid, delimg and so on) are the
        /// contract with whatever handles the submit, so renaming an id or name here changes what
        /// gets posted.
        /// </summary>
        private void __Renderfrmedittickclient(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The leading newline keeps the markup in the same shape as the surrounding page
            // output; it has no effect on layout.
            __w.Write("\n");
			
			    // Joins the ticket to the user who raised it through fromuserid, so the row
			    // carries both user columns (name, email, the lock flags) and ticket columns. The
			    // tid value comes from Request, which looks in the query string, form, cookies and
			    // server variables. Every later read uses Rows[0], so the method expects this
			    // query to return a row for the given tid.
			    DataTable dt = LS.DB.ExecuteDataset("SELECT * FROM htblusers INNER JOIN htblticket ON htblticket.fromuserid = htblusers.userid WHERE htblticket.ticketid = @p1", LS.DB.NewDBParameter("@p1", Request["tid"]));
			    // Looks up the same person in tblADusers by username and userdomain taken from the
			    // joined row. Any row found here switches the form into the two-column layout with
			    // directory data; zero rows leaves a single editable column.
			    DataTable dtAD = LS.DB.ExecuteDataset("SELECT * FROM tblADusers WHERE Username=@p1 AND Userdomain=@p2", LS.DB.NewDBParameter("@p1", dt.Rows[0]["username"]), LS.DB.NewDBParameter("@p2", dt.Rows[0]["userdomain"]));
			
            // Opens the left-floated column that holds the editable helpdesk fields. It is closed
            // after the Info textarea, before the optional directory column is written.
            __w.Write("\n<div style=\"float: left;\">\n    ");

		        // The "Helpdesk info" heading is written only when a directory column will sit
		        // beside this one, where it serves to tell the two columns apart.
		        if (dtAD.Rows.Count > 0)
		        {
    
            __w.Write("\n    <div style=\"font-weight: bold; width: 250px; height: 30px;\">\n        ");
            __w.Write(LS.Tr.Do("Helpdesk info", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write("\n    </div>\n    <br />\n    ");
 } 
            // The table row opened here is closed after the name lock cell. The isBuiltInAdmin
            // check between writes produces no markup of its own.
            __w.Write("\n    <table cellpadding=\"2\" style=\"font-family: Arial, Helvetica, sans-serif; font-size: 12px\">\n        <tr>\n            ");

            // Computed once from the user's domain and name. It is used only to disable the
            // display name input and its lock checkbox. Browsers do not submit disabled inputs, so
            // for that user neither displayname nor namelock is posted.
            bool isBuiltInAdmin = LS.General.IsBuiltInAdmin(dt.Rows[0]["userdomain"].ToString(), dt.Rows[0]["username"].ToString());
	        
            __w.Write("\n            <td valign=\"top\">\n                ");
            __w.Write(LS.Tr.Do("Name", LS.Tr.TranslationEncoding.Html, new object[0]));
            // The name value is HTML-encoded because it is placed inside a quoted attribute.
            __w.Write(":\n            </td>\n            <td>\n                <input type=\"text\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["name"]));
            __w.Write("\" ");
 // Name is marked required only when no directory record exists. With a directory match the field
 // may be left empty, since the directory column shows a name alongside it.
 if (dtAD.Rows.Count == 0) { 
            __w.Write("class=\"required\" style=\"width: 240px;\"");
 } 
            __w.Write(" \n                    id=\"displayname\" name=\"displayname\" ");
 if (isBuiltInAdmin) { 
            __w.Write("disabled=\"disabled\"");
 } 
            __w.Write("/>\n            </td>\n            <td valign=\"top\">\n                <div style=\"width: 50px;\">\n                    <input name=\"namelock\" id=\"namelock\" type=\"checkbox\" style=\"float: left;\" ");

                // If nameLock is DBNull, absent, or not a boolean, the cast throws and the empty
                // catch leaves the checkbox unchecked. A true value writes checked; false writes
                // nothing.
                try
                {
                    if ((bool)dt.Rows[0]["nameLock"]) {
            __w.Write(" checked=\"checked\" ");
                    }
                }
                catch (Exception)
                {

                }
            
 if (isBuiltInAdmin) { 
            __w.Write("disabled=\"disabled\"");
 } 
            // Each lock checkbox is followed by the same lock icon. Its tooltip says the field is
            // locked against scanning, which is what a checked box represents for the matching
            // column.
            __w.Write("/>\n                    <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"");
            __w.Write(LS.Tr.Do("Lock against scanning", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\n                </div>\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                ");
            __w.Write(LS.Tr.Do("E-mail", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <input type=\"text\" value=\"");
            // When dtAD has no rows the class attribute becomes "required email"; otherwise it is
            // just "email". The trailing "email" class is always written.
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["email"]));
            __w.Write("\" class=\"");
 if (dtAD.Rows.Count == 0) { 
            __w.Write("required ");
 } 
            __w.Write("email\" style=\"width: 240px;\" id=\"email\" name=\"email\" />\n            </td>\n            <td valign=\"top\">\n                <div style=\"width: 50px;\">\n                    <input name=\"emaillock\" id=\"emaillock\" type=\"checkbox\" style=\"float: left;\" ");

                // Same pattern as the name lock: a missing or non-boolean emailLock value falls
                // into the catch and leaves the box unchecked. Unlike the name lock, this checkbox
                // is never disabled for the built-in admin.
                try
                {
                    if ((bool)dt.Rows[0]["emailLock"]) {
            __w.Write(" checked=\"checked\" ");
                    }
                }
                catch (Exception)
                {

                }
            
            __w.Write("  />\n                    <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"");
            __w.Write(LS.Tr.Do("Lock against scanning", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\n                </div>\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">");
            __w.Write(LS.Tr.Do("Username", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":</td>\n            <td><input type=\"text\" disabled=\"disabled\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["userdomain"]));
            __w.Write("\\");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["username"]));
            __w.Write("\" /></td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                ");
            __w.Write(LS.Tr.Do("Picture", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <div style=\"width: 255px; float: left;\">\n                    ");
 // Both branches write an img with id picture whose data-oldsrc always carries adforce=1. Its src
 // differs: with a directory match, src uses only user, domain and size. Without one, src adds the
 // display name and the user id.
 if (dtAD.Rows.Count > 0) { 
            __w.Write("\n                        <img id=\"picture\" style=\"float: left;\" width=\"100\" height=\"100\" data-oldsrc=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Thumbnail.aspx?adforce=1&user=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["username"].ToString()));
            __w.Write("&amp;domain=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["userdomain"].ToString()));
            __w.Write("&amp;size=100");
            // The return value of GetUserImageVersion is concatenated directly after size=100. No
            // separator is written here, so whatever it returns becomes part of that query string
            // exactly as returned.
            __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(dt.Rows[0]["userid"].ToString(), dt.Rows[0]["userdomain"].ToString(), dt.Rows[0]["username"].ToString()));
            __w.Write("\" class=\"avatar\" alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Thumbnail.aspx?user=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["username"].ToString()));
            __w.Write("&amp;domain=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["userdomain"].ToString()));
            __w.Write("&amp;size=100");
            __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(dt.Rows[0]["userid"].ToString(), dt.Rows[0]["userdomain"].ToString(), dt.Rows[0]["username"].ToString()));
            __w.Write("\"/>\n                    ");
 } else { 
            // Branch for users with no directory record. Here the src query string uses plain &
            // separators rather than &amp; (the data-oldsrc above still uses &amp;) and passes
            // name and uid so the thumbnail request can identify the user without a directory
            // entry.
            __w.Write("\n                        <img id=\"picture\" style=\"float: left;\" width=\"100\" height=\"100\" data-oldsrc=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Thumbnail.aspx?adforce=1&user=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["username"].ToString()));
            __w.Write("&amp;domain=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["userdomain"].ToString()));
            __w.Write("&amp;size=100");
            __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(dt.Rows[0]["userid"].ToString(), dt.Rows[0]["userdomain"].ToString(), dt.Rows[0]["username"].ToString()));
            __w.Write("\" class=\"avatar\" alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Thumbnail.aspx?user=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["username"].ToString()));
            __w.Write("&domain=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["userdomain"].ToString()));
            __w.Write("&name=");
            __w.Write(HttpUtility.UrlEncode(dt.Rows[0]["name"].ToString()));
            __w.Write("&size=100&uid=");
            // The user id is HTML-encoded rather than URL-encoded here, unlike the username,
            // domain and name values before it.
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["userid"]));
            __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion(dt.Rows[0]["userid"].ToString(), dt.Rows[0]["userdomain"].ToString(), dt.Rows[0]["username"].ToString()));
            __w.Write("\"/>\n                    ");
 } 
            // The hidden-by-style text input named picture starts empty. It is the field that
            // carries a new picture on submit, while the img above keeps the id picture for
            // display. The New picture link only has href="#", so any action it takes has to be
            // bound elsewhere through its newuserpic id.
            __w.Write("\n                    <input type=\"text\" id=\"pictureHidden\" name=\"picture\" value=\"\" style=\"display: none;\"/>\n                    <table style=\"float: left;\">\n                        <tr>\n                            <td align=\"top\"></td>\n                            <td align=\"top\"><a class=\"btn\" id=\"newuserpic\" href=\"#\"><img width=\"16\" height=\"16\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/108.png\" border=\"0\" style=\"margin-left: -3px;\" align=\"absbottom\"/>&nbsp;New picture</a></td>\n                        </tr>\n                    </table>\n                </div>\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                ");
            __w.Write(LS.Tr.Do("Description", LS.Tr.TranslationEncoding.Html, new object[0]));
            // Textareas hold their value as element content rather than in an attribute. It is
            // still HTML-encoded so that user text cannot close the textarea early.
            __w.Write(":\n            </td>\n            <td>\n                <textarea id=\"description\" name=\"description\" rows=\"3\" cols=\"40\">");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["description"]));
            __w.Write("</textarea>\n            </td>\n            <td valign=\"top\">\n                <div style=\"width: 50px;\">\n                    <input name=\"descriptionlock\" id=\"descriptionlock\" type=\"checkbox\" style=\"float: left;\" ");

                // A missing or non-boolean descriptionLock is handled the same way as the other
                // lock flags: the checkbox is rendered unchecked.
                try
                {
                    if ((bool)dt.Rows[0]["descriptionLock"]) {
            __w.Write(" checked=\"checked\" ");
                    }
                }
                catch (Exception)
                {

                }
            
            __w.Write("  />\n                    <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"");
            __w.Write(LS.Tr.Do("Lock against scanning", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\n                </div>\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                ");
            __w.Write(LS.Tr.Do("Address", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <textarea id=\"address\" name=\"address\" rows=\"3\" cols=\"40\">");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["address"]));
            __w.Write("</textarea>\n            </td>\n            <td valign=\"top\">\n                <div style=\"width: 50px;\">\n                    <input name=\"addresslock\" id=\"addresslock\" type=\"checkbox\" style=\"float: left;\" ");

                try
                {
                    if ((bool)dt.Rows[0]["addressLock"]) {
            __w.Write(" checked=\"checked\" ");
                    }
                }
                catch (Exception)
                {

                }
            
            __w.Write("  />\n                    <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"");
            __w.Write(LS.Tr.Do("Lock against scanning", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\n                </div>\n            </td>\n        </tr>\n        <tr>\n            <td>\n                ");
            __w.Write(LS.Tr.Do("Telephone", LS.Tr.TranslationEncoding.Html, new object[0]));
            // Telephone, mobile and fax are never marked required in either mode. Each has its own
            // lock checkbox built the same way as the ones above.
            __w.Write(":\n            </td>\n            <td>\n                <input type=\"text\" id=\"telephone\" name=\"telephone\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["telephone"]));
            __w.Write("\" />\n            </td>\n            <td valign=\"top\">\n                <div style=\"width: 50px;\">\n                    <input name=\"telephonelock\" id=\"telephonelock\" type=\"checkbox\" style=\"float: left;\" ");

                try
                {
                    if ((bool)dt.Rows[0]["telephoneLock"]) {
            __w.Write(" checked=\"checked\" ");
                    }
                }
                catch (Exception)
                {

                }
            
            __w.Write("  />\n                    <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"");
            __w.Write(LS.Tr.Do("Lock against scanning", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\n                </div>\n            </td>\n        </tr>\n        <tr>\n            <td>\n                ");
            __w.Write(LS.Tr.Do("Mobile", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <input type=\"text\" id=\"mobile\" name=\"mobile\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["mobile"]));
            __w.Write("\" />\n            </td>\n            <td valign=\"top\">\n                <div style=\"width: 50px;\">\n                    <input name=\"mobilelock\" id=\"mobilelock\" type=\"checkbox\" style=\"float: left;\" ");

                try
                {
                    if ((bool)dt.Rows[0]["mobileLock"]) {
            __w.Write(" checked=\"checked\" ");
                    }
                }
                catch (Exception)
                {

                }
            
            __w.Write("  />\n                    <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"");
            __w.Write(LS.Tr.Do("Lock against scanning", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\n                </div>\n            </td>\n        </tr>\n        <tr>\n            <td>\n                ");
            __w.Write(LS.Tr.Do("Fax", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <input type=\"text\" id=\"fax\" name=\"fax\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["fax"]));
            __w.Write("\" />\n            </td>\n            <td valign=\"top\">\n                <div style=\"width: 50px;\">\n                    <input name=\"faxlock\" id=\"faxlock\" type=\"checkbox\" style=\"float: left;\" ");

                try
                {
                    if ((bool)dt.Rows[0]["faxLock"]) {
            __w.Write(" checked=\"checked\" ");
                    }
                }
                catch (Exception)
                {

                }
            
            __w.Write("  />\n                    <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"");
            __w.Write(LS.Tr.Do("Lock against scanning", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\n                </div>\n            </td>\n        </tr>\n        <tr>\n            <td>\n                ");
            __w.Write(LS.Tr.Do("Company", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <input type=\"text\" id=\"company\" name=\"company\" value=\"");
            // Company is the only plain text input in this group given an explicit 240px width,
            // which matches the name and email inputs.
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["company"]));
            __w.Write("\" style=\"width: 240px;\"/>\n            </td>\n            <td valign=\"top\">\n                <div style=\"width: 50px;\">\n                    <input name=\"companylock\" id=\"companylock\" type=\"checkbox\" style=\"float: left;\" ");

                try
                {
                    if ((bool)dt.Rows[0]["companyLock"]) {
            __w.Write(" checked=\"checked\" ");
                    }
                }
                catch (Exception)
                {

                }
            
            __w.Write("  />\n                    <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"");
            __w.Write(LS.Tr.Do("Lock against scanning", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\n                </div>\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                ");
            __w.Write(LS.Tr.Do("Department", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <textarea id=\"department\" name=\"department\" rows=\"2\" cols=\"40\">");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["department"]));
            __w.Write("</textarea>\n            </td>\n            <td valign=\"top\">\n                <div style=\"width: 50px;\">\n                    <input name=\"departmentlock\" id=\"departmentlock\" type=\"checkbox\" style=\"float: left;\" ");

                try
                {
                    if ((bool)dt.Rows[0]["departmentLock"]) {
            __w.Write(" checked=\"checked\" ");
                    }
                }
                catch (Exception)
                {

                }
            
            __w.Write("  />\n                    <img src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/lockedit.png\" title=\"");
            __w.Write(LS.Tr.Do("Lock against scanning", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write("\" width=\"16\" height=\"16\" style=\"float: left;\" />\n                </div>\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                ");
            __w.Write(LS.Tr.Do("Info", LS.Tr.TranslationEncoding.Html, new object[0]));
            // Info has no lock checkbox, unlike the other editable text fields. This textarea ends
            // the helpdesk table and closes the left column.
            __w.Write(":\n            </td>\n            <td>\n                <textarea id=\"info\" name=\"info\" rows=\"4\" cols=\"40\">");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["info"]));
            __w.Write("</textarea>\n            </td>\n        </tr>\n    </table>\n</div>\n");
 // The directory column is written only when dtAD has a row, and reads from dtAD.Rows[0]. Its
 // inputs and textareas have no name attribute, so none of these values are posted with the form.
 if (dtAD.Rows.Count > 0) { 
            __w.Write("\n<div style=\"float: left; margin-left: 5px; padding-left: 5px; border-left: dashed 1px #ccc;\" id=\"addata\">\n    <div style=\"font-weight: bold; width: 250px; height: 30px;\">\n        ");
            __w.Write(LS.Tr.Do("Active directory info", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write("\n    </div>\n    <br />\n    <table id=\"edituseradtable\" cellpadding=\"2\" style=\"font-family: Arial, Helvetica, sans-serif;\n                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                       font-size: 12px;\">\n        <tr>\n            <td valign=\"top\">\n                ");
            __w.Write(LS.Tr.Do("Name", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <input type=\"text\" value=\"");
            // Directory column names use the directory table's own casing, such as Displayname,
            // Street, Zip and City. These differ from the lower-case helpdesk columns read from
            // dt.
            __w.Write(HttpUtility.HtmlEncode(dtAD.Rows[0]["Displayname"]));
            __w.Write("\" />\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                ");
            __w.Write(LS.Tr.Do("E-mail", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <input type=\"text\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dtAD.Rows[0]["email"]));
            __w.Write("\" />\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">");
            __w.Write(LS.Tr.Do("Username", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":</td>\n            <td><input type=\"text\" disabled=\"disabled\" value=\"");
            // Username and domain in this column still come from dt rather than dtAD. They match
            // by construction, because dtAD was looked up with exactly these two values.
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["userdomain"]));
            __w.Write("\\");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["username"]));
            __w.Write("\" /></td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                ");
            __w.Write(LS.Tr.Do("Picture", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <img width=\"100\" height=\"100\" class=\"picbox\" alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("Thumbnail.aspx?adforce=1&user=");
            // This thumbnail URL always forces the directory image with adforce=1. Its parameters
            // are HTML-encoded rather than URL-encoded, and no uid is passed.
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["username"]));
            __w.Write("&domain=");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["userdomain"]));
            __w.Write("&size=100");
            // An empty user id is passed for the version lookup, so only domain and username
            // identify the image for the directory picture.
            __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion("", dt.Rows[0]["userdomain"].ToString(), dt.Rows[0]["username"].ToString()));
            __w.Write("\" />\n            </td>\n        </tr>\n        <tr>\n            <td>\n                <div style=\"float: left; height: 26px;\">\n                </div>\n            </td>\n            <td>\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                ");
            __w.Write(LS.Tr.Do("Description", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <textarea rows=\"3\" cols=\"40\">");
            __w.Write(HttpUtility.HtmlEncode(dtAD.Rows[0]["Description"]));
            __w.Write("</textarea>\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                ");
            __w.Write(LS.Tr.Do("Address", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <textarea rows=\"3\" cols=\"40\">");
            // The directory address is built from three columns separated by single spaces. For
            // example, Street "Main St 1", Zip "1234" and City "Oslo" appear as "Main St 1 1234
            // Oslo" in one textarea.
            __w.Write(HttpUtility.HtmlEncode(dtAD.Rows[0]["Street"]));
            __w.Write(" ");
            __w.Write(HttpUtility.HtmlEncode(dtAD.Rows[0]["Zip"]));
            __w.Write(" ");
            __w.Write(HttpUtility.HtmlEncode(dtAD.Rows[0]["City"]));
            __w.Write("</textarea>\n            </td>\n        </tr>\n        <tr>\n            <td>\n                ");
            __w.Write(LS.Tr.Do("Telephone", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <input type=\"text\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dtAD.Rows[0]["Telephone"]));
            __w.Write("\" />\n            </td>\n        </tr>\n        <tr>\n            <td>\n                ");
            __w.Write(LS.Tr.Do("Mobile", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <input type=\"text\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dtAD.Rows[0]["Mobile"]));
            __w.Write("\" />\n            </td>\n        </tr>\n        <tr>\n            <td>\n                ");
            __w.Write(LS.Tr.Do("Fax", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <input type=\"text\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dtAD.Rows[0]["Fax"]));
            __w.Write("\" />\n            </td>\n        </tr>\n        <tr>\n            <td>\n                ");
            __w.Write(LS.Tr.Do("Company", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <input type=\"text\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dtAD.Rows[0]["Company"]));
            __w.Write("\" />\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                ");
            __w.Write(LS.Tr.Do("Department", LS.Tr.TranslationEncoding.Html, new object[0]));
            __w.Write(":\n            </td>\n            <td>\n                <textarea rows=\"2\" cols=\"40\">");
            __w.Write(HttpUtility.HtmlEncode(dtAD.Rows[0]["Department"]));
            __w.Write("</textarea>\n            </td>\n        </tr>\n    </table>\n</div>\n");
 } 
            // These hidden fields are written in both modes, after either column. The id field
            // carries the ticket user's userid from the joined row, so the posted form identifies
            // which user record was edited.
            __w.Write("\n<input type=\"hidden\" id=\"id\" name=\"id\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(dt.Rows[0]["userid"]));
            __w.Write("\" />\n<input type=\"hidden\" id=\"tid\" name=\"tid\" value=\"");
            // tid is echoed back from the request, HTML-encoded, so the submit refers to the same
            // ticket that was loaded.
            __w.Write(HttpUtility.HtmlEncode(Request["tid"]));
            // delimg starts at 0 on every render. Any other value has to be set on the client
            // before posting.
            __w.Write("\" />\n<input type=\"hidden\" id=\"delimg\" name=\"delimg\" value=\"0\"/>\n");
        }
        
        /// <summary>
        /// Creates the server-side form that hosts the note-history editor and stores it in the
        /// editnotehistoryfrm field, so page code can reach it after this call.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControleditnotehistoryfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The field is assigned before ID and attributes are set. Both refer to the same
            // instance, so the order does not change the final state.
            this.editnotehistoryfrm = @__ctrl;
            @__ctrl.ID = "editnotehistoryfrm";
            @__ctrl.Method = "post";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // multipart/form-data is the encoding browsers need in order to send file inputs with
            // a post. The class and style attributes are passed through verbatim because HtmlForm
            // has no typed properties for them.
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "max-width:1165px; min-width:102%;");
            // Rendering is delegated to __Rendereditnotehistoryfrm, which writes the form's
            // content. The HtmlForm still emits its own opening and closing form tags around that
            // content.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Rendereditnotehistoryfrm));
            return @__ctrl;
        }
    }
}
