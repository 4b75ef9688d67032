/*
 * Builds the user detail page for ~/user.aspx inside the ~/main.master layout, filling two content
 * placeholders that the master page hosts. FrameworkInitialize calls __BuildControlTree, which
 * sets page directives and registers one template builder per placeholder; each builder attaches a
 * render delegate, so the HeadContent and MainContent markup is written directly to the
 * HtmlTextWriter rather than built from child controls. Every branch in the markup reads the
 * inherited ViewModel, so it must be populated before rendering. The emitted script drives tab
 * selection, saving, deleting and image upload by matching data-id and data-parent-id attributes
 * that the MainContent markup writes with the same enum integer values.
 */
namespace ASP
{
    using LS;
    using LS.Entities;
    using LS.Enums;
    using LS.Extensions;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Resources;
    using System.Security.Principal;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Linq;
    
    
    /// <summary>
    /// Page handler class: it derives from global::user, which supplies ViewModel and the page
    /// lifecycle, and it implements IRequiresSessionState, so ASP.NET gives each request read and
    /// write access to session state before ProcessRequest runs.
    /// </summary>
    public class user_aspx : global::user, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        
        /// <summary>
        /// Static flag shared by all instances in the application domain; it is set once the
        /// dependency list has been built, so later constructions skip rebuilding it. It is read
        /// and written without a lock, so two first requests may each build the same list.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the wrapped file-dependency object that FrameworkInitialize hands to
        /// AddWrappedFileDependencies on every instance; it stays null until the first constructor
        /// run has completed.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public user_aspx()
        {
            string[] dependencies;
            // The app-relative path is set before anything else because the framework resolves
            // relative URLs, such as the master page file, against it.
            this.AppRelativeVirtualPath = "~/user.aspx";
            if ((global::ASP.user_aspx.__initialized == false))
            {
                // Four files are listed: the markup, the master page and both code-behind files.
                // An edit to any one of them invalidates the compiled page, so a file added to
                // this page's build must also be added here and the array size raised.
                dependencies = new string[4];
                dependencies[0] = "~/user.aspx";
                dependencies[1] = "~/main.master";
                dependencies[2] = "~/main.master.cs";
                dependencies[3] = "~/user.aspx.cs";
                // GetWrappedFileDependencies converts the virtual paths into the framework's
                // internal dependency form once; each instance then reuses the cached result
                // instead of resolving the paths per request.
                global::ASP.user_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.user_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlHeadContent1(System.Web.UI.Control __ctrl)
        {
            // Replaces normal child rendering of the HeadContent container with
            // __RenderHeadContent1, so the placeholder's output comes only from that method's
            // writes.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderHeadContent1));
        }
        
        /// <summary>
        /// Writes everything placed in the master page's head: the favicon, the sortable-table
        /// script and the versioned stylesheet, edit-mode CSS, and one inline script block holding
        /// all client behaviour for the page. Values from ViewModel and the query string are
        /// spliced into the JavaScript, HtmlEncoded for HTML or UrlEncoded inside URLs, so the
        /// order of the Write calls must match the literal fragments around them exactly.
        /// </summary>
        private void __RenderHeadContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            __w.Write("\r\n    <link href=\"");
            
            #line 54 "user.aspx"
 // PathPrefix is prepended to every asset URL so that links resolve from the application root
 // whatever folder the request came through.
 __w.Write(LS.General.PathPrefix());

#line default
#line hidden
            __w.Write("images/user3.png\" rel=\"icon\" type=\"image/png\" />\r\n    <script src=\"");
            
            #line 55 "user.aspx"
            __w.Write(LS.General.PathPrefix());

#line default
#line hidden
            __w.Write("js/sorttable.js?");
            
#line 55 "user.aspx"
             // The web version is appended as a query string so that browsers fetch a new copy of
             // sorttable.js whenever the version changes; passing false is a choice whose meaning
             // lives inside GetWebversion.
             __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));

#line default
#line hidden
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            
            #line 56 "user.aspx"
 __w.Write(LS.General.PathPrefix());

#line default
#line hidden
            __w.Write("css/User.css?webversion=");
            
#line 56 "user.aspx"
                                                              // The same version value is added as webversion to
                                                              // the stylesheet URL, for the same cache-busting
                                                              // reason as the script above.
                                                              __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));

#line default
#line hidden
            __w.Write("\"/>\r\n    <style type=\"text/css\">\r\n        ");
            
            #line 58 "user.aspx"
         // Edit-mode CSS is emitted only when ViewModel.Editing is true: it shows a pointer over
         // the user picture, because the picture opens the upload dialog, and draws an edit arrow
         // behind the reldate and changeComment fields.
         if (ViewModel.Editing) { 

#line default
#line hidden
            __w.Write(" \r\n            #userPicture:hover \r\n            {\r\n                cursor: pointer;   \r\n            }\r\n            \r\n            .reldate, .changeComment \r\n            {\r\n                background: url(\"");
            
            #line 72 "user.aspx"
                         __w.Write(LS.General.PathPrefix());

#line default
#line hidden
            __w.Write("images/editArrow.png\") no-repeat scroll right bottom rgba(0, 0, 0, 0);   \r\n            }\r\n        ");
            
            #line 74 "user.aspx"
         } 

#line default
#line hidden
            // The ready handler runs initializeTabs first so that a tab is visible before the
            // other widgets are wired up. It hides the heading just before #hduseredittbl when
            // that table has no rows. The save handler clears onbeforeunload so the
            // unsaved-changes prompt does not block the redirect, then posts the serialized form.
            __w.Write("\r\n    </style>\r\n    <script src=\"js/JSON2.js\" type=\"text/javascript\"></script>\r\n    <script type=\"text/javascript\">\r\n\r\n        $(document).ready(function () {\r\n            initializeTabs();\r\n\r\n            if($(\'#hduseredittbl table tr\').length == 0) $(\'#hduseredittbl\').prev().hide();\r\n            \r\n            $(document).on(\'click\', \'#saveUserChanges\', function (e) {\r\n                e.preventDefault();\r\n                window.onbeforeunload = null;\r\n                var form = $(\"#");
            
            #line 90 "user.aspx"
                            // ClientID is written because the server form's id in the browser can
                            // differ from its server ID; the save handler needs the exact id to
                            // serialize the right form.
                            __w.Write(this.Page.Form.ClientID);
            
#line default
#line hidden
            __w.Write("\");\r\n                $.post(\'");
            
            #line 91 "user.aspx"
                   __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("UserActions.aspx?action=saveuser&username=");
            
#line 91 "user.aspx"
                                                                                                // Username, Userdomain and Ou are UrlEncoded into
                                                                                                // the saveuser request, so names with spaces,
                                                                                                // ampersands or backslashes reach UserActions.aspx
                                                                                                // as single parameters.
                                                                                                __w.Write(System.Web.HttpUtility.UrlEncode(ViewModel.Username));
            
#line default
#line hidden
            __w.Write("&userdomain=");
            
#line 91 "user.aspx"
                                                                                                                                          __w.Write(System.Web.HttpUtility.UrlEncode(ViewModel.Userdomain));
            
#line default
#line hidden
            __w.Write("&Ou=");
            
#line 91 "user.aspx"
                                                                                                                                                                             __w.Write(System.Web.HttpUtility.UrlEncode(ViewModel.Ou));
            
#line default
#line hidden
            // The saveuser response is parsed as JSON: a truthy Error shows Emsg in an alert;
            // otherwise the browser reloads this page for the same user. The reload URL carries
            // username, userdomain and upn but not Ou, so Ou is not passed back to the reloaded
            // page.
            __w.Write("\', form.serialize(), function (data) {\r\n                    data = JSON.parse(data);\r\n                    if (data.Error) CustomAlert(data.Emsg, \'Error\', \'error\');\r\n                    else window.location = \"");
            
            #line 94 "user.aspx"
                                      __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("user.aspx?username=");
            
