/*
 * Renders the General tab for one user as a single HTML fragment, writing markup straight to the
 * output writer instead of building child controls. The constructor records, once per type, the
 * two files the page depends on. FrameworkInitialize then turns off view state, sets up culture,
 * installs __Render__control1 as the page's render method, registers those files and turns on
 * request validation, in that order. At render time the method reads state from the base page and
 * picks a directory-user layout or a local-user layout by whether LocalUser is null. It then adds
 * shared sections: a picture block with a delete script, a table of logon computers, group
 * membership and two sub-pages run through Server.Execute.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace ASP {
    /// <summary>
    /// Page handler built on User_Tabs_OnPremisesAd_General, which supplies AdUser, LocalUser,
    /// Username, Userdomain, Upn, Editing, HasCustomImage and LogonComputers. Because it implements
    /// IRequiresSessionState, ASP.NET gives each request read/write session state.
    /// </summary>
    public class user_tabs_onpremisesad_general_aspx : global::User_Tabs_OnPremisesAd_General, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true after the first instance fills __fileDependencies; static, so it is shared
        /// by every instance in the application domain.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Dependency set built from the two paths in the constructor and handed to
        /// AddWrappedFileDependencies on every request; it stays null until the first constructor
        /// run.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public user_tabs_onpremisesad_general_aspx() {
            // Gives the page its app-relative virtual path. Relative paths such as the one later
            // passed to Server.MapPath resolve from this location.
            this.AppRelativeVirtualPath = "~/User/Tabs/OnPremisesAd/General.aspx";
            // The dependency set is built only the first time the type is constructed; later
            // instances reuse the static value. The check and the assignment are not locked, so
            // two concurrent first requests can each build the same set, and the last assignment
            // wins.
            if ((user_tabs_onpremisesad_general_aspx.__initialized == false)) {
                string[] fileDependencies = new string[2];
                fileDependencies[0] = "~/User/Tabs/OnPremisesAd/General.aspx";
                fileDependencies[1] = "~/User/Tabs/OnPremisesAd/General.aspx.cs";
                // The wrapped result is stored rather than the raw array, since
                // AddWrappedFileDependencies in FrameworkInitialize expects this wrapped form.
                user_tabs_onpremisesad_general_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                user_tabs_onpremisesad_general_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(user_tabs_onpremisesad_general_aspx __ctrl) {
            // View state is off, so nothing rendered here travels back in a hidden field. Every
            // value is recomputed from the base page on each request.
            __ctrl.EnableViewState = false;
            // Culture is set before the render delegate is attached, so the culture is already in
            // place whenever rendering runs.
            this.InitializeCulture();
            // Hands all rendering to __Render__control1. The page has no child controls, and this
            // delegate writes the whole fragment.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Writes the entire tab in one pass, directly to __w. Display text is passed through
        /// HtmlEncode, and values placed in query strings are passed through UrlEncode. Each
        /// section is wrapped in its own condition, so a missing value leaves out a row or a whole
        /// block rather than leaving an empty cell. The parameterContainer argument is not read.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The click handler is attached to document and filtered by '#imgDel', so it still
            // fires for the delete link rendered further down. When the confirm callback gets a
            // truthy value, it sets the hidden #delimg field to '1', hides the #imgInfo row and
            // swaps the #userPicture source.
            __w.Write("\n\n<script type=\"text/javascript\">\n    $(document).on(\'click\', \'#imgDel\', function" +
                    "(e) {\n        e.preventDefault();\n        CustomConfirmdialog(\'Are you sure" +
                    " you want to delete this image?\', function (data) {\n            if (data) {" +
                    "\n                $(\'#delimg\').val(\'1\');\n                $(\'#imgInfo\').hide();\n " +
                    "               $(\'#userPicture\').attr(\'src\', \'");
            __w.Write(LS.General.PathPrefix());
            // The picture is first set to the loading image and then to a fresh thumbnail URL.
            // temp=0 is sent, and ddd gets a random 0 to 10000 each click, so the browser treats
            // every request as a new URL and does not reuse a cached thumbnail.
            __w.Write("images/loading.gif\');\n                $(\'#userPicture\').attr(\'src\', \'Thumbnail.as" +
                    "px?user=");
            __w.Write(System.Web.HttpUtility.UrlEncode(Username));
            __w.Write("&domain=");
            __w.Write(System.Web.HttpUtility.UrlEncode(Userdomain));
            __w.Write("&size=100&temp=0&ddd=\' + Math.round(Math.random()*10000) + \'");
            // The Application entry is checked for null before the cast. A version is added only
            // when the dictionary has the key Userdomain + "\" + Username; for Userdomain "CORP"
            // and Username "jdoe" the key is "CORP\jdoe". This append goes to this.Response rather
            // than to __w.
            if (((this.Application["UserThumbnailVersions"] != null) 
                        && ((System.Collections.Generic.Dictionary<string, int>)(this.Application["UserThumbnailVersions"])).ContainsKey((Userdomain + ("\\" + Username))))) {
                this.Response.Write(("&imageversion=" + ((System.Collections.Generic.Dictionary<string, int>)(this.Application["UserThumbnailVersions"]))[(Userdomain + ("\\" + Username))]));
            }
            __w.Write("\');\n                ");
            // The decision is made on the server: only when the directory user has a non-empty
            // Picture does the script also hide the .customdefaultimg elements after a delete.
            if (((AdUser != null) 
                        && !string.IsNullOrEmpty(AdUser.Picture))) {
                __w.Write("\n                $(\'.customdefaultimg\').hide();\n                ");
            }
            __w.Write("\n            }\n            else return false;\n        });\n    });\n</sc" +
                    "ript>\n\n<div data-parent-id=\"");
            // HtmlEncode of the integer 1 yields the text "1", so data-parent-id and data-id are
            // both "1" on every render.
            __w.Write(System.Web.HttpUtility.HtmlEncode(1));
            __w.Write("\" data-id=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(1));
            __w.Write("\" class=\"userdataTab\">\n    ");
            // A null LocalUser selects the directory-user layout. Any non-null LocalUser selects
            // the local-user layout in the else branch, whatever AdUser holds.
            if ((LocalUser == null)) {
                __w.Write("\n        <div class=\"cbar\" style=\"margin-left: 0px; margin-bottom: 0px; margin" +
                        "-top: -1px;\">\n            <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/");
                // A value in WhenCreated chooses the activedirectory.png icon and the "Active
                // Directory" heading; a null value chooses domain.gif and "Domain". The same test
                // is repeated for the heading text.
                __w.Write((AdUser.WhenCreated.HasValue ? "activedirectory.png" : "domain.gif"));
                __w.Write("\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" />&nbsp;\n  " +
                        "          ");
                __w.Write((AdUser.WhenCreated.HasValue ? "Active Directory" : "Domain"));
                __w.Write(" User Information\n            <span id=\"lastuserscan\" class=\"lastuserscan\">" +
                        "\n                ");
                // The last-scan note goes inside the lastuserscan span only when LastChanged has a
                // value; otherwise the span is written empty.
                if (((AdUser != null) 
                            && AdUser.LastChanged.HasValue)) {
                    __w.Write("\n                    &nbsp;-&nbsp;\n                    Last scan atte" +
                            "mpt:&nbsp;");
                    // All dates on this tab use the current user's DateTimeFormat string and are
                    // then HTML-encoded.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.LastChanged.Value.ToString(LS.User.Current().DateTimeFormat)));
                    __w.Write("\n                ");
                }
                __w.Write("\n            </span>\n        </div>\n        <table class=\"wrapa\" border=\"" +
                        "0\" cellspacing=\"0\" cellpadding=\"2\">\n            <tr>\n                <td va" +
                        "lign=\"top\">\n                    <table width=\"100%\" border=\"0\" cellpadding=\"" +
                        "2\" cellspacing=\"0\" >\n                        ");
                // The Username row appears when either the directory record or the request's
                // "username" value is non-empty. This keeps the row for a user whose record is
                // missing.
                if ((((AdUser != null) 
                            && !string.IsNullOrEmpty(AdUser.Username)) 
                            || !string.IsNullOrEmpty(this.Request["username"]))) {
                    __w.Write("\n                            <tr>\n                                <td wi" +
                            "dth=\"95\" align=\"right\" valign=\"top\"><strong>Username:</strong>&nbsp;</t" +
                            "d>\n                                <td align=\"left\" class=\"stippel\">");
                    // The directory value wins. The request value is used only when AdUser is null
                    // or its Username is empty. Example: AdUser.Username "" and request username
                    // "jdoe" show "jdoe".
                    __w.Write(System.Web.HttpUtility.HtmlEncode(((AdUser == null) 
                                        || string.IsNullOrEmpty(AdUser.Username) ? this.Request["username"] : AdUser.Username)));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                if ((((AdUser != null) 
                            && !string.IsNullOrEmpty(AdUser.Userdomain)) 
                            || !string.IsNullOrEmpty(this.Request["domain"]))) {
                    __w.Write("\n                            <tr>\n                                <td wi" +
                            "dth=\"95\" align=\"right\" valign=\"top\"><strong>Domain:</strong>&nbsp;</t" +
                            "d>\n                                <td align=\"left\" class=\"stippel\">\n   " +
                            "                                 ");
                    // With no directory domain, the request's "domain" value is shown as plain
                    // encoded text. A directory domain is shown instead as a link to the
                    // users-in-domain report.
                    if (((AdUser == null) 
                                || string.IsNullOrEmpty(AdUser.Userdomain))) {
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["domain"]));
                        __w.Write("\n                                    ");
                    }
                    else {
                        __w.Write("\n                                        <a href=\"");
                        __w.Write(LS.General.PathPrefix());
                        // The domain is URL-encoded twice into the link, once in the report title
                        // and once in the @domain parameter. The separators are written as &amp;
                        // because they sit inside an HTML attribute.
                        __w.Write("Report/report.aspx?det=web50findusersbydomain&amp;title=Users in domain " +
                                "");
                        __w.Write(System.Web.HttpUtility.UrlEncode(AdUser.Userdomain));
                        __w.Write("&amp;@domain=");
                        __w.Write(System.Web.HttpUtility.UrlEncode(AdUser.Userdomain));
                        __w.Write("\">");
                        // The link text is the result of LS.General.MakeTextok on the domain,
                        // HTML-encoded.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.MakeTextok(AdUser.Userdomain)));
                        __w.Write("</a>\n                                    ");
                    }
                    __w.Write("\n                                </td>\n                            </tr>" +
                            "\n                        ");
                }
                // Every row in this block needs a non-null AdUser. Each field is written only when
                // non-empty, so the table shrinks to the fields that are present.
                if ((AdUser != null)) {
                    if (!string.IsNullOrEmpty(AdUser.FirstName)) {
                        __w.Write("\n                                <tr>\n                                   " +
                                " <td width=\"95\" align=\"right\" valign=\"top\"><strong>First name:</stro" +
                                "ng>&nbsp;</td>\n                                    <td align=\"left\"" +
                                " class=\"stippel\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.FirstName));
                        __w.Write("</td>\n                                </tr>\n                        " +
                                "    ");
                    }
                    if (!string.IsNullOrEmpty(AdUser.Initials)) {
                        __w.Write("\n                                <tr>\n                                   " +
                                " <td width=\"95\" align=\"right\" valign=\"top\"><strong>Initials:</strong" +
                                ">&nbsp;</td>\n                                    <td align=\"left\" cla" +
                                "ss=\"stippel\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.Initials));
                        __w.Write("</td>\n                                </tr>\n                            " +
                                "");
                    }
                    if (!string.IsNullOrEmpty(AdUser.LastName)) {
                        __w.Write("\n                                <tr>\n                                   " +
                                " <td width=\"95\" align=\"right\" valign=\"top\"><strong>Last name:</strong" +
                                ">&nbsp;</td>\n                                    <td align=\"left\" cla" +
                                "ss=\"stippel\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.LastName));
                        __w.Write("</td>\n                                </tr>\n                            " +
                                "");
                    }
                    if (!string.IsNullOrEmpty(AdUser.Name)) {
                        __w.Write("\n                                <tr>\n                                   " +
                                " <td width=\"95\" align=\"right\" valign=\"top\"><strong>Name:</strong>&n" +
                                "bsp;</td>\n                                    <td align=\"left\" clas" +
                                "s=\"stippel\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.Name));
                        __w.Write("</td>\n                                </tr>\n                            " +
                                "");
                    }
                    if (!string.IsNullOrEmpty(AdUser.DisplayName)) {
                        __w.Write("\n                                <tr>\n                                   " +
                                " <td width=\"95\" align=\"right\" valign=\"top\"><strong>Display name:</s" +
                                "trong>&nbsp;</td>\n                                    <td align=\"lef" +
                                "t\" class=\"stippel\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.DisplayName));
                        __w.Write("</td>\n                                </tr>\n                        " +
                                "    ");
                    }
                    // The directory UPN is used first. The page-level Upn is shown only when the
                    // directory UPN is empty, so at most one UPN row appears.
                    if (!string.IsNullOrEmpty(AdUser.Upn)) {
                        __w.Write("\n                                <tr>\n                                   " +
                                " <td width=\"95\" align=\"right\" valign=\"top\"><strong>UPN:</strong>&nb" +
                                "sp;</td>\n                                    <td align=\"left\" clas" +
                                "s=\"stippel\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.Upn));
                        __w.Write("</td>\n                                </tr>\n                            " +
                                "");
                    }
                    else if (!string.IsNullOrEmpty(Upn)) {
                        __w.Write("\n                                <tr>\n                                   " +
                                " <td width=\"95\" align=\"right\" valign=\"top\"><strong>UPN:</strong>&nb" +
                                "sp;</td>\n                                    <td align=\"left\" clas" +
                                "s=\"stippel\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(Upn));
                        __w.Write("</td>\n                                </tr>\n                            " +
                                "");
                    }
                    if (!string.IsNullOrEmpty(AdUser.Email)) {
                        __w.Write("\n                                <tr>\n                                   " +
                                " <td width=\"95\" align=\"right\" valign=\"top\"><strong>Email:</strong>&" +
                                "nbsp;</td>\n                                    <td align=\"left\" cla" +
                                "ss=\"stippel\">\n                                        <a href=\"mai" +
                                "lto:");
                        // The address is HTML-encoded for both the mailto href and the visible
                        // text. It is not URL-encoded.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.Email));
                        __w.Write("\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.Email));
                        __w.Write("</a>\n                                    </td>\n                         " +
                                "       </tr>\n                            ");
                    }
                    // The label becomes plural for two or more entries. Count 1 gives "Web page:"
                    // and count 3 gives "Web pages:".
                    if ((AdUser.WebPages.Count > 0)) {
                        __w.Write("\n                                <tr>\n                                   " +
                                " <td width=\"95\" align=\"right\" valign=\"top\"><strong>Web page");
                        __w.Write(System.Web.HttpUtility.HtmlEncode((AdUser.WebPages.Count > 1 ? "s" : "")));
                        __w.Write(":</strong>&nbsp;</td>\n                                    <td align=\"l" +
                                "eft\" class=\"stippel\">\n                                        ");
                        foreach (string page in AdUser.WebPages) {
                            if ((page.Contains("http://") 
                                        || page.Contains("https://"))) {
                                __w.Write("\n                                                <a href=\"");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(page));
                                __w.Write("\">");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(page));
                                __w.Write("</a>\n                                            ");
                            }
                            else if (((page.Length > 5) 
                                        && (page.Substring(0, 4) == "www."))) {
                                __w.Write("\n                                                <a href=\"http://");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(page));
                                __w.Write("\">");
                                __w.Write(System.Web.HttpUtility.HtmlEncode(page));
                                __w.Write("</a>\n                                            ");
                            }
                            else {
                                __w.Write(System.Web.HttpUtility.HtmlEncode(page));
                                __w.Write("\n                                            ");
                            }
                            __w.Write("\n                                            <br />\n       " +
                                    "                                 ");
                        }
                        __w.Write(" \n                                    </td>\n                            ");
                    }
                    if (!string.IsNullOrEmpty(AdUser.Description)) {
                        __w.Write("\n                                <tr>\n                                   " +
                                " <td width=\"95\" align=\"right\" valign=\"top\"><strong>Description:</st" +
                                "rong>&nbsp;</td>\n                                    <td align=\"left" +
                                "\" class=\"stippel\" style=\"word-break:break-all;max-width:300px;\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.Description));
                        __w.Write("</td>\n                                </tr>\n                            " +
                                "");
                    }
                    if (!string.IsNullOrEmpty(AdUser.Ou)) {
                        __w.Write("\n                                <tr>\n                                   " +
                                " <td width=\"95\" align=\"right\" valign=\"top\"><strong>OU:</strong>&nbsp" +
                                ";</td>\n                                    <td align=\"left\" class" +
                                "=\"stippel\" style=\"word-break:break-all;max-width:300px;\">\n         " +
                                "                               <a style=\"white-space:normal\" href=\"");
                        __w.Write(LS.General.PathPrefix());
                        // The raw OU is URL-encoded into both the title and the @OU parameter, so
                        // the report gets the original string and not the reformatted display
                        // text.
                        __w.Write("Report/report.aspx?det=web50findusersbyOU&amp;title=");
                        __w.Write(System.Web.HttpUtility.UrlEncode(AdUser.Ou));
                        __w.Write("&amp;@OU=");
                        __w.Write(System.Web.HttpUtility.UrlEncode(AdUser.Ou));
                        __w.Write("\">\n                                            ");
                        // Two Replace passes build the display text, in this order: first ','
                        // becomes ', ', then backslash-comma becomes ','. Because the first pass
                        // also expands escaped commas, the second pass sees a backslash, a comma
                        // and the space the first pass added.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Replace(LS.Strings.Replace(AdUser.Ou, ",", ", "), "\\,", ",")));
                        __w.Write("\n                                        </a>\n                 " +
                                "                   </td>\n                                </tr>" +
                                "\n                            ");
                    }
                    if (!string.IsNullOrEmpty(AdUser.ObjectSid)) {
                        __w.Write("\n                                <tr>\n                                   " +
                                " <td width=\"95\" align=\"right\" valign=\"top\"><strong>SID:</strong>&nb" +
                                "sp;</td>\n                                    <td align=\"left\" clas" +
                                "s=\"stippel\" style=\"word-break:break-all;max-width:300px;\">");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.ObjectSid));
                        __w.Write("</td>\n                                </tr>\n                            " +
                                "");
                    }
                }
                else if (!string.IsNullOrEmpty(Upn)) {
                    __w.Write("\n                            <tr>\n                                <td wid" +
                            "th=\"95\" align=\"right\" valign=\"top\"><strong>UPN:</strong>&nbsp;</td>\n  " +
                            "                              <td align=\"left\" class=\"stippel\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(Upn));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                // Closes the left column and opens the right one, which holds path, date and
                // last-computer rows. These rows read AdUser directly, without the null test used
                // in the left column.
                __w.Write("\n                    </table>\n                    <br />\n             " +
                        "       <br />\n                </td>\n                <td valign=\"top\" cl" +
                        "ass=\"stipleft\">\n                    <table width=\"100%\" border=\"0\" cellpad" +
                        "ding=\"2\" cellspacing=\"0\">\n                        ");
                if (!string.IsNullOrEmpty(AdUser.ProfilePath)) {
                    __w.Write("\n                            <tr>\n                            " +
                            "    <td width=\"95\" align=\"right\" valign=\"top\" style=\"white-space: nowra" +
                            "p;\"><strong>Profile path:</strong>&nbsp;</td>\n                               " +
                            " <td align=\"left\" class=\"stippel\" style=\"word-break:break-all;max-width" +
                            ":300px;\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.ProfilePath));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                if (!string.IsNullOrEmpty(AdUser.LogonScript)) {
                    __w.Write("\n                            <tr>\n                            " +
                            "    <td width=\"95\" align=\"right\" valign=\"top\" style=\"white-space: nowra" +
                            "p;\"><strong>Logon script:</strong>&nbsp;</td>\n                               " +
                            " <td align=\"left\" class=\"stippel\" style=\"word-break:break-all;max-width:3" +
                            "00px;\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.LogonScript));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                if (!string.IsNullOrEmpty(AdUser.HomeDirectory)) {
                    __w.Write("\n                            <tr>\n                            " +
                            "    <td width=\"95\" align=\"right\" valign=\"top\" style=\"white-space: nowra" +
                            "p;\"><strong>Home directory:</strong>&nbsp;</td>\n                             " +
                            "   <td align=\"left\" class=\"stippel\" style=\"word-break:break-all;max-width" +
                            ":300px;\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.HomeDirectory));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                // Created and Changed are written only for dates that have a value, each in the
                // user's DateTimeFormat.
                if (AdUser.WhenCreated.HasValue) {
                    __w.Write("\n                            <tr>\n                            " +
                            "    <td width=\"95\" align=\"right\" valign=\"top\"><strong>Created:</strong>&" +
                            "nbsp;</td>\n                                <td align=\"left\" class=\"stipp" +
                            "el\" style=\"word-break:break-all;max-width:300px;\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.WhenCreated.Value.ToString(LS.User.Current().DateTimeFormat)));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                if (AdUser.WhenChanged.HasValue) {
                    __w.Write("\n                            <tr>\n                            " +
                            "    <td width=\"95\" align=\"right\" valign=\"top\"><strong>Changed:</strong>&" +
                            "nbsp;</td>\n                                <td align=\"left\" class=\"stipp" +
                            "el\" style=\"word-break:break-all;max-width:300px;\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.WhenChanged.Value.ToString(LS.User.Current().DateTimeFormat)));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                // Only the first row of LastComputerLogons is used. Its AssetID goes into both the
                // asset.aspx href and the rel attribute of the popup link.
                if ((AdUser.LastComputerLogons.Rows.Count > 0)) {
                    __w.Write("\n                            <tr>\n                            " +
                            "    <td width=\"100\" align=\"right\" valign=\"top\" style=\"white-space: nowr" +
                            "ap;\"><strong>Last computer:</strong>&nbsp;</td>\n                            " +
                            "    <td align=\"left\" class=\"stippel\" style=\"white-space: wrap;max-width:300" +
                            "px\">\n                                    <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/Windows16.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" s" +
                            "tyle=\"margin-right: 3px;\"/>\n                                    <a href=\"" +
                            "");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("asset.aspx?AssetID=");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.LastComputerLogons.Rows[0]["AssetID"]));
                    __w.Write("\" class=\"popup\" rel=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.LastComputerLogons.Rows[0]["AssetID"]));
                    __w.Write("\">\n                                        ");
                    // The link text is LS.General.GetAssetID applied to the row's AssetUnique
                    // value converted to a string, then HTML-encoded.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetAssetID(AdUser.LastComputerLogons.Rows[0]["AssetUnique"].ToString())));
                    __w.Write("\n                                    </a>\n                               " +
                            " </td>\n                            </tr>\n                        ");
                }
                __w.Write("\n                    </table>\n                </td>\n            </tr>" +
                        "\n        </table>\n    ");
            }
            else {
                // In the local-user layout the header bar, including its "Local User" label, is
                // written only when AdUser exists and has LastChanged. Otherwise the table starts
                // with no bar above it.
                if (((AdUser != null) 
                            && AdUser.LastChanged.HasValue)) {
                    __w.Write("\n        <div class=\"cbar\" style=\"margin-left: 0px; margin-bottom: 0px; ma" +
                            "rgin-top: -1px;\">\n            <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/user.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbott" +
                            "om\" />&nbsp;\n            Local User\n            <span id=\"lastuserscan" +
                            "\" class=\"lastuserscan\">\n                &nbsp;-&nbsp;\n                Last " +
                            "scan attempt:&nbsp;");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(AdUser.LastChanged.Value.ToString(LS.User.Current().DateTimeFormat)));
                    __w.Write("\n            </span>\n        </div>    \n        ");
                }
                __w.Write("\n        <table class=\"wrapa\" border=\"0\" cellspacing=\"0\" cellpadding=\"2\">" +
                        "\n            <tr>\n                <td valign=\"top\">\n              " +
                        "      <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" >\n   " +
                        "                     ");
                // The local-user fields each need a non-empty string or a value in the nullable
                // flag, so missing data leaves the row out.
                if (!string.IsNullOrEmpty(LocalUser.Name)) {
                    __w.Write("\n                            <tr>\n                                <td a" +
                            "lign=\"right\" valign=\"top\"><strong>Name:</strong>&nbsp;</td>\n             " +
                            "                   <td align=\"left\" class=\"stippel\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(LocalUser.Name));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                if (!string.IsNullOrEmpty(LocalUser.Fullname)) {
                    __w.Write("\n                            <tr>\n                            " +
                            "    <td align=\"right\" valign=\"top\" style=\"white-space: nowrap;\"><strong" +
                            ">Full name:</strong>&nbsp;</td>\n                                <td align" +
                            "=\"left\" class=\"stippel\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(LocalUser.Fullname));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                if (LocalUser.Disabled.HasValue) {
                    __w.Write("\n                            <tr>\n                                <td a" +
                            "lign=\"right\" valign=\"top\"><strong>Enabled:</strong>&nbsp;</td>\n          " +
                            "                      <td align=\"left\" class=\"stippel\">");
                    // The stored flag is Disabled, so its value is shown inverted under "Enabled":
                    // Disabled true shows "no" and false shows "yes".
                    __w.Write(System.Web.HttpUtility.HtmlEncode((LocalUser.Disabled.Value ? "no" : "yes")));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                if (LocalUser.Lockout.HasValue) {
                    __w.Write("\n                            <tr>\n                                <td a" +
                            "lign=\"right\" valign=\"top\"><strong>Lockout:</strong>&nbsp;</td>\n           " +
                            "                     <td align=\"left\" class=\"stippel\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode((LocalUser.Lockout.Value ? "yes" : "no")));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                if (LocalUser.PasswordChangeable.HasValue) {
                    __w.Write("\n                            <tr>\n                            " +
                            "    <td align=\"right\" valign=\"top\" style=\"white-space: nowrap;\"><strong" +
                            ">Password changeable:</strong>&nbsp;</td>\n                                <" +
                            "td align=\"left\" class=\"stippel\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode((LocalUser.PasswordChangeable.Value ? "yes" : "no")));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                if (LocalUser.PasswordExpires.HasValue) {
                    __w.Write("\n                            <tr>\n                            " +
                            "    <td align=\"right\" valign=\"top\" style=\"white-space: nowrap;\"><strong" +
                            ">Password expires:</strong>&nbsp;</td>\n                                <td" +
                            " align=\"left\" class=\"stippel\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode((LocalUser.PasswordExpires.Value ? "yes" : "no")));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                if (LocalUser.PasswordRequired.HasValue) {
                    __w.Write("\n                            <tr>\n                            " +
                            "    <td align=\"right\" valign=\"top\" style=\"white-space: nowrap;\"><strong" +
                            ">Password required:</strong>&nbsp;</td>\n                                <t" +
                            "d align=\"left\" class=\"stippel\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode((LocalUser.PasswordRequired.Value ? "yes" : "no")));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                if (!string.IsNullOrEmpty(LocalUser.Sid)) {
                    __w.Write("\n                            <tr>\n                                <td a" +
                            "lign=\"right\" valign=\"top\"><strong>SID:</strong>&nbsp;</td>\n                " +
                            "                <td align=\"left\" class=\"stippel\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(LocalUser.Sid));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                if (!string.IsNullOrEmpty(LocalUser.Status)) {
                    __w.Write("\n                            <tr>\n                                <td a" +
                            "lign=\"right\" valign=\"top\"><strong>Status:</strong>&nbsp;</td>\n             " +
                            "                   <td align=\"left\" class=\"stippel\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(LocalUser.Status));
                    __w.Write("</td>\n                            </tr>\n                        ");
                }
                __w.Write("\n                        <tr>\n                            <td align=\"righ" +
                        "t\" valign=\"top\" style=\"white-space: nowrap;\"><strong>Build-In Admin:</stron" +
                        "g>&nbsp;</td>\n                            <td align=\"left\" class=\"stippel\">");
                // BuildInAdmin is a plain bool, so this row is always written in the local-user
                // layout, as "yes" or "no".
                __w.Write(System.Web.HttpUtility.HtmlEncode((LocalUser.BuildInAdmin ? "yes" : "no")));
                __w.Write("</td>\n                        </tr>\n                        ");
                // A last-logon row takes priority. Only when the table has no rows does the code
                // fall back to the local user's AssetId.
                if ((LocalUser.LastComputerLogons.Rows.Count > 0)) {
                    __w.Write("\n                            <tr>\n                                <td w" +
                            "idth=\"100\" align=\"right\" valign=\"top\"><strong>Last computer:</strong>&nb" +
                            "sp;</td>\n                                <td align=\"left\" class=\"stip" +
                            "pel\" style=\"white-space: wrap;max-width:300px\">\n                        " +
                            "            <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/Windows16.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" />" +
                            "\n                                    <a href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("asset.aspx?AssetID=");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(LocalUser.LastComputerLogons.Rows[0]["AssetID"]));
                    __w.Write("\" class=\"popup\" rel=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(LocalUser.LastComputerLogons.Rows[0]["AssetID"]));
                    __w.Write("\">\n                                        &nbsp;");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetAssetID(LocalUser.LastComputerLogons.Rows[0]["AssetUnique"].ToString())));
                    __w.Write("\n                                    </a>\n                               " +
                            " </td>\n                            </tr>\n                        ");
                }
                else {
                    // An AssetId with no value gives an empty link, and an empty result from
                    // AssetController.GetAssetLink also suppresses the row.
                    string assetLink = (LocalUser.AssetId.HasValue ? AssetController.GetAssetLink(LocalUser.AssetId.Value) : "");
                    if (!string.IsNullOrEmpty(assetLink)) {
                        __w.Write("\n                                <tr>\n                                  " +
                                "  <td align=\"right\" valign=\"top\"><strong>Asset:</strong>&nbsp;</td>" +
                                "\n                                    <td align=\"left\" class=\"stippel" +
                                "\">\n                                        ");
                        // The link comes back as markup and is written without encoding, so it is
                        // emitted as HTML.
                        __w.Write(assetLink);
                        __w.Write("\n                                    </td>\n                        " +
                                "        </tr>\n                            ");
                    }
                }
                __w.Write("\n                    </table>\n                </td>\n            </tr>" +
                        "\n        </table>\n    ");
            }
            // The picture block is left out only when the user is not editing, has no custom image
            // and the directory record has a picture. Any one of editing, a custom image, a
            // missing record or an empty Picture shows it.
            if (((Editing || HasCustomImage) 
                        || ((AdUser == null) 
                        || string.IsNullOrEmpty(AdUser.Picture)))) {
                __w.Write("\n        <div class=\"cbar\" style=\"margin-left: 0px; margin-bottom: 0px;\">" +
                        "<img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/picture.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbot" +
                        "tom\" />&nbsp;Website Image</div>\n        <table border=\"0\" cellpadding=\"2\" c" +
                        "ellspacing=\"0\" style=\"margin-top: 5px; margin-left: 5px; margin-bottom: 10px;" +
                        "\">\n            <tr>\n                <td align=\"top\">\n                 " +
                        "   <img class=\"customdefaultimg avatar\" ");
                // The image starts hidden when there is no custom image but a directory picture
                // exists. By the block condition above, that can happen only while Editing is
                // true.
                if (((!HasCustomImage 
                            && (AdUser != null)) 
                            && !string.IsNullOrEmpty(AdUser.Picture))) {
                    __w.Write("style=\"display: none;\"");
                }
                __w.Write(" id=\"userPicture\" src=\"Thumbnail.aspx?user=");
                __w.Write(System.Web.HttpUtility.UrlEncode(Username));
                __w.Write("&amp;domain=");
                __w.Write(System.Web.HttpUtility.UrlEncode(Userdomain));
                __w.Write("&amp;size=100");
                // LS.WS.HelpdeskActions.GetUserImageVersion gets an empty first argument, and its
                // result is added straight after size=100 with no separator of its own.
                __w.Write(LS.WS.HelpdeskActions.GetUserImageVersion("", Userdomain, Username));
                __w.Write("\" alt=\"\"  hspace=\"6\" width=\"100\" height=\"100\" /><br class=\"clear\"/>\n       " +
                        "             ");
                // In edit mode an upload button links to UserActions.aspx with the URL-encoded
                // user and domain. A hidden div holding an empty iframe is written next to it.
                if (Editing) {
                    __w.Write("\n                        <a style=\"margin-left: 10px; margin-top: 5px;" +
                            "\" id=\"imgUpload\" href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("UserActions.aspx?action=imgupload&username=");
                    __w.Write(System.Web.HttpUtility.UrlEncode(Username));
                    __w.Write("&userdomain=");
                    __w.Write(System.Web.HttpUtility.UrlEncode(Userdomain));
                    __w.Write("\" class=\"btn\" style=\"margin-top: 5px;\">Upload image</a>\n                " +
                            "        <div id=\"frfileupload\" style=\"display: none;\">\n                 " +
                            "           <iframe marginheight=\"0\" marginwidth=\"0\" frameborder=\"0\"></i" +
                            "frame>\n                        </div>\n                        ");
                }
                __w.Write(" \n                </td>\n                <td align=\"top\">\n            " +
                        "        ");
                // The delete control table has the customdefaultimg class, so the delete script
                // hides it together with the image when a directory picture exists.
                if (Editing) {
                    __w.Write("\n                        <table class=\"customdefaultimg\" style=\"");
                    if (((!HasCustomImage 
                                && (AdUser != null)) 
                                && !string.IsNullOrEmpty(AdUser.Picture))) {
                        __w.Write("display: none;");
                    }
                    __w.Write("\">\n                            ");
                    // The path is relative, so Server.MapPath resolves it from the page's own
                    // virtual directory. For domain "CORP" and user "jdoe" it is
                    // userpictures\CORP\jdoe.jpg.
                    string filename = ("userpictures\\" + (Userdomain + ("\\" + (Username + ".jpg"))));
                    __w.Write("\n                            <tr id=\"imgInfo\" ");
                    // The #imgInfo row with the delete link starts hidden when the file is missing
                    // on disk. It is written either way so the script can find it.
                    if (!System.IO.File.Exists(this.Server.MapPath(filename))) {
                        __w.Write("style=\"display: none;\"");
                    }
                    __w.Write(">\n                                <td align=\"top\">\n                     " +
                            "               <a id=\"imgDel\" href=\"#\"><img alt=\"delete\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/delete16.png\"/></a>&nbsp;\n                                </td" +
                            ">\n                                <td align=\"top\">\n                      " +
                            "              <div style=\"width: 120px;\">Image from Ralvorix folder</d" +
                            "iv>\n                                </td>\n                            </tr" +
                            ">\n                        </table> \n                    ");
                }
                __w.Write("        \n                </td>\n            </tr>\n        </table>\n   " +
                        " ");
            }
            // The logon-computer section is written only when LogonComputers has at least one row.
            // The count in the heading is the table's full row count.
            if ((LogonComputers.Rows.Count > 0)) {
                __w.Write("\n        <div class=\"cbar\" style=\"margin-left: 0px; margin-bottom: 0px;\">" +
                        "\n            <img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/os.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\" />" +
                        "&nbsp;\n            Windows computers logged onto <span style=\"font-weight: n" +
                        "ormal;\">- ");
                __w.Write(LogonComputers.Rows.Count);
                __w.Write(" items found (only last 50 displayed)</span>\n        </div>\n        <div>" +
                        "\n            <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=" +
                        "\"0\">\n                <tr>\n                    <td valign=\"middle\" class=" +
                        "\"tblcell\">&nbsp;</td>\n                    <td valign=\"middle\" class=\"tblce" +
                        "ll\">Computer</td>\n                    <td valign=\"middle\" class=\"tblcell" +
                        "\">OS</td>\n                    <td valign=\"middle\" class=\"tblcell\">SP</td>" +
                        "\n                    <td valign=\"middle\" class=\"tblcell\">Domain</td>\n   " +
                        "                 <td valign=\"middle\" class=\"tblcell\">Logon</td>\n           " +
                        "         <td valign=\"middle\" class=\"tblcell\">Description</td>\n               " +
                        "     <td width=\"100%\" align=\"right\" valign=\"middle\" class=\"tblcell\">&nbsp;<" +
                        "/td>\n                </tr>\n                ");
                // i starts at 1 and the class is added when i is even, so the second, fourth and
                // later even rows get "ne".
                int i = 1;
                // DefaultView.Table is the underlying table itself, so rows come out in the
                // table's stored order. Any Sort or RowFilter set on DefaultView has no effect on
                // this loop.
                foreach (DataRow row in LogonComputers.DefaultView.Table.Rows) {
                    __w.Write("\n                    <tr ");
                    if (((i % 2) 
                                == 0)) {
                        __w.Write("class=\"ne\" ");
                    }
                    __w.Write(">\n                        <td width=\"10\" class=\"lef\" ><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/winsm.gif\" alt=\"\" width=\"10\" height=\"10\" /></td>\n                  " +
                            "      <td class=\"lef\" style=\"white-space: nowrap;\"><a href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("asset.aspx?AssetID=");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetID"]));
                    __w.Write("\" class=\"popup\" rel=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["AssetID"]));
                    __w.Write("\"> ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetAssetID(row["AssetUnique"].ToString())));
                    __w.Write("</a></td>\n                        <td class=\"lef\" style=\"white-space: no" +
                            "wrap;\">");
                    // Any exception while reading, comparing or encoding OS is swallowed and
                    // leaves the cell empty, so rendering goes on with the next column. A value
                    // equal to "notscanned.png" is also left blank.
                    try {
                        if ((row["OS"].ToString() != "notscanned.png")) {
                            __w.Write(System.Web.HttpUtility.HtmlEncode(row["OS"]));
                        }
                    }
                    catch {
                    }
                    __w.Write("</td>\n                        <td class=\"lef\"  style=\"white-space: now" +
                            "rap;\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["SP"]));
                    __w.Write("</td>\n                        <td class=\"lef\" style=\"white-space: no" +
                            "wrap;\"><a href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("Report/report.aspx?det=Web50getdomain&amp;title=Computers in domain ");
                    // The domain is converted to a string and URL-encoded for the report title and
                    // @domain parameter, and HTML-encoded separately for the link text.
                    __w.Write(System.Web.HttpUtility.UrlEncode(row["Domain"].ToString()));
                    __w.Write("&amp;@domain=");
                    __w.Write(System.Web.HttpUtility.UrlEncode(row["Domain"].ToString()));
                    __w.Write("\"> ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Domain"]));
                    __w.Write("</a></td>\n                        <td class=\"lef\" style=\"white-space: " +
                            "nowrap;\">");
                    // The cell requires lastlogon to be a DateTime. The formatted date is written
                    // without HtmlEncode.
                    __w.Write(((System.DateTime)(row["lastlogon"])).ToString(LS.User.Current().DateTimeFormat));
                    __w.Write("</td>\n                        <td class=\"lef\"  style=\"white-space: no" +
                            "wrap;\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Description"]));
                    __w.Write("</td>\n                        <td class=\"lef\">&nbsp;</td>\n           " +
                            "         </tr>\n                    ");
                    i = (i + 1);
                }
                __w.Write("\n            </table>\n            <br />\n        </div>\n    ");
            }
            // The Chrome OS sub-page runs inside this request only for a directory user with a
            // non-empty email, which it receives URL-encoded in the query string.
            if (((AdUser != null) 
                        && !string.IsNullOrEmpty(AdUser.Email))) {
                this.Server.Execute((LS.General.PathPrefix() + ("User/Tabs/SubPages/LastChromeOs.aspx?email=" + System.Web.HttpUtility.UrlEncode(AdUser.Email))));
            }
            if (((AdUser != null) 
                        && (AdUser.AdGroups.Count > 0))) {
                __w.Write("\n        <div class=\"cbar\" style=\"margin-left: 0px; margin-bottom: 0px;\"" +
                        "><img src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/group.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbott" +
                        "om\" />&nbsp;Active Directory Groups</div>\n        <div>\n            <table w" +
                        "idth=\"100%\" cellspacing=\"0\" cellpadding=\"2\" border=\"0\" >\n                <t" +
                        "r>\n                    <td valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n    " +
                        "                <td valign=\"middle\" class=\"tblcell\">Name</td>\n              " +
                        "      <td valign=\"middle\" class=\"tblcell\">Type</td>\n                    <td " +
                        "valign=\"middle\" class=\"tblcell\">Description</td>\n                    <td wid" +
                        "th=\"100%\" align=\"right\" valign=\"middle\" class=\"tblcell\">&nbsp;</td>\n      " +
                        "          </tr>\n                ");
                // j is incremented before the odd test, so the first group row (j = 1) gets "ne".
                // This is the opposite of the even striping in the computer table above.
                int j = 0;
                foreach (LS.Models.ActiveDirectory.AdGroup adGroup in AdUser.AdGroups) {
                    __w.Write("\n                    <tr ");
                    if (((j = (j + 1)) % 2) != 0) {
                        __w.Write("class=\"ne\"");
                    }
                    __w.Write(" >\n                        <td class=\"lef\" style=\"white-space: nowrap" +
                            ";\"><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/adgroup.png\" alt=\"\" width=\"10\" height=\"10\" /></td>\n            " +
                            "            <td class=\"lef\" style=\"white-space: nowrap;\">\n              " +
                            "              <a href=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("Report/report.aspx?det=web50usersbyadgroup&title=Active%20Directory%20gr" +
                            "oup:%20");
                    __w.Write(System.Web.HttpUtility.UrlEncode(adGroup.Name));
                    __w.Write("&@id=");
                    // The group name is URL-encoded into the title, while the object id is
                    // HTML-encoded into @id. The description also serves as the link's tooltip.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(adGroup.AdObjectId));
                    __w.Write("\" title=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(adGroup.Description));
                    __w.Write("\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(adGroup.Name));
                    __w.Write("</a>\n                        </td>\n                        <td class=\"" +
                            "lef\" style=\"white-space: nowrap;\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(adGroup.Type));
                    __w.Write("</td>\n                        <td class=\"lef\" style=\"white-space: now" +
                            "rap;\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(adGroup.Description));
                    __w.Write("</td>\n                        <td class=\"lef\" width=\"100%\"> </td>\n  " +
                            "                  </tr>\n                ");
                }
                __w.Write("\n            </table>\n        </div>\n        <br class=\"clear\"/>" +
                        "\n    ");
            }
            // The relations sub-page runs for any local user, or for a directory user whose
            // AdUserId is positive. An AdUser with id 0 does not qualify.
            if (((LocalUser != null) 
                        || ((AdUser != null) 
                        && (AdUser.AdUserId > 0)))) {
                // The query string is built from this request's own username, userdomain, email
                // and upn values, each URL-encoded, not from AdUser or LocalUser. edit=1 is passed
                // on only when the incoming edit value is exactly "1".
                this.Server.Execute((LS.General.PathPrefix() + ((("User/Tabs/SubPages/Relations.aspx?Username=" + System.Web.HttpUtility.UrlEncode(this.Request["username"])) 
                                + ("&Userdomain=" + (System.Web.HttpUtility.UrlEncode(this.Request["userdomain"]) 
                                + ("&Email=" + (System.Web.HttpUtility.UrlEncode(this.Request["email"]) + ("&Upn=" + (System.Web.HttpUtility.UrlEncode(this.Request["upn"]) + (this.Request["edit"] == "1" ? "&edit=1" : "")))))))))));
            }
            // Closes the userdataTab div opened after the script, so every branch above must leave
            // its own markup balanced inside it.
            __w.Write("\n</div>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The control tree is built right after base initialization, so view state, culture
            // and the render delegate are all set before the page lifecycle goes on.
            this.__BuildControlTree(this);
            // Registers the shared dependency set from the constructor with this instance.
            this.AddWrappedFileDependencies(user_tabs_onpremisesad_general_aspx.__fileDependencies);
            // Turns on request validation. Later reads of Request values, such as "username",
            // "domain" and "edit" during rendering, are checked when they are first accessed.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Returns a fixed value, the same for every instance of this page type.
            return 1715596752;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Passes the request straight to the base page, which runs the normal lifecycle and
            // ends in the render delegate.
            base.ProcessRequest(context);
        }
    }
}