#line 94 "user.aspx"
                                                                                                     __w.Write(System.Web.HttpUtility.UrlEncode(ViewModel.Username));
            
#line default
#line hidden
            __w.Write("&userdomain=");
            
#line 94 "user.aspx"
                                                                                                                                                     __w.Write(System.Web.HttpUtility.UrlEncode(ViewModel.Userdomain));
            
#line default
#line hidden
            __w.Write("&upn=");
            
#line 94 "user.aspx"
                                                                                                                                                                                              __w.Write(System.Web.HttpUtility.UrlEncode(ViewModel.Upn));
            
#line default
#line hidden
            // A network or server failure of the post lands in .fail and shows a fixed database
            // error, whatever the actual cause of the failure.
            __w.Write("\";\r\n                })\r\n                .fail(function () {\r\n                    CustomAlert(\'Database error.\');\r\n                });\r\n            });\r\n\r\n            $(document).on(\'click\', \'#deleteuser\', function(e) {\r\n                e.preventDefault();\r\n                StandardDialog(\'");
            
            #line 102 "user.aspx"
                           __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("UserActions.aspx?action=deleteuser&username=");
            
#line 102 "user.aspx"
                                                                                                            // The delete URL is given to StandardDialog, which
                                                                                                            // presumably confirms before calling it; its
                                                                                                            // callback clears onbeforeunload and sends the
                                                                                                            // browser to Default.aspx, since the user page no
                                                                                                            // longer applies.
                                                                                                            __w.Write(System.Web.HttpUtility.UrlEncode(ViewModel.Username));
            
#line default
#line hidden
            __w.Write("&userdomain=");
            
#line 102 "user.aspx"
                                                                                                                                                       __w.Write(System.Web.HttpUtility.UrlEncode(ViewModel.Userdomain));
            
#line default
#line hidden
            __w.Write("\', \'Deleting a user\', function(data) {\r\n                    window.onbeforeunload = null;\r\n                    window.location = \'");
            
            #line 104 "user.aspx"
                                  __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            // Upload flow: the dialog's Ok button clicks #btnOK inside the iframe and shows the
            // iframe's #loading element. Reaching into the iframe's contents only works while the
            // iframe page has the same origin as this one. Closing the dialog runs UploadImg,
            // which resets the iframe by assigning its src to itself. Handlers on #imgUpload and
            // #userPicture are removed with off before on, so re-running this block does not stack
            // duplicate handlers.
            __w.Write("Default.aspx\';\r\n                });\r\n            });\r\n            \r\n            $(\"#frfileupload iframe\").attr(\"src\", $(\"#frfileupload iframe\").attr(\"src\")); //reload iframe FIX\r\n\r\n            $(\"#frfileupload\").dialog({\r\n                autoOpen: false,\r\n                title: \"Upload user image\",\r\n                width: \"440px\",\r\n                close: function (event, ui) { UploadImg(event, ui); },\r\n                modal: true,\r\n                draggable: false,\r\n                buttons: {\r\n                    \"Ok\": function () {\r\n                        //access iframe trick\r\n                        $(\'#frfileupload iframe\').contents().find(\'#btnOK\').click();\r\n                        $(\'#frfileupload iframe\').contents().find(\'#loading\').css(\"visibility\", \"visible\");\r\n\r\n                    },\r\n                    \"Cancel\": function () {\r\n                        $(this).dialog(\"close\");\r\n                    }\r\n                }\r\n            });\r\n            \r\n            $(document).off(\'click\', \'#imgUpload\');\r\n            $(document).on(\'click\', \'#imgUpload\', function (event) {\r\n                event.preventDefault();\r\n                $(\"#frfileupload iframe\").attr(\"src\", $(\"#imgUpload\").attr(\"href\"));\r\n                $(\'#frfileupload iframe\').contents().find(\'#btnOK\').css(\"display\", \"none\");\r\n                $(\"#frfileupload\").dialog(\'open\');\r\n            });\r\n            $(document).off(\'click\', \'#userPicture\');\r\n            $(document).on(\'click\', \'#userPicture\', function (){ $(\'#imgUpload\').click();});\r\n            \r\n            $(\".datepicker\").datepicker({ dateFormat: \'");
            
            #line 141 "user.aspx"
                                                 // The datepicker uses the current user's jQuery date
                                                 // format and first day of week, both written as they
                                                 // are into single-quoted JavaScript strings.
                                                 __w.Write(LS.User.Current().JDateFormat);
            
#line default
#line hidden
            __w.Write("\', firstDay: \'");
            
#line 141 "user.aspx"
                                                                                       __w.Write(LS.User.Current().Firstdayofweek);
            
#line default
#line hidden
            // After the tab setup, every .userdataTab that contains a table.tabTable with no rows
            // gets a "No data found." note inserted after its first div.cbar child. A tab with no
            // tabTable at all is left untouched.
            __w.Write("\' });\r\n\r\n            ticketstblReplace();\r\n\r\n            $(\'.userdataTab\').each(function () {\r\n                if ($(this).find(\'table.tabTable\').length !== 0 && $(this).find(\'table.tabTable tr\').length === 0) {\r\n                    $(this).find(\'div.cbar:first-child\').after(\'<div style=\"margin: 10px;\">No data found.</div>\');\r\n                }\r\n            });\r\n        });\r\n\r\n        function initializeTabs() {\r\n            var mainTabId = ");
            
            #line 150 "user.aspx"
                       // The main tab id comes from the maintab query value and falls back to 1
                       // when it is missing or empty; for example, ?maintab=3 writes 3. A value
                       // that is not an integer makes int.Parse throw a FormatException while the
                       // head is rendered.
                       __w.Write(System.Web.HttpUtility.HtmlEncode(!string.IsNullOrEmpty(Request["maintab"]) ? int.Parse(Request["maintab"]) : 1));
            
#line default
#line hidden
            __w.Write(";\r\n            var subTabId = ");
            
            #line 151 "user.aspx"
                       // subtab is read the same way as maintab, with the same default of 1 and
                       // the same exception for a non-integer value.
                       __w.Write(System.Web.HttpUtility.HtmlEncode(!string.IsNullOrEmpty(Request["subtab"]) ? int.Parse(Request["subtab"]) : 1));
            
#line default
#line hidden
            // Tab choice in the browser: if both requested tabs exist, they are selected.
            // Otherwise the first main tab is used with the requested subTabId, and
            // selectMainAndSubTab falls back to that tab's first sub tab only when subTabId is
            // falsy. When no main tab cell exists, the general on-premises content is shown
            // directly.
            __w.Write(";\r\n\r\n            var mainTab = $(\"#mainTabs tr:first-child td[data-id=\" + mainTabId + \"]\");\r\n            var subTab = $(\".subTabRow[data-parent-id=\" + mainTabId + \"] tr:first-child td[data-id=\" + subTabId + \"]\");\r\n\r\n            if (mainTab.length !== 0 && subTab.length !== 0) {\r\n                selectMainAndSubTab(mainTabId, subTabId);\r\n            } else {\r\n                var firstMainTab = $(\"#mainTabs tr:first-child td:first-child\");\r\n                if (firstMainTab.length !== 0) {\r\n                    selectMainAndSubTab(firstMainTab.attr(\'data-id\'), subTabId);\r\n                } else {\r\n                    // if there are no tabs, still show general data\r\n                    showTabContent(");
            
            #line 162 "user.aspx"
                              // The two enum values are cast to int so that they match the numeric
                              // data-id and data-parent-id attributes written on the .userdataTab
                              // elements.
                              __w.Write(System.Web.HttpUtility.HtmlEncode((int)UserDataType.OnPremisesAd));
            
#line default
#line hidden
            __w.Write(", ");
            
#line 162 "user.aspx"
                                                                         __w.Write(System.Web.HttpUtility.HtmlEncode((int)OnPremisesAdUserDataType.General));
            
#line default
#line hidden
            // closeIframe is called by the upload page with a status string and compares it to
            // three exact error texts. Each error alerts the user and reloads the iframe, hiding
            // its OK button. Any other value is treated as success: the image info rows are shown
            // and the picture is swapped to a fresh thumbnail.
            __w.Write(");\r\n                }\r\n                \r\n            }\r\n        }\r\n\r\n        function UploadImg(event, ui) {\r\n            //reload iframe\r\n            $(\"#frfileupload iframe\").attr(\"src\", $(\"#frfileupload iframe\").attr(\"src\"));\r\n        }\r\n\r\n\r\n        function closeIframe(data) {\r\n            if (data == \"error: no file selected\") {\r\n                CustomAlert(\"please select file\", \"Error\", \"error\");\r\n                //reload iframe\r\n                $(\"#frfileupload iframe\").attr(\"src\", $(\"#frfileupload iframe\").attr(\"src\"));\r\n                $(\'#frfileupload iframe\').contents().find(\'#btnOK\').css(\"display\", \"none\");\r\n            } else if (data == \"Error: during uploading script\") {\r\n                CustomAlert(\"error during uploading file\", \"Error\", \"error\");\r\n                //reload iframe\r\n                $(\"#frfileupload iframe\").attr(\"src\", $(\"#frfileupload iframe\").attr(\"src\"));\r\n                $(\'#frfileupload iframe\').contents().find(\'#btnOK\').css(\"display\", \"none\");\r\n            } else if (data == \"Error: filesize exeeded\") {\r\n                CustomAlert(\"Max size exceeded(standard 4MB)\", \"Error\", \"error\");\r\n                $(\"#frfileupload iframe\").attr(\"src\", $(\"#frfileupload iframe\").attr(\"src\"));\r\n                $(\'#frfileupload iframe\').contents().find(\'#btnOK\').css(\"display\", \"none\");\r\n            }\r\n            else {\r\n                $(\'#imgInfo\').show();\r\n                $(\'#imgInfo td\').show();\r\n                $(\'.customdefaultimg\').show();\r\n                $(\'#userPicture\').attr(\'src\', \'");
            
            #line 191 "user.aspx"
                                        __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            // The loading gif is assigned first so that something shows while the thumbnail
            // request runs.
            __w.Write("images/loading.gif\');\r\n                $(\'#userPicture\').attr(\'src\', \'Thumbnail.aspx?user=");
            
#line 192 "user.aspx"
                                                                                 // The thumbnail URL repeats username and domain,
                                                                                 // asks for size 100 with temp=1, and adds a random
                                                                                 // ddd value from 0 to 10000, so the browser does not
                                                                                 // reuse a cached image after an upload.
                                                                                 __w.Write(System.Web.HttpUtility.UrlEncode(ViewModel.Username));
            
#line default
#line hidden
            __w.Write("&domain=");
            
#line 192 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.UrlEncode(ViewModel.Userdomain));
            
#line default
#line hidden
            __w.Write("&size=100&temp=1&ddd=\' + Math.round(Math.random()*10000) + \'");
            
#line 192 "user.aspx"
                                                                                                                                                                                                      // When the application-wide UserThumbnailVersions
                                                                                                                                                                                                      // dictionary holds the key Userdomain + "\" +
                                                                                                                                                                                                      // Username, for example CORP\jdoe, its integer is
                                                                                                                                                                                                      // added as imageversion. A missing dictionary or key
                                                                                                                                                                                                      // adds nothing.
                                                                                                                                                                                                      if (Application["UserThumbnailVersions"] != null && ((Dictionary<string, int>)Application["UserThumbnailVersions"]).ContainsKey(ViewModel.Userdomain + "\\" + ViewModel.Username))
        { Response.Write("&imageversion=" + ((Dictionary<string, int>)Application["UserThumbnailVersions"])[ViewModel.Userdomain + "\\" + ViewModel.Username]); }

#line default
#line hidden
            // After a successful upload, delimg is reset to 0 so that a later save does not also
            // post an image deletion, and the dialog is closed.
            __w.Write("\');\r\n                $(\'#delimg\').val(\'0\');\r\n                $(\'#frfileupload\').dialog(\'close\');\r\n            }\r\n        }\r\n        \r\n        ");
            
            #line 196 "user.aspx"
         // In edit mode, onbeforeunload returns a prompt so that leaving the page asks for
         // confirmation; the save and delete handlers clear it before navigating.
         if (ViewModel.Editing) { 

#line default
#line hidden
            __w.Write("\r\n            window.onbeforeunload = function() {\r\n                return \"Continue without saving?\";\r\n            };\r\n        ");
            
            #line 199 "user.aspx"
         } 

#line default
#line hidden
            // ticketstblReplace rebuilds an absolutely positioned header table over #ticketstable.
            // Its seven th widths are copied from the cells of the first body row. Clicking one of
            // its headers finds the original th whose data-index equals the clicked column index,
            // triggers that th's click, and copies its HTML, sort arrow included. It reruns on
            // window resize so the widths stay aligned. Clicking an image in #hduseredittbl
            // toggles the checkbox just before it, typing in a row checks that row's checkbox, and
            // #makehduser sets makehd to 1.
            __w.Write("\r\n\r\n        $(window).resize(function () {\r\n            ticketstblReplace();\r\n        });\r\n        \r\n        function ticketstblReplace() {\r\n            if($(\'#ticketstable\').length > 0) {\r\n                $(\'#ticketstblreplace\').remove();\r\n                var table = \'<table id=\"ticketstblreplace\" style=\"position: absolute; left: 0px; top: 0px; z-index: 5;\" cellspacing=\"0\" cellpadding=\"2\" border=\"0\"><thead><tr><th class=\"tblcell\" width=\"\' + $(\'#ticketstable tbody tr:first-child td:first-child\').width() + \'\">&nbsp;</th>\';\r\n                table += \'<th class=\"tblcell\" width=\"\' + $(\'#ticketstable tbody tr:first-child td:first-child\').next().width() + \'\">Created</th>\';\r\n                table += \'<th class=\"tblcell\" width=\"\' + $(\'#ticketstable tbody tr:first-child td:first-child\').next().next().width() + \'\">ID</th>\';\r\n                table += \'<th class=\"tblcell\" width=\"\' + $(\'#ticketstable tbody tr:first-child td:first-child\').next().next().next().width() + \'\">Subject</th>\';\r\n                table += \'<th class=\"tblcell\" width=\"\' + $(\'#ticketstable tbody tr:first-child td:first-child\').next().next().next().next().width() + \'\">Type</th>\';\r\n                table += \'<th class=\"tblcell\" width=\"\' + $(\'#ticketstable tbody tr:first-child td:first-child\').next().next().next().next().next().width() + \'\">State</th>\';\r\n                table += \'<th class=\"tblcell\" width=\"\' + $(\'#ticketstable tbody tr:first-child td:first-child\').next().next().next().next().next().next().width() + \'\">&nbsp;</th></tr></thead></table>\';\r\n                $(\'#ticketstablediv\').append(table);\r\n            } \r\n        }\r\n        \r\n        var sortticktbl = undefined;\r\n        $(document).on(\'click\', \'#ticketstblreplace th\', function () {\r\n            $(\'#ticketstblreplace th span\').remove();\r\n            $(\'#ticketstable thead tr th[data-index=\"\' + $(this).index() + \'\"]\').trigger(\'click\');\r\n            $(this).html($(\'#ticketstable thead tr th[data-index=\"\' + $(this).index() + \'\"]\').html());\r\n        });\r\n\r\n        $(document).on(\'click\', \'#hduseredittbl img\', function() {\r\n            if($(this).prev().is(\'input:checkbox\')) $(this).prev().trigger(\'click\');\r\n        });\r\n        $(document).on(\'keyup\', \'#hduseredittbl input, #hduseredittbl textarea\', function() {\r\n            $(this).closest(\'tr\').find(\'input:checkbox\').prop(\'checked\', true);\r\n        });\r\n\r\n        $(document).on(\'click\', \'#makehduser\', function(e) {\r\n            e.preventDefault();\r\n            $(\'#makehd\').val(\'1\');\r\n            $(\'.ishduser\').show();\r\n            $(this).remove();\r\n        });\r\n\r\n        $(document).on(\'click\', \'#mainTabs tr td:not(.selected)\', function () {\r\n            var id = $(this).data(\'id\');\r\n            selectMainAndSubTab(id);\r\n        });\r\n\r\n        $(document).on(\'click\', \'.subTabTable tr td:not(.selected)\', function () {\r\n            var mainTabId = $(this).parents(\".subTabRow\").data(\"parent-id\");\r\n            var subTabId = $(this).data(\'id\');\r\n            selectSubTab(mainTabId, subTabId);\r\n        });\r\n\r\n        function selectMainAndSubTab(mainTabId, subTabId) {\r\n            if (!mainTabId) {\r\n                var firstMainTab = $(\"#mainTabs tr:first-child td:first-child\");\r\n                mainTabId = firstMainTab.data(\"id\");\r\n            }\r\n\r\n            selectMainTab(mainTabId);\r\n            var subTabRow = $(\'.subTabRow[data-parent-id=\' + mainTabId + \']\');\r\n            if (!subTabId) {\r\n                var firstSubTab = subTabRow.find(\".subTabTable tr:first-child td:first-child\");\r\n                subTabId = firstSubTab.data(\"id\");\r\n            }\r\n            selectSubTab(mainTabId, subTabId);\r\n        }\r\n\r\n        function selectMainTab(mainTabId) {\r\n            var mainTab = $(\'#mainTabs tr td[data-id=\'+mainTabId+\']\');\r\n            $(\'#mainTabs tr td\').removeClass(\'selected\');\r\n            selectTab(mainTab);\r\n            $(\'.subTabRow\').hide();\r\n            var subTabRow = $(\'.subTabRow[data-parent-id=\' + mainTabId + \']\');\r\n            var subTabs = $(subTabRow.find(\'.subTabTable tr td\'));\r\n            if (subTabs.length > 1) {\r\n                $(\"#mainTabsDivider\").show();\r\n                subTabRow.show();\r\n            } else {\r\n                $(\"#mainTabsDivider\").hide();\r\n            }\r\n        }\r\n\r\n        function selectSubTab(mainTabId, subTabId) {\r\n            var subTabRow = $(\'.subTabRow[data-parent-id=\' + mainTabId + \']\');\r\n            var subTab = subTabRow.find(\'tr td[data-id=\' + subTabId + \']\');\r\n            subTabRow.find(\'.subTabTable tr td\').removeClass(\'selected\');\r\n            selectTab(subTab);\r\n            showTabContent(mainTabId, subTabId);\r\n\r\n            // exception for helpdesk\r\n            if (mainTabId == \'");
            
            #line 287 "user.aspx"
                         // The helpdesk user-data sub tab is special-cased because the overlay
                         // widths can only be measured once the tickets table is visible. Without
                         // this call, the header built earlier against a hidden table would have
                         // zero widths.
                         __w.Write(System.Web.HttpUtility.HtmlEncode((int)UserDataType.Helpdesk));
            
#line default
#line hidden
            __w.Write("\' && subTabId == \'");
            
#line 287 "user.aspx"
                                                                                    __w.Write(System.Web.HttpUtility.HtmlEncode((int)HelpdeskUserDataType.UserData));
            
#line default
#line hidden
            // showTabContent hides every .userdataTab and then shows only the one whose data-id
            // and data-parent-id both match, so exactly one pane shows when a single element
            // matches.
            __w.Write("\') {\r\n                ticketstblReplace();\r\n            }\r\n        }\r\n\r\n        function showTabContent(parentId, subTabId) {\r\n            $(\'.userdataTab\').css(\'display\', \'none\');\r\n            var tabContent = $(\'.userdataTab[data-id=\' + subTabId + \'][data-parent-id=\' + parentId + \']\');\r\n            tabContent.show();\r\n        }\r\n\r\n        function selectTab(tab) {\r\n            tab.addClass(\'selected\');\r\n        }\r\n\r\n    </script>\r\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl)
        {
            // Routes the MainContent placeholder to __RenderContent2, in the same way as the head
            // template.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        
        /// <summary>
        /// Writes the page body. It either shows a missing-username notice and stops, or it renders
        /// the left navigation, the header with name and status, a main tab row with one cell per
        /// data source, the sub tab rows and then the tab panes. The panes are produced by running
        /// other pages through Server.Execute. Tab cells and panes share numeric ids cast from the
        /// enums, which the head script uses to pair them.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
        {
            __w.Write("\r\n");
            
            #line 333 "user.aspx"
 // The notice is shown only when all five sources of identity are absent: no Office 365 data, no
 // Azure AD data, no username and no upn in the query, and no Exchange entries. Any single one of
 // them is enough to render the full page.
 if (!ViewModel.HasOffice365Data && !ViewModel.HasAzureAdData && string.IsNullOrEmpty(Request["username"]) && ViewModel.ExchangeUserIdsAndServernames.Count == 0 && string.IsNullOrEmpty(Request["upn"]))
{

#line default
#line hidden
            __w.Write("\r\n    <table style=\"margin-left: 10px; margin-top: 0px; float: left; font-weight: bold;\">\r\n        <tr>\r\n            <td style=\"position: relative;\">\r\n                <img alt=\"\" src=\"");
            
            #line 337 "user.aspx"
                            __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/users_gnome.png\" width=\"64\" height=\"64\"/>\r\n                <span style=\"position: absolute; top: 42px; left: 37px;\">?</span>\r\n            </td>\r\n            <td>\r\n                <span style=\"color: #FF0000;\">Missing username.</span>\r\n            </td>\r\n        </tr>\r\n    </table>     \r\n");
            
            #line 344 "user.aspx"
   // This return leaves the render method early, so none of the tab markup, the Server.Execute
   // panes or the hidden inputs are written for a request without a user.
   return;
}

#line default
#line hidden
            __w.Write("\r\n    <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n      <tr>\r\n        <td id=\"navigationLeft\" width=\"160\" valign=\"top\" bgcolor=\"#FFFFFF\">\r\n            ");
            
            #line 348 "user.aspx"
       // The navigation page receives the tab parameters plus three flags; for example, a local
       // user with AD data and no helpdesk record gets existsindatabase=1, islocaluser=1 and
       // hduserid=0. TabUrlParameters must already begin the query string, because the flags are
       // added with &.
       Server.Execute(LS.General.PathPrefix() + "User/Navigation.aspx" + ViewModel.TabUrlParameters +
"&existsindatabase=" + (ViewModel.HasOnPremisesAdData ? "1" : "0") + "&islocaluser=" + (ViewModel.IsLocalUser ? "1" : "0") + "&hduserid=" + ViewModel.HdUserId);

#line default
#line hidden
            __w.Write("\r\n        </td>\r\n\r\n        <td id=\"usercontent\" valign=\"top\" bgcolor=\"#FFFFFF\"><div class=\"mcontent0\">\r\n          <div class=\"compback\" width=\"100%\">\r\n            <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n              <tr>\r\n                <td width=\"50\"><img src=\"");
            
            #line 353 "user.aspx"
                                  __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/usersbig.png\" alt=\"\" width=\"50\" height=\"50\" hspace=\"14\" vspace=\"2\" /></td>\r\n                <td><table border=\"0\" cellspacing=\"2\" cellpadding=\"0\">\r\n                  <tr>\r\n                    <td class=\"lijntje\"><span class=\"bigt\">\r\n                      ");
            
            #line 356 "user.aspx"
                 // The display name comes from ViewModel.GetUserDisplayName and is HtmlEncoded
                 // because it is directory data placed in markup.
                 __w.Write(System.Web.HttpUtility.HtmlEncode(ViewModel.GetUserDisplayName()));
            
#line default
#line hidden
            __w.Write("\r\n                      </span>\r\n                      ");
            
            #line 358 "user.aspx"
                 // The disabled marker needs on-premises data, so a user known only from other
                 // sources is never labelled as disabled.
                 if (ViewModel.HasOnPremisesAdData && !ViewModel.IsEnabled) 
                { 

#line default
#line hidden
            __w.Write("\r\n                            - <span class=\"bigt\" style=\"color: red\">Disabled in AD</span>\r\n                      ");
            
            #line 360 "user.aspx"
                 } 

#line default
#line hidden
            __w.Write("\r\n                    </td>\r\n                  </tr>\r\n                  <tr>\r\n                    <td>");
            
            #line 364 "user.aspx"
                   // Shows the page Title, which __BuildControlTree initialises to an empty
                   // string; code-behind may change it before rendering.
                   __w.Write(System.Web.HttpUtility.HtmlEncode(Title));
            
#line default
#line hidden
            __w.Write("</td>\r\n                  </tr>\r\n                </table></td>\r\n                </tr>\r\n                <tr>\r\n                    <td colspan=\"2\">\r\n                        <div id=\"mainTabs\" class=\"tabs\">\r\n                            <table cellpadding=\"0\" cellspacing=\"0\" ");
            
            #line 369 "user.aspx"
                                                             // With at most one source holding data, the main tab
                                                             // table is hidden, since a single tab offers no
                                                             // choice; the sub tabs and panes are still rendered.
                                                             if (ViewModel.NumberOfSourcesWithData <= 1) {
            
#line default
#line hidden
            __w.Write("style=\"display:none\" ");
            
#line 369 "user.aspx"
                                                                                                                                    }
            
#line default
#line hidden
            __w.Write(">\r\n                                <tr>\r\n                                    ");
            
            #line 371 "user.aspx"
                                     // Exactly one first main tab is always written: the condition
                                     // covers any user that has AD data or is not local, and the
                                     // else branch covers local users without AD data. Both cells
                                     // use the OnPremisesAd id, so the same sub tabs and panes
                                     // apply. The local variant differs only in the icon and
                                     // label, which come from UserDataType.Local.
                                     if (ViewModel.HasOnPremisesAdData || !ViewModel.IsLocalUser) { 

#line default
#line hidden
            __w.Write("\r\n                                        <td data-id=\"");
            
            #line 372 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)UserDataType.OnPremisesAd));
            
#line default
#line hidden
            __w.Write("\" class=\"selected\" valign=\"top\">\r\n                                            <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 373 "user.aspx"
                                                                                                     __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 373 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(UserDataType.OnPremisesAd.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 373 "user.aspx"
                                                                                                                                                                                                  __w.Write(System.Web.HttpUtility.HtmlEncode(UserDataType.OnPremisesAd.GetDescription()));
            
#line default
#line hidden
            __w.Write("\r\n                                        </td>\r\n                                    ");
            
            #line 375 "user.aspx"
                                     } else if (ViewModel.IsLocalUser) { 

#line default
#line hidden
            __w.Write("\r\n                                        <td data-id=\"");
            
            #line 376 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)UserDataType.OnPremisesAd));
            
#line default
#line hidden
            __w.Write("\" class=\"selected\" valign=\"top\">\r\n                                            <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 377 "user.aspx"
                                                                                                     __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 377 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(UserDataType.Local.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 377 "user.aspx"
                                                                                                                                                                                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(UserDataType.Local)));
            
#line default
#line hidden
            __w.Write("\r\n                                        </td>\r\n                                    ");
            
            #line 379 "user.aspx"
                                     } 

#line default
#line hidden
            __w.Write("\r\n                                    ");
            
            #line 380 "user.aspx"
                                     // The Azure AD main tab appears only with Azure AD data, but
                                     // its sub tab row below is rendered unconditionally and stays
                                     // hidden.
                                     if (ViewModel.HasAzureAdData) { 

#line default
#line hidden
            __w.Write("\r\n                                        <td data-id=\"");
            
            #line 381 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)UserDataType.AzureAd));
            
#line default
#line hidden
            __w.Write("\" valign=\"top\">\r\n                                            <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 382 "user.aspx"
                                                                                                     __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 382 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(UserDataType.AzureAd.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 382 "user.aspx"
                                                                                                                                                                                         __w.Write(System.Web.HttpUtility.HtmlEncode(UserDataType.AzureAd.GetDescription()));
            
#line default
#line hidden
            __w.Write("\r\n                                        </td>\r\n                                    ");
            
            #line 384 "user.aspx"
                                     } 

#line default
#line hidden
            __w.Write("\r\n                                    ");
            
            #line 385 "user.aspx"
                                     // The helpdesk tab appears for an existing helpdesk user id
                                     // above zero, or in edit mode, so a new helpdesk record can
                                     // be created there.
                                     if (ViewModel.HdUserId > 0 || ViewModel.Editing) { 

#line default
#line hidden
            __w.Write("\r\n                                        <td data-id=\"");
            
            #line 386 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)UserDataType.Helpdesk));
            
#line default
#line hidden
            __w.Write("\" valign=\"top\">\r\n                                            <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 387 "user.aspx"
                                                                                                     __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 387 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(UserDataType.Helpdesk.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 387 "user.aspx"
                                                                                                                                                                                          __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(UserDataType.Helpdesk)));
            
#line default
#line hidden
            __w.Write("\r\n                                        </td>\r\n                                    ");
            
            #line 389 "user.aspx"
                                     } 

#line default
#line hidden
            __w.Write("\r\n                                    ");
            
            #line 390 "user.aspx"
                                     // The Office 365 main tab is shown only when ViewModel
                                     // reports Office 365 data.
                                     if (ViewModel.HasOffice365Data) { 

#line default
#line hidden
            __w.Write("\r\n                                        <td data-id=\"");
            
            #line 391 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)UserDataType.Office365));
            
#line default
#line hidden
            __w.Write("\" valign=\"top\">\r\n                                            <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 392 "user.aspx"
                                                                                                     __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 392 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(UserDataType.Office365.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 392 "user.aspx"
                                                                                                                                                                                          __w.Write(System.Web.HttpUtility.HtmlEncode(UserDataType.Office365.GetDescription()));
            
#line default
#line hidden
            __w.Write("\r\n                                        </td>\r\n                                    ");
            
            #line 394 "user.aspx"
                                     } 

#line default
#line hidden
            __w.Write("\r\n                                    ");
            
            #line 395 "user.aspx"
                                     // Each Exchange entry gets its own main tab with the id
                                     // "Exchange value-key". For example, with an enum value of 5
                                     // and key 12 the id becomes "5-12", which the matching sub
                                     // tab row reuses as its data-parent-id.
                                     if (ViewModel.ExchangeUserIdsAndServernames.Count > 0)
                                    { 

#line default
#line hidden
            
            #line 396 "user.aspx"
                                        foreach (var item in ViewModel.ExchangeUserIdsAndServernames)
                                        { 

#line default
#line hidden
            __w.Write("\r\n                                            <td data-id=\"");
            
            #line 397 "user.aspx"
                                                    __w.Write(System.Web.HttpUtility.HtmlEncode((int)UserDataType.Exchange));
            
#line default
#line hidden
            __w.Write("-");
            
#line 397 "user.aspx"
                                                                                                  __w.Write(System.Web.HttpUtility.HtmlEncode(item.Key));
            
#line default
#line hidden
            __w.Write("\" valign=\"top\">\r\n                                                <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 398 "user.aspx"
                                                                                         __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 398 "user.aspx"
                                                                                                                       __w.Write(System.Web.HttpUtility.HtmlEncode(UserDataType.Exchange.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>\r\n                                                    &nbsp;");
            
            #line 399 "user.aspx"
                                                      __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(UserDataType.Exchange)));
            
#line default
#line hidden
            __w.Write("\r\n                                                    ");
            
            #line 400 "user.aspx"
                                                     // The server name is added only with more than one
                                                     // Exchange entry, so the labels read, for example,
                                                     // Exchange - srv1 and Exchange - srv2; a single
                                                     // entry keeps the bare label.
                                                     if (ViewModel.ExchangeUserIdsAndServernames.Count > 1)
                                                    { 

#line default
#line hidden
            __w.Write("\r\n                                                        - ");
            
            #line 401 "user.aspx"
                                                           __w.Write(System.Web.HttpUtility.HtmlEncode(item.Value));
            
#line default
#line hidden
            __w.Write("\r\n                                                    ");
            
            #line 402 "user.aspx"
                                                     } 

#line default
#line hidden
            __w.Write("\r\n                                            </td>\r\n                                    ");
            
            #line 404 "user.aspx"
                                        } 
                                    } 

#line default
#line hidden
            // mainTabsDivider is shown or hidden by selectMainTab depending on whether the chosen
            // main tab has more than one sub tab. The on-premises sub tab row starts hidden
            // through the display-none class.
            __w.Write("\r\n                                </tr>  \r\n                            </table>\r\n                            <div id=\"mainTabsDivider\" class=\"lijntje\"/>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr class=\"display-none subTabRow\" data-parent-id=\"");
            
            #line 411 "user.aspx"
                                            __w.Write(System.Web.HttpUtility.HtmlEncode((int)UserDataType.OnPremisesAd));
            
#line default
#line hidden
            __w.Write("\">\r\n                    <td colspan=\"2\">\r\n                        <div class=\"tabs\">\r\n                            <table cellpadding=\"0\" cellspacing=\"0\" class=\"subTabTable\">\r\n                                <tr>\r\n                                    <td data-id=\"");
            
            #line 415 "user.aspx"
                                                // The General sub tab is always present under the
                                                // on-premises tab, so selectMainAndSubTab can always
                                                // fall back to it.
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)OnPremisesAdUserDataType.General));
            
#line default
#line hidden
            __w.Write("\" class=\"selected\" valign=\"top\">\r\n                                        <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 416 "user.aspx"
                                                                                                 __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 416 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(OnPremisesAdUserDataType.General.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 416 "user.aspx"
                                                                                                                                                                                                  __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(OnPremisesAdUserDataType.General)));
            
#line default
#line hidden
            __w.Write("\r\n                                    </td>        \r\n                                    ");
            
            #line 418 "user.aspx"
 // Address, Phones, Organization, Audit and ExtensionAttributes sub tabs are offered only to
 // non-local users with AD data. The same condition is not reused when the panes are executed
 // below.
 if (!ViewModel.IsLocalUser && ViewModel.HasOnPremisesAdData) { 

#line default
#line hidden
            __w.Write("\r\n                                        <td data-id=\"");
            
            #line 419 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)OnPremisesAdUserDataType.Address));
            
#line default
#line hidden
            __w.Write("\" valign=\"top\">\r\n                                            <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 420 "user.aspx"
                                                                                                     __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 420 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(OnPremisesAdUserDataType.Address.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 420 "user.aspx"
                                                                                                                                                                                                    __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(OnPremisesAdUserDataType.Address)));
            
#line default
#line hidden
            __w.Write("\r\n                                        </td>\r\n                                        <td data-id=\"");
            
            #line 422 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)OnPremisesAdUserDataType.Phones));
            
#line default
#line hidden
            __w.Write("\" valign=\"top\">\r\n                                            <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 423 "user.aspx"
                                                                                                     __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 423 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(OnPremisesAdUserDataType.Phones.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 423 "user.aspx"
                                                                                                                                                                                                    __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(OnPremisesAdUserDataType.Phones)));
            
#line default
#line hidden
            __w.Write("\r\n                                        </td>\r\n                                        <td data-id=\"");
            
            #line 425 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)OnPremisesAdUserDataType.Organization));
            
#line default
#line hidden
            __w.Write("\" valign=\"top\">\r\n                                            <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 426 "user.aspx"
                                                                                                     __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 426 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(OnPremisesAdUserDataType.Organization.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 426 "user.aspx"
                                                                                                                                                                                                         __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(OnPremisesAdUserDataType.Organization)));
            
#line default
#line hidden
            __w.Write("\r\n                                        </td>\r\n                                        <td data-id=\"");
            
            #line 428 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)OnPremisesAdUserDataType.Audit));
            
#line default
#line hidden
            __w.Write("\" valign=\"top\">\r\n                                            <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 429 "user.aspx"
                                                                                                     __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 429 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(OnPremisesAdUserDataType.Audit.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 429 "user.aspx"
                                                                                                                                                                                             __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(OnPremisesAdUserDataType.Audit)));
            
#line default
#line hidden
            __w.Write("\r\n                                        </td>\r\n                                        <td data-id=\"");
            
            #line 431 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)OnPremisesAdUserDataType.ExtensionAttributes));
            
#line default
#line hidden
            __w.Write("\" valign=\"top\">\r\n                                            <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 432 "user.aspx"
                                                                                                     __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 432 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(OnPremisesAdUserDataType.ExtensionAttributes.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 432 "user.aspx"
                                                                                                                                                                                                             __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(OnPremisesAdUserDataType.ExtensionAttributes)));
            
#line default
#line hidden
            __w.Write("\r\n                                        </td>\r\n                                    ");
            
            #line 434 "user.aspx"
 } 

#line default
#line hidden
            __w.Write("\r\n                                </tr>  \r\n                            </table>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr class=\"display-none subTabRow\" data-parent-id=\"");
            
            #line 440 "user.aspx"
                                            // The Azure AD sub tab row is written for every user;
                                            // only its main tab depends on HasAzureAdData, so
                                            // without that tab the row can never be selected.
                                            __w.Write(System.Web.HttpUtility.HtmlEncode((int)UserDataType.AzureAd));
            
#line default
#line hidden
            __w.Write("\">\r\n                    <td colspan=\"2\">\r\n                        <div class=\"tabs\">\r\n                            <table cellpadding=\"0\" cellspacing=\"0\" class=\"subTabTable\">\r\n                                <tr>\r\n                                    <td data-id=\"");
            
            #line 444 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)AzureAdUserDataType.General));
            
#line default
#line hidden
            __w.Write("\" class=\"selected\" valign=\"top\">\r\n                                        <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 445 "user.aspx"
                                                                                                 __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 445 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(AzureAdUserDataType.General.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 445 "user.aspx"
                                                                                                                                                                                            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(AzureAdUserDataType.General)));
            
#line default
#line hidden
            __w.Write("\r\n                                    </td>\r\n                                    <td data-id=\"");
            
            #line 447 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)AzureAdUserDataType.Address));
            
#line default
#line hidden
            __w.Write("\" valign=\"top\">\r\n                                        <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 448 "user.aspx"
                                                                                                 __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 448 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(AzureAdUserDataType.Address.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 448 "user.aspx"
                                                                                                                                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(AzureAdUserDataType.Address)));
            
#line default
#line hidden
            __w.Write("\r\n                                    </td>\r\n                                    <td data-id=\"");
            
            #line 450 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)AzureAdUserDataType.Phones));
            
#line default
#line hidden
            __w.Write("\" valign=\"top\">\r\n                                        <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 451 "user.aspx"
                                                                                                 __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 451 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(AzureAdUserDataType.Phones.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 451 "user.aspx"
                                                                                                                                                                                                __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(AzureAdUserDataType.Phones)));
            
#line default
#line hidden
            __w.Write("\r\n                                    </td>\r\n                                    <td data-id=\"");
            
            #line 453 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)AzureAdUserDataType.Organization));
            
#line default
#line hidden
            __w.Write("\" valign=\"top\">\r\n                                        <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 454 "user.aspx"
                                                                                                 __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 454 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(AzureAdUserDataType.Organization.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 454 "user.aspx"
                                                                                                                                                                                                     __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(AzureAdUserDataType.Organization)));
            
#line default
#line hidden
            __w.Write("\r\n                                    </td>\r\n                                    <td data-id=\"");
            
            #line 456 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)AzureAdUserDataType.Audit));
            
#line default
#line hidden
            __w.Write("\" valign=\"top\">\r\n                                        <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 457 "user.aspx"
                                                                                                 __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 457 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(AzureAdUserDataType.Audit.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 457 "user.aspx"
                                                                                                                                                                                         __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(AzureAdUserDataType.Audit)));
            
#line default
#line hidden
            __w.Write("\r\n                                    </td>\r\n                                </tr>  \r\n                            </table>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                ");
            
            #line 462 "user.aspx"
  // One sub tab row is written per Exchange entry, each holding a single General tab; the
  // data-parent-id repeats the "value-key" form of its main tab so selectSubTab can find it.
  if (ViewModel.ExchangeUserIdsAndServernames.Count > 0) 
                { 
            
#line default
#line hidden
            
            #line 463 "user.aspx"
                    foreach (var item in ViewModel.ExchangeUserIdsAndServernames) { 

#line default
#line hidden
            __w.Write("\r\n                        <tr class=\"display-none subTabRow\" data-parent-id=\"");
            
            #line 464 "user.aspx"
                                                    __w.Write(System.Web.HttpUtility.HtmlEncode((int)UserDataType.Exchange));
            
#line default
#line hidden
            __w.Write("-");
            
#line 464 "user.aspx"
                                                                                                  __w.Write(System.Web.HttpUtility.HtmlEncode(item.Key));
            
#line default
#line hidden
            __w.Write("\">\r\n                            <td colspan=\"2\">\r\n                                <div class=\"tabs\">\r\n                                    <table cellpadding=\"0\" cellspacing=\"0\" class=\"subTabTable\">\r\n                                        <tr>\r\n                                            <td data-id=\"");
            
            #line 468 "user.aspx"
                                                    __w.Write(System.Web.HttpUtility.HtmlEncode((int)ExchangeUserDataType.General));
            
#line default
#line hidden
            __w.Write("\" class=\"selected\" valign=\"top\">\r\n                                                <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 469 "user.aspx"
                                                                                         __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 469 "user.aspx"
                                                                                                                       __w.Write(System.Web.HttpUtility.HtmlEncode(ExchangeUserDataType.General.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>\r\n                                                &nbsp;");
            
            #line 470 "user.aspx"
                                                  __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(ExchangeUserDataType.General)));
            
#line default
#line hidden
            __w.Write("\r\n                                                ");
            
            #line 471 "user.aspx"
                                                 // As on the main tab, the server name is added to
                                                 // the General label only when there are several
                                                 // Exchange entries.
                                                 if (ViewModel.ExchangeUserIdsAndServernames.Count > 1)
                                                { 

#line default
#line hidden
            __w.Write("\r\n                                                - ");
            
            #line 472 "user.aspx"
                                                       __w.Write(System.Web.HttpUtility.HtmlEncode(item.Value));
            
#line default
#line hidden
            __w.Write("\r\n                                                ");
            
            #line 473 "user.aspx"
                                                 } 

#line default
#line hidden
            __w.Write("\r\n                                            </td>\r\n                                        </tr>  \r\n                                    </table>\r\n                                </div>\r\n                            </td>\r\n                        </tr>\r\n                ");
            
            #line 479 "user.aspx"
                    } 
                } 

#line default
#line hidden
            __w.Write("\r\n                <tr class=\"display-none subTabRow\" data-parent-id=\"");
            
            #line 480 "user.aspx"
                                            // The Office 365 sub tab row with its single General
                                            // tab is always rendered and stays hidden.
                                            __w.Write(System.Web.HttpUtility.HtmlEncode((int)UserDataType.Office365));
            
#line default
#line hidden
            __w.Write("\">\r\n                    <td colspan=\"2\">\r\n                        <div class=\"tabs\">\r\n                            <table cellpadding=\"0\" cellspacing=\"0\" class=\"subTabTable\">\r\n                                <tr>\r\n                                    <td data-id=\"");
            
            #line 484 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)Office365UserDataType.General));
            
#line default
#line hidden
            __w.Write("\" class=\"selected\" valign=\"top\">\r\n                                        <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 485 "user.aspx"
                                                                                                 __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 485 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(Office365UserDataType.General.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 485 "user.aspx"
                                                                                                                                                                                               __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(Office365UserDataType.General)));
            
#line default
#line hidden
            __w.Write("\r\n                                    </td>\r\n                                </tr>  \r\n                            </table>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n                <tr class=\"display-none subTabRow\" data-parent-id=\"");
            
            #line 490 "user.aspx"
                                            // The helpdesk sub tab row holds only the UserData
                                            // tab, which the head script special-cases to rebuild
                                            // the tickets header.
                                            __w.Write(System.Web.HttpUtility.HtmlEncode((int)UserDataType.Helpdesk));
            
#line default
#line hidden
            __w.Write("\">\r\n                    <td colspan=\"2\">\r\n                        <div class=\"tabs\">\r\n                            <table cellpadding=\"0\" cellspacing=\"0\" class=\"subTabTable\">\r\n                                <tr>\r\n                                    <td data-id=\"");
            
            #line 494 "user.aspx"
                                                __w.Write(System.Web.HttpUtility.HtmlEncode((int)HelpdeskUserDataType.UserData));
            
#line default
#line hidden
            __w.Write("\" class=\"selected\" valign=\"top\">\r\n                                        <img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            
            #line 495 "user.aspx"
                                                                                                 __w.Write(LS.General.PathPrefix());
            
#line default
#line hidden
            __w.Write("images/");
            
#line 495 "user.aspx"
                                                                                                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(HelpdeskUserDataType.UserData.GetIcon()));
            
#line default
#line hidden
            __w.Write("\"/>&nbsp;");
            
#line 495 "user.aspx"
                                                                                                                                                                                               __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Extensions.EnumExtension.GetDescription(HelpdeskUserDataType.UserData)));
            
#line default
#line hidden
            __w.Write("\r\n                                    </td>\r\n                                </tr>  \r\n                            </table>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n            </div>\r\n            ");
            
            #line 501 "user.aspx"
       // The on-premises General pane is executed for every user that reached this point, which
       // keeps a pane available for the head script's fallback when no main tab exists.
       Server.Execute(LS.General.PathPrefix() + "User/Tabs/OnPremisesAd/General.aspx" + ViewModel.TabUrlParameters);

#line default
#line hidden
            __w.Write("\r\n            ");
            
            #line 502 "user.aspx"
 // The helpdesk pane is executed for users with AD data, local users, or an existing helpdesk id.
 // In edit mode without any of these, the helpdesk tab cell exists but this pane is not produced.
 if (ViewModel.HasOnPremisesAdData || ViewModel.IsLocalUser || ViewModel.HdUserId > 0) { 
                
#line default
#line hidden
            
            #line 503 "user.aspx"
           Server.Execute(LS.General.PathPrefix() + "User/Tabs/Helpdesk/General.aspx" + ViewModel.TabUrlParameters); 

#line default
#line hidden
            
            #line 504 "user.aspx"
 } 

#line default
#line hidden
            __w.Write("\r\n            ");
            
            #line 505 "user.aspx"
 // The five detail panes run only with AD data. A local user who also has AD data gets these panes
 // even though the matching sub tab cells are hidden for local users.
 if (ViewModel.HasOnPremisesAdData) { 
                
#line default
#line hidden
            
            #line 506 "user.aspx"
           Server.Execute(LS.General.PathPrefix() + "User/Tabs/OnPremisesAd/Address.aspx" + ViewModel.TabUrlParameters); 

#line default
#line hidden
            __w.Write("\r\n                ");
            
            #line 507 "user.aspx"
           Server.Execute(LS.General.PathPrefix() + "User/Tabs/OnPremisesAd/Phones.aspx" + ViewModel.TabUrlParameters); 

#line default
#line hidden
            __w.Write("\r\n                ");
            
            #line 508 "user.aspx"
           Server.Execute(LS.General.PathPrefix() + "User/Tabs/OnPremisesAd/Organization.aspx" + ViewModel.TabUrlParameters); 

#line default
#line hidden
            __w.Write("\r\n                ");
            
            #line 509 "user.aspx"
           Server.Execute(LS.General.PathPrefix() + "User/Tabs/OnPremisesAd/Audit.aspx" + ViewModel.TabUrlParameters); 

#line default
#line hidden
            __w.Write("\r\n                ");
            
            #line 510 "user.aspx"
           Server.Execute(LS.General.PathPrefix() + "User/Tabs/OnPremisesAd/ExtensionAttributes.aspx" + ViewModel.TabUrlParameters); 

#line default
#line hidden
            __w.Write("\r\n            ");
            
            #line 511 "user.aspx"
 } 

#line default
#line hidden
            __w.Write("\r\n            ");
            
            #line 512 "user.aspx"
 // All five Azure AD panes are executed together whenever Azure AD data exists.
 if (ViewModel.HasAzureAdData) { 
                
#line default
#line hidden
            
            #line 513 "user.aspx"
           Server.Execute(LS.General.PathPrefix() + "User/Tabs/AzureAd/General.aspx" + ViewModel.TabUrlParameters); 

#line default
#line hidden
            __w.Write("\r\n                ");
            
            #line 514 "user.aspx"
           Server.Execute(LS.General.PathPrefix() + "User/Tabs/AzureAd/Address.aspx" + ViewModel.TabUrlParameters); 

#line default
#line hidden
            __w.Write("\r\n                ");
            
            #line 515 "user.aspx"
           Server.Execute(LS.General.PathPrefix() + "User/Tabs/AzureAd/Phones.aspx" + ViewModel.TabUrlParameters); 

#line default
#line hidden
            __w.Write("\r\n                ");
            
            #line 516 "user.aspx"
           Server.Execute(LS.General.PathPrefix() + "User/Tabs/AzureAd/Organization.aspx" + ViewModel.TabUrlParameters); 

#line default
#line hidden
            __w.Write("\r\n                ");
            
            #line 517 "user.aspx"
           Server.Execute(LS.General.PathPrefix() + "User/Tabs/AzureAd/Audit.aspx" + ViewModel.TabUrlParameters); 

#line default
#line hidden
            __w.Write("\r\n            ");
            
            #line 518 "user.aspx"
 } 

#line default
#line hidden
            __w.Write("\r\n            ");
            
            #line 519 "user.aspx"
 if (ViewModel.HasOffice365Data) {
                
#line default
#line hidden
            
            #line 520 "user.aspx"
           // The Office 365 pane takes only the upn, placed into the query string as it is, rather
           // than the shared TabUrlParameters.
           Server.Execute(LS.General.PathPrefix() + "User/Tabs/Office365/General.aspx?upn=" + ViewModel.Upn); 

#line default
#line hidden
            
            #line 521 "user.aspx"
 } 

#line default
#line hidden
            __w.Write("\r\n            ");
            
            #line 522 "user.aspx"
 // The Exchange panes are executed in the order the entries are enumerated, one per key, each
 // given only its userId.
 if (ViewModel.ExchangeUserIdsAndServernames.Count > 0) {
                foreach (var item in ViewModel.ExchangeUserIdsAndServernames) {
                    Server.Execute(LS.General.PathPrefix() + "User/Tabs/Exchange/General.aspx?userId=" + item.Key);
                } 
            } 

#line default
#line hidden
            // The hidden fields delimg and makehd are submitted with form.serialize() in the
            // saveuser post. Script sets delimg back to 0 after an upload and sets makehd to 1
            // when #makehduser is clicked.
            __w.Write("\r\n            </div>\r\n          </td>\r\n      </tr>\r\n      <tr><td><input type=\"hidden\" id=\"delimg\" name=\"delimg\" value=\"0\"/></td></tr>\r\n      <tr><td><input type=\"hidden\" id=\"makehd\" name=\"makehd\" value=\"0\"/></td></tr>\r\n    </table>\r\n");
        }
        
        /// <summary>
        /// Applies the page directives, sets up culture, and registers the two content templates.
        /// The placeholder names must match ContentPlaceHolder IDs in main.master, or the framework
        /// raises an error on a name it cannot find.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.user_aspx __ctrl)
        {
            
            #line 331 "user.aspx"
// Title starts empty and is rendered HtmlEncoded in the header row.
__ctrl.Title = "";

#line default
#line hidden
            
            #line 331 "user.aspx"
// The master page has to be set during initialisation, because the content templates are merged
// into its placeholders before the control tree is complete.
__ctrl.MasterPageFile = "~/main.master";

#line default
#line hidden
            
            #line 20 "user.aspx"
__ctrl.ResponseEncoding = "utf-8";

#line default
#line hidden
            
            #line 20 "user.aspx"
// View state is turned off, so postbacks receive no stored control state; the page depends only on
// the query string and the values posted by script.
__ctrl.EnableViewState = false;

#line default
#line hidden
            
            #line 20 "user.aspx"
// Event validation is off, so posted values are not checked against the values the server
// rendered.
__ctrl.EnableEventValidation = false;

#line default
#line hidden
            // Culture is set before the templates are registered, so formatting during the build
            // and render stages uses the request's culture.
            this.InitializeCulture();
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlHeadContent1));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(this.__BuildControlContent2));
            // The parser accessor adds the whitespace literals from the page's top level; the
            // content placeholders produce the visible output.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            
            #line 333 "user.aspx"
__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));

#line default
#line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize()
        {
            // The base class must run first, then the control tree is built, then the dependencies
            // are registered; building the tree earlier would skip the base setup that it relies
            // on.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.user_aspx.__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode()
        {
            // Returns a fixed constant that the framework uses to tell this page type apart; it
            // must not change while the markup stays the same.
            return -1844685731;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context)
        {
            // Request handling is passed straight to the base page, which runs the full lifecycle,
            // including FrameworkInitialize and both render delegates.
            base.ProcessRequest(context);
        }
    }
}
