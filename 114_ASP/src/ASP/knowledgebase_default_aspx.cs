/*
 * Renders the knowledgebase page inside the helpdesk master page and picks one of four body views
 * from the query string. A present srch shows search results; otherwise catid lists one category's
 * articles, kbid shows a single article with its attachments, and with none of these a grid shows
 * every category with its first few articles. FrameworkInitialize builds the control tree, which
 * registers two content templates. Their render delegates write the head block (title, styles,
 * client script) and the body block straight to the HtmlTextWriter. Both read kbData,
 * kbcategories, files, kben and maxkbarticles, which this class never assigns, so those values
 * must be in place before rendering starts.
 */
namespace ASP {
    /// <summary>
    /// IRequiresSessionState gives the handler read and write access to session state. The head
    /// script needs it because it reads Session["kbsrch"] for the search title and
    /// Session["kbcategories"] for the edit permission check.
    /// </summary>
    public class knowledgebase_default_aspx : global::Knowledgebase, global::System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        /// <summary>
        /// Static and shared by every instance of the page, so only the first constructed instance
        /// builds the dependency list and later ones skip that block.
        /// </summary>
        private static bool __initialized;
        /// <summary>
        /// Holds the value returned by GetWrappedFileDependencies for the six files listed in the
        /// constructor. FrameworkInitialize passes it to AddWrappedFileDependencies on every
        /// request.
        /// </summary>
        private static object __fileDependencies;
        /// <summary>
        /// The constructor sets the page's virtual path and fills the static dependency list once.
        /// Setting the path happens on every construction because it is per-instance state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public knowledgebase_default_aspx() {
            this.AppRelativeVirtualPath = "~/Knowledgebase/Default.aspx";
            if ((global::ASP.knowledgebase_default_aspx.__initialized == false)) {
                // The array length must match the number of entries written below: the page
                // itself, both master pages with their code files, and the page's own code file.
                string[] dependencies = new string[6];
                dependencies[0] = "~/Knowledgebase/Default.aspx";
                dependencies[1] = "~/helpdesk/helpdesk.master";
                dependencies[2] = "~/helpdesk/helpdesk.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/Knowledgebase/Default.aspx.cs";
                // The list is stored before the flag is set, so any instance that sees
                // __initialized as true also finds __fileDependencies filled.
                global::ASP.knowledgebase_default_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.knowledgebase_default_aspx.__initialized = true;
            }
        }
        /// <summary>
        /// Attaches __RenderContent1 as the render delegate of the content control. When the
        /// control renders, that method writes the head markup directly in place of any child
        /// controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(global::System.Web.UI.Control __ctrl) {
            __ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        /// <summary>
        /// Writes the head content: versioned script and stylesheet links, the title, inline CSS
        /// whose offsets depend on the menu height and the user's role, and one script block. At
        /// page-ready that script sets the title area, wires resize sizing and registers the
        /// delegated click, keypress and hover handlers for the whole page.
        /// </summary>
        private void __RenderContent1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n    <script src=\"");
            __w.Write(global::LS.General.PathPrefix());
            // The value from GetWebversion(false) is appended as a query string to the script and
            // stylesheet URLs and HTML-encoded, so the URL changes whenever that value changes.
            __w.Write("js/lightbox.js?");
            __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));
            __w.Write("\"></script>\r\n    <link href=\"");
            __w.Write(global::LS.General.PathPrefix());
            __w.Write("css/lightbox.css?");
            __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));
            __w.Write("\" rel=\"stylesheet\" />\r\n    <title>\r\n        ");
            // Chooses the title prefix. kbid uses the name of the first article in kbData and wins
            // over catid when both are present. catid parses the id and looks the category up
            // through GetCachedKbCategory. With neither, only the Tr.Do output follows.
            if ((this.Request["kbid"] != null)) {
                __w.Write(global::System.Web.HttpUtility.HtmlEncode((global::System.Linq.Enumerable.First(this.kbData.Values).GetNameTranslation(null) + " - ")));
                __w.Write("\r\n        ");
            }
            else {
                if ((this.Request["catid"] != null)) {
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode((global::LS.Controllers.Helpdesk.KBCategoryController.GetCachedKbCategory(int.Parse(this.Request["catid"])).GetNameTranslation(null) + " - ")));
                    __w.Write("\r\n        ");
                }
            }
            __w.Write(global::LS.Tr.Do("Knowledgebase", global::LS.Tr.TranslationEncoding.HtmlEncode));
            __w.Write("\r\n    </title>\r\n    <link rel=\"shortcut icon\" href=\"");
            __w.Write(global::LS.General.PathPrefix());
            __w.Write("images/cards-stack.png\" type=\"image/png\" />\r\n    <link href=\"");
            __w.Write(global::LS.General.PathPrefix());
            __w.Write("css/Knowledgebase.css.aspx?");
            __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::LS.General.GetWebversion(false)));
            __w.Write("\" rel=\"stylesheet\" type=\"text/css\"/>\r\n    <style type=\"text/css\">\r\n        #hdMenuLeft \r\n        {\r\n            top: ");
            // Offset of the left menu is the menu height plus 42 for users in the ViewAdmin role,
            // or plus 69 otherwise. With GetMenuHeight() returning 50, an admin gets top: 92px and
            // everyone else 119px.
            __w.Write(global::System.Web.HttpUtility.HtmlEncode((global::LS.General.GetMenuHeight() + (global::LS.User.Current().IsInRole(global::LS.Enums.Permission.ViewAdmin) ? 42 : 69))));
            __w.Write("px;       \r\n        }\r\n   \r\n        #MainContent_hdmenubar \r\n        {\r\n            top: ");
            // The menu bar sits exactly at the menu height. The other boxes below add
            // role-dependent amounts to this same base.
            __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::LS.General.GetMenuHeight()));
            __w.Write("px;\r\n        }\r\n\r\n        #fastactionsbar \r\n        {\r\n            top: ");
            // Fast actions bar uses plus 5 for ViewAdmin and plus 30 otherwise. With a 50px menu
            // height that gives 55px and 80px.
            __w.Write(global::System.Web.HttpUtility.HtmlEncode((global::LS.General.GetMenuHeight() + (global::LS.User.Current().IsInRole(global::LS.Enums.Permission.ViewAdmin) ? 5 : 30))));
            __w.Write("px;\r\n        }\n\n        #hdcontent \n        {\n            margin-top: ");
            // Content margin uses plus 31 for ViewAdmin and plus 56 otherwise. With a 50px menu
            // height that gives 81px and 106px, keeping content below the bars placed above.
            __w.Write(global::System.Web.HttpUtility.HtmlEncode((global::LS.General.GetMenuHeight() + (global::LS.User.Current().IsInRole(global::LS.Enums.Permission.ViewAdmin) ? 31 : 56))));
            __w.Write("px;\n        }\r\n        \r\n        .kbPostB, .kbPost \r\n        {\r\n            ");
            // Article boxes get a border in the category's Color only when catid is present and is
            // a key of kbcategories. Otherwise the rule body stays empty and the boxes have no
            // border from this block.
            if (((this.Request["catid"] != null) 
                        && this.kbcategories.ContainsKey(int.Parse(this.Request["catid"].ToString())))) {
                __w.Write("\r\n                border: groove 1px ");
                __w.Write(this.kbcategories[int.Parse(this.Request["catid"].ToString())].Color);
                __w.Write(";\r\n            ");
            }
            __w.Write("\r\n        }\r\n        \r\n        #kbcontainer \r\n        {\r\n            float: left;\r\n            margin-bottom: 10px;\r\n        }\r\n        \r\n        #kbmessage {\r\n            overflow: auto;\r\n        }\r\n    </style>\r\n\r\n    <script type=\"text/javascript\">\r\n        var kbsearchpr = new Object();\r\n        var kbsearchclose = new Object();\r\n        var kbsearchbusy = false;\r\n\r\n        $(document).ready(function () {\r\n            ");
            // When tickart is present and the user holds UseKBMakerFromTickets, the page opens the
            // add-article-from-ticket dialog right after loading. The client check treats fewer
            // than two rows in #kbcategoriesleft as having no categories and shows an error
            // instead of the dialog.
            if (((this.Request["tickart"] != null) 
                        && global::LS.User.Current().IsInRole(global::LS.Enums.Permission.UseKBMakerFromTickets))) {
                __w.Write("\r\n            if($(\'#kbcategoriesleft tr\').length < 2) CustomAlert(\'");
                __w.Write(global::LS.Tr.Do("There are no categories yet", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode));
                // Replacing the jQuery UI dialog's _focusTabbable with an empty function stops the
                // dialog from moving focus to its first tabbable element when it opens.
                __w.Write("!\', \'Error\', \'error\');\r\n            else {\r\n                $.ui.dialog.prototype._focusTabbable = function(){};\r\n                StandardDialog(\'");
                __w.Write(global::LS.General.PathPrefix());
                __w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=addknowledgebytick&tick=");
                // The ticket id goes into a single-quoted JavaScript string within the dialog URL
                // and is HTML-encoded. It reaches KnowledgebasePageActions as the tick parameter.
                __w.Write(global::System.Web.HttpUtility.HtmlEncode(this.Request["tickart"]));
                __w.Write("\', \'");
                __w.Write(global::LS.Tr.Do("Add article", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode));
                // On success the dialog's JSON reply must have Error false and AddedRows, whose
                // first row's second cell is the new article id. The page refreshes the category
                // counts, then navigates to that article. A reply with Error true shows Emsg.
                __w.Write("\', function (data) {\r\n                    var dat = JSON.parse(data);\r\n                    if (dat.Error == false) {\r\n                        refreshKBAmounts();\r\n                        window.location = \'");
                __w.Write(global::LS.General.PathPrefix());
                __w.Write("Knowledgebase/Default.aspx?kbid=\' + dat.AddedRows[0][1];\r\n                    }\r\n                    else {\r\n                        CustomAlert(dat.Emsg, \"Error\", \"error\");\r\n                        return false;\r\n                    }\r\n                });\r\n            }\r\n            ");
            }
            // The resize handler registered further down does all the sizing. Triggering one
            // resize 100ms after ready runs it once the initial layout has settled, without
            // waiting for the user to resize.
            __w.Write("\r\n\r\n            setTimeout(function() { $(window).trigger(\'resize\'); }, 100);\r\n            \r\n            ");
            // new=1 clicks #addknowledge automatically unless the hash is already "added". The
            // addknowledge handler sets that hash before opening its dialog, so a reload or return
            // to the same URL with #added does not open the dialog again.
            if (((this.Request["new"] != null) 
                        && this.Request["new"].Equals("1"))) {
                __w.Write("\r\n            if (window.location.hash != \"added\" && window.location.hash != \"#added\") {\r\n                $(\'#addknowledge\').trigger(\'click\');\r\n            }\r\n            ");
            }
            // Makes every category box as tall as the tallest one, but at least 82px. The initial
            // '82' is a string, and the > comparison converts it to a number, so a box of 120px
            // height raises the height to 120.
            __w.Write("\r\n            \r\n            var height = \'82\';\r\n            $(\'.kbCategoriesItem\').each(function() {\r\n                if($(this).height() > height) height = $(this).height();\r\n            });\r\n            $(\'.kbCategoriesItem\').css(\'height\', height + \'px\');\r\n            \r\n            ");
            // Title area priority is: search (srch plus a kbsrch session value), then a nonzero
            // catid, then kbid, then "All categories". The stored term is URL-decoded,
            // HTML-decoded and then HTML-encoded, undoing the encoding doSearch applies. For
            // example, "a&b" is posted as a%26amp%3Bb and shown as a&amp;b.
            if (((this.Request["srch"] != null) 
                        && (this.Session["kbsrch"] != null))) {
                __w.Write("\r\n            $(\'#kbtitle\').html(htmlEncode(\'");
                __w.Write(global::LS.Tr.Do("Search", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode));
                __w.Write("\') + \': <span style=\"font-weight: normal;\">");
                __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Web.HttpUtility.HtmlDecode(global::System.Web.HttpUtility.UrlDecode(this.Session["kbsrch"].ToString()))));
                __w.Write("</span>\');\r\n            ");
            }
            else {
                // A catid of "0" counts as all categories and falls through to the kbid or default
                // branch. Otherwise the breadcrumb is "All categories » category name", and the
                // matching left-list row is marked active.
                if (((this.Request["catid"] != null) 
                            && !(this.Request["catid"].Equals("0")))) {
                    __w.Write("\r\n            $(\'#kbtitle\').html(\'<a href = \"");
                    __w.Write(global::LS.General.PathPrefix());
                    __w.Write("Knowledgebase/Default.aspx\" style=\"font-weight: normal;\">\' +\r\n                \'<div style=\"float: left;margin-right: 3px;\">\' + htmlEncode(\'");
                    __w.Write(global::LS.Tr.Do("All categories", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode));
                    __w.Write("\') + \'</div>\' +\r\n                \'<div style=\"margin-right: 5px; float: left; margin-top: -1px;\"> &#187;</div></a>\' +\r\n                \'<div style =\"margin-left: 5px; float: left;\">");
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::LS.Controllers.Helpdesk.KBCategoryController.GetCachedKbCategory(int.Parse(this.Request["catid"])).GetNameTranslation(null)));
                    __w.Write("</div>\');\r\n            $(\'#kbcategoriesleft tr[data-catid=\"");
                    // The catid sits inside a JavaScript string that forms a jQuery attribute
                    // selector, so it is JavaScript-string-encoded rather than HTML-encoded.
                    __w.Write(global::System.Web.HttpUtility.JavaScriptStringEncode(this.Request["catid"]));
                    __w.Write("\"]\').attr(\'class\', \'active\');\r\n            ");
                }
                else {
                    // For an article, the breadcrumb links back to the category of the first entry
                    // in kbData, using its KBCatergoryID for the catid link and its name for the
                    // text.
                    if ((this.Request["kbid"] != null)) {
                        __w.Write("\r\n            $(\'#kbtitle\').html(\'<a href = \"");
                        __w.Write(global::LS.General.PathPrefix());
                        __w.Write("Knowledgebase/Default.aspx\" style=\"font-weight: normal;\">\' + \r\n                \'<div style=\"float: left;margin-right: 3px;\">\' + htmlEncode(\'");
                        __w.Write(global::LS.Tr.Do("All categories", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode));
                        __w.Write("\') + \'</div>\' +\r\n                \'<div style=\"margin-right: 5px;  float: left; margin-top: -1px;\"> &#187;</div></a>\' +\r\n                \'<a href = \"");
                        __w.Write(global::LS.General.PathPrefix());
                        __w.Write("Knowledgebase/Default.aspx?catid=");
                        __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Linq.Enumerable.First(this.kbData).Value.Category.KBCatergoryID));
                        __w.Write("\" style=\"font-weight: normal; float: left;\">\' +\r\n                \'<div style=\"float: left;margin-right: 3px;\">");
                        __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::System.Linq.Enumerable.First(this.kbData).Value.Category.GetNameTranslation(null)));
                        __w.Write("</div></a>\');\r\n            ");
                    }
                    else {
                        // No search, category or article: the title is the plain text from Tr.Do,
                        // and the row with data-catid "0" is marked active.
                        __w.Write("\r\n            $(\'#kbtitle\').text(\'");
                        __w.Write(global::LS.Tr.Do("All categories", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode));
                        __w.Write("\');\r\n            $(\'#kbcategoriesleft tr[data-catid=\"0\"]\').attr(\'class\', \'active\');\r\n            ");
                    }
                }
            }
            // Edit and delete buttons appear for an article when the user holds ManageArticle, or
            // is an agent with UseKBMakerFromTickets whose Session["kbcategories"] dictionary maps
            // the article's category id to true.
            if ((this.Request["kbid"] != null)) {
                if (((global::LS.User.Current().IsInRole(global::LS.Enums.Permission.ManageArticle) 
                            || (((global::LS.User.Current().IsAgent() && global::LS.User.Current().IsInRole(global::LS.Enums.Permission.UseKBMakerFromTickets)) 
                            && ((global::System.Collections.Generic.Dictionary<int, bool>)(this.Session["kbcategories"]))[global::System.Linq.Enumerable.First(this.kbData.Values).Category.KBCatergoryID]))) 
                            == true)) {
                    __w.Write("\r\n                var kbeditlinks = \'<a data-id=\"");
                    // The raw kbid is HTML-encoded into data-id. The click handlers read it back
                    // from that attribute to build their action URLs.
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(this.Request["kbid"]));
                    __w.Write("\" class=\"btn\" style=\"font-weight: normal; margin-left: 30px; margin-top: -4px;\" href=\"#\" id=\"editkbarticle\" data-testid=\"button-editkbarticle\"><img src=\"");
                    __w.Write(global::LS.General.PathPrefix());
                    __w.Write("images/edit.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;\' + htmlEncode(\'");
                    __w.Write(global::LS.Strings.UCaseFirst(global::LS.Tr.Do("Edit", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode)));
                    __w.Write("\') + \'</a>\';\r\n                ");
                    // The "Other languages" button is added only when the cached Languages
                    // dictionary holds more than one entry. With a single language there is
                    // nothing else to edit.
                    if ((((global::System.Collections.Generic.Dictionary<int, global::LS.Models.LanguageModel>)(global::LS.Controllers.CacheController.GetFromCache(global::LS.Enums.CacheItem.Languages))).Count > 1)) {
                        __w.Write("\r\n                    kbeditlinks += \'<a data-id=\"");
                        __w.Write(global::System.Web.HttpUtility.HtmlEncode(this.Request["kbid"]));
                        __w.Write("\" class=\"btn\" style=\"font-weight: normal; margin-left: 15px; margin-top: -4px;\" href=\"#\" id=\"editkblang\"><img src=\"");
                        __w.Write(global::LS.General.PathPrefix());
                        __w.Write("images/translate.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;\' + htmlEncode(\'");
                        __w.Write(global::LS.Strings.UCaseFirst(global::LS.Tr.Do("Other languages", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode)));
                        __w.Write("\') + \'</a>\';\r\n                ");
                    }
                    // This .html call runs after the breadcrumb code above. For users who pass the
                    // permission check, #kbtitle ends up holding the edit, languages and delete
                    // buttons in place of the breadcrumb.
                    __w.Write("\r\n                $(\'#kbtitle\').html(kbeditlinks + \'<a data-id=\"");
                    __w.Write(global::System.Web.HttpUtility.HtmlEncode(this.Request["kbid"]));
                    __w.Write("\" class=\"btn\" style=\"font-weight: normal; margin-left: 15px; margin-top: -4px;\" href=\"#\" id=\"delkbarticle\" data-testid=\"button-deletekbarticle\"><img src=\"");
                    __w.Write(global::LS.General.PathPrefix());
                    __w.Write("images/delete16.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;\' + htmlEncode(\'");
                    __w.Write(global::LS.Strings.UCaseFirst(global::LS.Tr.Do("Delete", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode)));
                    __w.Write("\') + \'</a>\');\r\n            ");
                }
            }
            // Every link inside the rendered article body gets target _blank, so following one
            // opens a new tab and leaves the article open.
            if ((this.Request["kbid"] != null)) {
                __w.Write("\r\n                $(\'#kbmess a\').each(function () {\r\n                    $(this).attr(\'target\', \'_blank\');\r\n                });\r\n            ");
            }
            // The resize handler is registered at ready and runs on every window resize, including
            // the one triggered 100ms after load.
            __w.Write("\n\n            $(window).resize(function () {\n                ");
            if ((this.Request["kbid"] != null)) {
                // Attachment height counts one div height per visual row, adding a height only
                // when a div's top offset differs from the previous row. Six 20px divs wrapped
                // into two rows give 40. The message box is window width minus left menu width
                // minus 75, and window height minus header height, attachment height and 235.
                // Content overflow is hidden so the message box scrolls instead.
                __w.Write("\r\n                    var attachmentsHeight = 0;\r\n                    var curtop = 0;\r\n                    $(\'#ticketfiles > div\').each(function () {\r\n                        if ($(this).offset().top != curtop) {\r\n                            attachmentsHeight += parseInt($(this).height());\r\n                            curtop = $(this).offset().top;\r\n                        }\r\n                    });\r\n                    $(\'#kbmessage\').css(\'width\', (parseInt($(window).width()) - parseInt($(\'#hdMenuLeft\').width()) - 75) + \'px\');\r\n                    $(\'#kbmessage\').css(\'height\', (parseInt($(window).height()) - parseInt($(\'#kbheader\').height()) - attachmentsHeight - 235) + \'px\');\r\n                    $(\'#hdcontent\').css(\'overflow\', \'hidden\');\n                ");
            }
            // The left category list fills the window height minus the menu height and 130px. With
            // an 800px window and a 50px menu, that is 620px.
            __w.Write("\n                $(\'#kbcategoriesleftlist\').css(\'height\', parseInt($(window).height()) - parseInt(\'");
            __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::LS.General.GetMenuHeight()));
            // Clicking a category row navigates to its catid, and the row with catid 0 goes to the
            // bare page. doSearch accepts three or more characters. It posts the term to
            // setkbsearch, HTML-escaped through a detached div and then URI-encoded, and on
            // success loads srch=1. The server therefore reads the term from session rather than
            // from the URL.
            __w.Write("\') - 130 + \'px\');\r\n            });\r\n        });\r\n\r\n        $(document).on(\'click\', \'#kbcategoriesleft tr\', function () {\r\n            window.location = \'");
            __w.Write(global::LS.General.PathPrefix());
            __w.Write("Knowledgebase/Default.aspx\' + ($(this).data(\'catid\') != \'0\' ? (\'?catid=\' + $(this).data(\'catid\')) : \'\');\r\n        });\r\n\r\n        $(document).on(\'click\', \'#kbsearchbtnleft\', function (e) {\r\n            e.preventDefault();\r\n            doSearch();\r\n        });\r\n\r\n        $(document).on(\'keypress\', \'#kbsearchleft\', function(e) {\r\n            if (e.which == 13) {\r\n                e.preventDefault();\r\n                doSearch();\r\n            }\r\n        });\r\n        \r\n        function doSearch() {\r\n            if($(\'#kbsearchleft\').val().length < 3) {\r\n                $(\'#kbsearcherr\').text(\'");
            __w.Write(global::LS.Tr.Do("Too short", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode));
            __w.Write("!\');\r\n                $(\'#kbsearcherr\').css(\'visibility\', \'\');\r\n                $(\'#kbsearcherr\').fadeOut(5000, function () {$(\'#kbsearcherr\').css(\'display\', \'\'); $(\'#kbsearcherr\').css(\'visibility\', \'hidden\');});\r\n            }\r\n            else {\r\n                $.post(\'");
            __w.Write(global::LS.General.PathPrefix());
            __w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=setkbsearch\', \r\n                {\r\n                    search: encodeURIComponent($(\'<div/>\').text($(\'#kbsearchleft\').val()).html())\r\n                }).done( function(msg) { \r\n                    window.location = \'");
            __w.Write(global::LS.General.PathPrefix());
            // Adding an article needs at least two rows in the left category table, the same check
            // as the ticket flow. The hash is set to "added" before the dialog opens, which is
            // what the new=1 check above relies on.
            __w.Write("Knowledgebase/Default.aspx?srch=1\';\r\n                }).fail( function(xhr, textStatus, errorThrown) {\r\n                    CustomAlert(xhr.responseText, \'Error\', \'error\');\r\n                });\r\n            }\r\n        }\r\n\r\n        $(document).on(\'click\', \'#addknowledge\', function(e) {\r\n            e.preventDefault();\r\n            if($(\'#kbcategoriesleft tr\').length < 2) CustomAlert(\'");
            __w.Write(global::LS.Tr.Do("There are no categories yet", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode));
            __w.Write("!\', \'Error\', \'error\');\r\n            else {\r\n                $.ui.dialog.prototype._focusTabbable = function () { };\r\n                window.location.hash = \"added\";\r\n                StandardDialog(\'");
            __w.Write(global::LS.General.PathPrefix());
            __w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=addknowledge&catid=");
            // The category handed to the add dialog is catid when present, else the category of
            // the first article when kbid is present, else empty. On kbid=12 whose article belongs
            // to category 4, the dialog opens with catid=4.
            __w.Write(global::System.Web.HttpUtility.JavaScriptStringEncode(((this.Request["catid"] != null) ? this.Request["catid"] : ((this.Request["kbid"] != null) ? global::System.Linq.Enumerable.First(this.kbData.Values).Category.KBCatergoryID.ToString() : ""))));
            __w.Write("\', \'");
            __w.Write(global::LS.Tr.Do("Add article", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode));
            __w.Write("\', function (data) {\r\n                    var dat = JSON.parse(data);\r\n                    if (dat.Error == false) {\r\n                        refreshKBAmounts();\r\n                        window.location = \'");
            __w.Write(global::LS.General.PathPrefix());
            // Each delegated handler for the edit, language and delete buttons is removed with off
            // before being bound with on. Only one handler stays bound even if this script runs
            // more than once. A language edit reloads the page on success.
            __w.Write("Knowledgebase/Default.aspx?kbid=\' + dat.AddedRows[0][1];\r\n                    }\r\n                    else {\r\n                        CustomAlert(dat.Emsg, \"Error\", \"error\");\r\n                        return false;\r\n                    }\r\n                });\r\n            }\r\n        });\r\n\r\n        $(document).off(\'click\', \'#editkblang\');\r\n        $(document).on(\'click\', \'#editkblang\', function(e) {\r\n            e.preventDefault();\r\n            StandardDialog(\'");
            __w.Write(global::LS.General.PathPrefix());
            __w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=editkblang&id=\' + $(this).attr(\'data-id\'), \'");
            __w.Write(global::LS.Tr.Do("Alter language data", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode));
            // refreshKBAmounts asks getkbcatamounts for rows of cells. In each left-list row whose
            // data-catid equals a row's first cell, it writes the second cell, a space and the
            // third cell in brackets into the row's second span.
            __w.Write("\', function (data) {\r\n                var dat = JSON.parse(data);\r\n                if (dat.Error == false) {\r\n                    location.reload();\r\n                }\r\n                else {\r\n                    CustomAlert(dat.Emsg, \"Error\", \"error\");\r\n                    return false;\r\n                }\r\n            });\r\n        });\r\n        \r\n        function refreshKBAmounts() {\r\n            $.get(\'");
            __w.Write(global::LS.General.PathPrefix());
            // Deleting asks for confirmation first. It then posts delkbarticle with the button's
            // data-id and goes back to the knowledgebase root on success, since the article no
            // longer exists.
            __w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=getkbcatamounts\', function(data) {\r\n                data = JSON.parse(data);\r\n                if(!data.Error) {\r\n                    data = data.AddedRows;\r\n                    $(\'#kbcategoriesleft tr\').each(function() {\r\n                        for (var i = 0; i < data.length; i++) {\r\n                            if ($(this).attr(\'data-catid\') == data[i][0]) $(this).find(\'div span:nth-child(2)\').html(data[i][1] + \' &nbsp;(\' + data[i][2] + \')\');\r\n                        }\r\n                    });\r\n                }\r\n            });\r\n        }\r\n        \r\n        $(document).off(\'click\', \'#delkbarticle\');\r\n        $(document).on(\'click\', \'#delkbarticle\', function(e) {\r\n            e.preventDefault();\r\n            var element = $(this);\r\n            CustomConfirmdialog(htmlEncode(\'");
            __w.Write(global::LS.Tr.Do("Are you sure you want to delete this article", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode));
            __w.Write("?\'), function (data) {\r\n                if (data) {\r\n                    $.post(\'");
            __w.Write(global::LS.General.PathPrefix());
            __w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=delkbarticle&kbid=\' + element.attr(\'data-id\'), function (dat) {\r\n                        dat = JSON.parse(dat);\r\n                        if (dat.Error == false) {\r\n                            window.location = \'");
            __w.Write(global::LS.General.PathPrefix());
            // An edit that succeeds refreshes the category counts and reloads. An Error reply
            // shows Emsg and returns false from the dialog callback.
            __w.Write("Knowledgebase/\';\r\n                        }\r\n                        else CustomAlert(dat.Emsg, \'Error\', \'error\');\r\n                    });\r\n                }\r\n                else return false;\r\n            });\r\n        });\r\n        \r\n        $(document).off(\'click\', \'#editkbarticle\');\r\n        $(document).on(\'click\', \'#editkbarticle\', function(e) {\r\n            e.preventDefault();\r\n            var element = $(this);\r\n            $.ui.dialog.prototype._focusTabbable = function(){};\r\n            StandardDialog(\'");
            __w.Write(global::LS.General.PathPrefix());
            __w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=editkbarticle&kbid=\' + element.attr(\'data-id\'), \'");
            __w.Write(global::LS.Tr.Do("Edit knowledgebase article", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode));
            // Clicking anywhere on an article box follows the box's first link. Hovering an
            // attachment link checks the last three characters of the link text without its icon,
            // so "photo.JPG" gives "jpg". The preview goes 100px left of the link when 110px to
            // its right would pass the window edge, and otherwise 5px right of the link.
            __w.Write("\', function (data) {\r\n                var dat = JSON.parse(data);\r\n                if (dat.Error == false) {\r\n                    refreshKBAmounts();\r\n                    location.reload();\r\n                }\r\n                else {\r\n                    CustomAlert(dat.Emsg, \"Error\", \"error\");\r\n                    return false;\r\n                }\r\n            });\r\n        });\r\n\r\n        $(document).on(\'click\', \'.kbPostB, .kbPost\', function() {\r\n            var href = $(this).find(\'a\').attr(\'href\');\r\n            window.location = href;\r\n        });\r\n        \r\n        function ShowLoading() {\r\n            $(\"#loadingDialog\").show();\r\n            $(\"#loadingDialog2\").show();\r\n        }\r\n        function HideLoading() {\r\n            $(\"#loadingDialog\").hide();\r\n            $(\"#loadingDialog2\").hide();\r\n        }\r\n    \r\n        $(document).on(\'mouseover\', \'#ticketfiles a\', function() {\r\n            var imgtxt = $(this).clone();\r\n            imgtxt.find(\'img\').remove();\r\n            imgtxt = imgtxt.html().substring(imgtxt.html().length - 3).toLowerCase();\r\n            if(imgtxt == \'jpg\' || imgtxt == \'png\' || imgtxt == \'gif\' || imgtxt == \'bmp\') {\r\n                var left = ($(this).position().left + 110 - $(window).scrollLeft()) > $(window).width() ? ($(this).position().left - 100) : ($(this).position().left + $(this).width() - $(window).scrollLeft() + 5);\r\n                ");
            // The kbattachmentstop flag in row 0 of Application["hdsetup"] also decides where the
            // body puts the attachment list. When attachments sit above the message, the preview
            // hangs 20px below the link. When they sit below, the preview is anchored by its
            // bottom edge so it grows upward from the link.
            if ((bool)((global::System.Data.DataTable)this.Application["hdsetup"]).Rows[0]["kbattachmentstop"]) {
                __w.Write("\r\n                    $(\'#attachmentdisplay\').css({ \'top\': $(this).position().top - $(window).scrollTop() + 20 + \'px\', \'left\': left + \'px\' });\r\n                ");
            }
            else {
                __w.Write("\r\n                    $(\'#attachmentdisplay\').css({ \'bottom\': $(window).height() - $(this).position().top + $(window).scrollTop()  + \'px\', \'left\': left + \'px\' });\r\n                ");
            }
            // The preview is placed before its image loads. Once the image has loaded, the box is
            // shifted left if it passes the window's right edge and up if it passes the bottom. A
            // failed load replaces the image with the Tr.Do message.
            __w.Write("\r\n                \r\n                $(\'#attachmentdisplay\').show();\r\n                var attachimg = $(\'<img style=\"max-width: 100px; max-height: 100px; *width: 100px;\" alt=\"\" src=\"\' + $(this).attr(\'href\') + \'\"/>\');\r\n            \n                attachimg.on(\'load\', function () {\r\n                    $(\'#attachmentdisplay\').html(attachimg);\r\n                    if ((parseInt($(\'#attachmentdisplay\').css(\'left\')) + $(\'#attachmentdisplay\').width()) > $(window).width()) $(\'#attachmentdisplay\').css(\'left\', parseInt($(\'#attachmentdisplay\').css(\'left\')) - $(\'#attachmentdisplay\').width() - 5 - element.width() + \'px\');\r\n                    if ((parseInt($(\'#attachmentdisplay\').css(\'top\')) + $(\'#attachmentdisplay\').height()) > $(window).height()) $(\'#attachmentdisplay\').css(\'top\', parseInt($(\'#attachmentdisplay\').css(\'top\')) - $(\'#attachmentdisplay\').height() - 20 + \'px\');\r\n                })\r\n                    .on(\'error\', function () {\r\n                        $(\'#attachmentdisplay\').html(\'<span style=\"color: red;\">\' + htmlEncode(\'");
            __w.Write(global::LS.Tr.Do("Image cannot be displayed", global::LS.Tr.TranslationEncoding.JavaScriptStringEncode));
            // Leaving the link hides the preview and puts the spinner back, so the next hover
            // starts from the loading state.
            __w.Write("\') + \'.</span>\');\r\n                });\r\n            }\r\n        });\r\n\r\n        $(document).on(\'mouseout\', \'#ticketfiles a\', function() {\r\n            $(\'#attachmentdisplay\').hide();\r\n            $(\'#attachmentdisplay\').html(\'<img alt=\"\" src=\"");
            __w.Write(global::LS.General.PathPrefix());
            // Clicking an attachment takes the extension after the last dot and fetches the file
            // with GET. For txt, csv, config and sql the text is shown in PreviewAlert, escaped
            // and with newlines turned into br tags. Any other type navigates to the same URL.
            // Typing more than two characters in the search box waits 700ms after the last key
            // before calling KBSearchPreview.
            __w.Write("img/spinner.gif\" width=\"32\" height=\"32\"/>\');\r\n        });\r\n    \r\n        $(document).on(\'click\', \'#ticketfiles a, .attach a\', function(e) {\r\n            e.preventDefault();\r\n            var element = $(this);\r\n            var imgtxt = element.clone();\r\n            imgtxt.find(\'img\').remove();\r\n            imgtxt = imgtxt.html().substring(imgtxt.html().lastIndexOf(\'.\') + 1).toLowerCase();\r\n            ShowLoading();\r\n            $.get(element.attr(\'href\'), function(data)\r\n            {\r\n                if(imgtxt == \'txt\' || imgtxt == \'csv\' || imgtxt == \"config\"  || imgtxt == \"sql\") {\r\n                    PreviewAlert($(\'<div/>\').text(data).html().replace(/\\n/g,\'<br />\'));\r\n                }\r\n                else window.location = element.attr(\'href\');\r\n                HideLoading();\r\n            }).fail(function() { CustomAlert(\'File not found.\', \'Error\', \'error\'); HideLoading();});\r\n        });\r\n        \r\n        $(document).on(\'click\', \'#kbcontent a\', function (e) {\r\n            e.stopPropagation(); \r\n        });\r\n\r\n        $(document).on(\'keyup\', \'#kbsearchleft\', function() {\r\n            clearTimeout(kbsearchpr);\r\n            clearTimeout(kbsearchclose);\r\n            if($(\'#kbsearchleft\').val().length > 2) kbsearchpr = setTimeout(KBSearchPreview, 700);\r\n            else $(\'#kbsearchpreviewleft\').hide();\r\n        });\r\n\r\n        $(document).on(\'click\', \'#kbsearchleft\', function() {\r\n            clearTimeout(kbsearchclose);\r\n            if($(\'#kbsearchpreviewleft table\').attr(\'data-amount\') > 0) {\r\n                $(\'#kbsearchpreviewleft\').show();\r\n                kbsearchclose = setTimeout(KBSearchClose, 5000);\r\n            }\r\n        });\r\n\r\n        function KBSearchPreview() {\r\n            if(false && !kbsearchbusy) {\r\n                kbsearchbusy = true;\r\n                $.post(\'");
            __w.Write(global::LS.General.PathPrefix());
            __w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=kbsearchpreview\', {search: $(\'#kbsearchleft\').val()}, function(data) {\r\n                    data = JSON.parse(data);\r\n                    if(false, !data.Error) {\r\n                        var slist = \'<table cellpadding=\"3\" cellspacing=\"1\" data-amount=\"\' + data.AddedRows.length + \'\"><tbody>\';\r\n                        for(var i = 0; i < data.AddedRows.length; i++) {\r\n                            slist += \'<tr data-kbid=\"\' + data.AddedRows[i][0] + \'\"><td><a href=\"");
            __w.Write(global::LS.General.PathPrefix());
            // KBSearchClose hides the preview unless its z-index is '5', and in that case checks
            // again every 5 seconds. Any document click outside the search box hides the preview
            // at once.
            __w.Write("Knowledgebase/Default.aspx?kbid=\' + data.AddedRows[i][0] + \'\" title=\"\' + $(\'<div/>\').html(data.AddedRows[i][1]).text() + \'\">\' + data.AddedRows[i][1] + \'</a></td></tr>\';\r\n                        }\r\n                        $(\'#kbsearchpreviewleft\').html(slist + \'</tbody></table>\').show().find(\'span\').css({\'background\':\'none\', \'font-weight\':\'bold\'});\r\n                        kbsearchclose = setTimeout(KBSearchClose, 5000);\r\n                    }\r\n                    else $(\'#kbsearchpreviewleft\').hide();\r\n\r\n                    kbsearchbusy = false;\r\n                });\r\n            }\r\n        }\r\n\r\n        function KBSearchClose() {\r\n            if($(\'#kbsearchpreviewleft\').css(\'z-index\') != \'5\') $(\'#kbsearchpreviewleft\').hide();\r\n            else kbsearchclose = setTimeout(KBSearchClose, 5000);\r\n        }\r\n\r\n        $(document).on(\'click\', function (e) {\r\n            if (e.target.id != \'kbsearchleft\') {\r\n                $(\'#kbsearchpreviewleft\').hide();\r\n            }\r\n        });\r\n    </script>\r\n");
        }
        /// <summary>
        /// Attaches __RenderContent2 as the render delegate for the page body, the second content
        /// template registered in __BuildControlTree.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent2(global::System.Web.UI.Control __ctrl) {
            __ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        /// <summary>
        /// Writes the body. It emits the loading overlay and then exactly one of the four views,
        /// chosen in the same order as the head script: srch, then catid, then kbid, then the
        /// category grid.
        /// </summary>
        private void __RenderContent2(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            // The overlay and the "Processing" box start hidden. ShowLoading and HideLoading
            // toggle them around attachment downloads, and their z-index values of 1001 and 1009
            // put the box above the overlay.
            __w.Write("\r\n<div id=\'loadingDialog\' class=\'ui-widget-overlay\' style=\'position:fixed;text-align: center; width: 100%; height: 100%; z-index: 1001; display: none;\'></div>\r\n<div id=\'loadingDialog2\' style=\'padding: 5px;border: 1px solid black; background-color: white;color: black; font-size: 20px;position:fixed;top:50%;left:40%; z-index: 1009; display: none;\'><img style=\'float:left;margin-right:5px;\' src=\'");
            __w.Write(global::LS.General.PathPrefix());
            __w.Write("images/loading.gif\' width=\"24\" height=\"24\"/><div style=\'float:left;\'>Processing ...</div></div>\r\n\r\n\r\n        <div id=\"kbcontent\" style=\"margin: 25px;\">\r\n            ");
            // Search results come from kbData whenever srch is present, whether or not a search
            // term is in session. An empty result still writes an empty table after the message.
            if ((this.Request["srch"] != null)) {
                if ((global::System.Linq.Enumerable.Count(this.kbData.Values) == 0)) {
                    __w.Write("\r\n                    <p>");
                    __w.Write(global::LS.Tr.Do("No articles matched your search", global::LS.Tr.TranslationEncoding.HtmlEncode));
                    __w.Write(".</p>\r\n                ");
                }
                __w.Write("\r\n                <table style=\"margin-top: 10px;\">\r\n                      ");
                foreach (global::LS.Models.Helpdesk.KBArticle kbArticle in this.kbData.Values) {
                    __w.Write("\r\n                        <tr class=\"kbPost\" style=\"width: 95%;\">\r\n                            <td>\r\n                                <a href=\"");
                    __w.Write(global::LS.General.PathPrefix());
                    __w.Write("Knowledgebase/Default.aspx?kbid=");
                    __w.Write(kbArticle.KBArticleID);
                    __w.Write("\" class=\"kblink\">");
                    // HighlightName is shown unless it is empty or exactly "......", and in those
                    // cases the plain Name is used.
                    __w.Write(((kbArticle.HighlightName == "") 
                                || kbArticle.HighlightName == "......" ?  (kbArticle.Name) : kbArticle.HighlightName));
                    __w.Write("</a>\r\n                                <p>");
                    // The snippet is Highlight unless that is empty or "......". Otherwise the
                    // message is cut to 100 characters plus "...": a 250-character message shows
                    // its first 100 characters and the dots, and a 60-character one shows whole.
                    __w.Write(((kbArticle.Highlight == "") 
                                || kbArticle.Highlight == "......" ? ((kbArticle.Message.Length > 100) ? (kbArticle.Message.Substring(0, 100) + "...") : kbArticle.Message) : kbArticle.Highlight));
                    __w.Write("</p>\r\n                            </td>\r\n                        </tr>\r\n                    ");
                }
                __w.Write("\r\n                </table>\r\n            ");
            }
            else {
                // A category view lists all articles whose category matches catid. The "no
                // articles" text depends on kbData, while the rows come from the cached article
                // collection.
                if ((this.Request["catid"] != null)) {
                    if ((global::System.Linq.Enumerable.Count(this.kbData.Values) == 0)) {
                        __w.Write("\r\n                    <p>No articles for this category yet.</p>\r\n                ");
                    }
                    __w.Write("\r\n                <table style=\"margin-top: 10px;\">\r\n                    ");
                    // The lock object is the cached KBArticles item itself. Monitor.Enter with a
                    // taken flag and the finally block releases the lock even if rendering throws.
                    // It is released only if it was actually acquired.
                    object CacheLock = global::LS.Controllers.CacheController.GetFromCache(global::LS.Enums.CacheItem.KBArticles);
                    bool CacheLockTaken = false;
                    try {
                        global::System.Threading.Monitor.Enter(CacheLock, ref CacheLockTaken);
                        var tempresult = global::System.Linq.Enumerable.AsEnumerable(((global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<int, global::LS.Models.Helpdesk.KBArticle>>)(global::LS.Controllers.Helpdesk.KBArticleController.GetClonedCachedArticles())));
                        // The catid is parsed inside the lambda, so it is parsed again for every
                        // cached article compared.
                        var temp = global::System.Linq.Enumerable.Where(tempresult, row => (row.Value.Category.KBCatergoryID == int.Parse(this.Request["catid"])));
                        var tempresult2 = global::System.Linq.Enumerable.ToDictionary(temp, row => row.Key, row => row.Value);
                        // kben["kbsort"] must hold a boxed int for the cast to succeed. 1 sorts by
                        // name ascending, 2 by Added newest first, 3 by Altered newest first with
                        // ties broken by Added. Any other value keeps the dictionary's enumeration
                        // order.
                        var temp2 = global::System.Linq.Enumerable.Select(tempresult2, kba => kba);
                        int kbsort = (int)this.kben["kbsort"];
                        if ((kbsort == 1)) {
                            temp2 = global::System.Linq.Enumerable.OrderBy(tempresult2, kba => kba.Value.GetNameTranslation(null));
                        }
                        else {
                            if ((kbsort == 2)) {
                                temp2 = global::System.Linq.Enumerable.OrderByDescending(tempresult2, kba => kba.Value.Added);
                            }
                            else {
                                if ((kbsort == 3)) {
                                    temp2 = global::System.Linq.Enumerable.ThenByDescending(global::System.Linq.Enumerable.OrderByDescending(tempresult2, kba => kba.Value.Altered), kba => kba.Value.Added);
                                }
                            }
                        }
                        // Each row shows the article name, passed through SanitizeHtml for both
                        // the title attribute and the text, and the Added date formatted with the
                        // current user's DateFormat.
                        foreach (var kba in temp2) {
                            __w.Write("\r\n                            <tr class=\"kbPostB\">\r\n                                <td style=\"width: 310px;\">\r\n                                    <a href=\"");
                            __w.Write(global::LS.General.PathPrefix());
                            __w.Write("Knowledgebase/Default.aspx?kbid=");
                            __w.Write(global::System.Web.HttpUtility.HtmlEncode(kba.Value.KBArticleID));
                            __w.Write("\" style=\"float: left; width: 310px; margin-top: -2px; overflow: hidden; text-overflow: ellipsis; word-wrap: normal;\" class=\"kblink\" title=\"");
                            __w.Write(global::LS.Extensions.HtmlSanitizer.HtmlSanitizer.SanitizeHtml(kba.Value.GetNameTranslation(null)));
                            __w.Write("\"><strong style=\"white-space: nowrap;\">");
                            __w.Write(global::LS.Extensions.HtmlSanitizer.HtmlSanitizer.SanitizeHtml(kba.Value.GetNameTranslation(null)));
                            __w.Write("</strong></a>\r\n                                    <p>");
                            __w.Write(kba.Value.Added.ToString(global::LS.User.Current().DateFormat));
                            __w.Write("</p>\r\n                                </td>\r\n                            </tr>\r\n                        ");
                        }
                    }
                    finally {
                        if (CacheLockTaken) {
                            global::System.Threading.Monitor.Exit(CacheLock);
                        }
                    }
                    __w.Write("\r\n                </table>\r\n            ");
                }
                else {
                    // The article view takes its header and message from the first entry in
                    // kbData, passed through SanitizeHtml.
                    if ((this.Request["kbid"] != null)) {
                        __w.Write("\r\n                <div id=\"kbcontainer\">\r\n                    <h1 style=\"font-weight: bold; font-size: 20px; margin-top: 0px;\" id=\"kbheader\" data-testid=\"text-kbheader\">");
                        __w.Write(global::LS.Extensions.HtmlSanitizer.HtmlSanitizer.SanitizeHtml(global::System.Linq.Enumerable.First(this.kbData.Values).GetNameTranslation(null)));
                        __w.Write("</h1>\r\n                    ");
                        // With kbattachmentstop true, the attachment list is drawn above the
                        // message. Only rows whose dontshow value is not "1" count, and the block
                        // is omitted when none remain.
                        if ((bool)((global::System.Data.DataTable)this.Application["hdsetup"]).Rows[0]["kbattachmentstop"]) {
                            if ((global::System.Linq.Enumerable.ToList(global::System.Data.EnumerableRowCollectionExtensions.Where(global::System.Data.DataTableExtensions.AsEnumerable(this.files), x => (x["dontshow"].ToString() != "1"))).Count > 0)) {
                                __w.Write("\r\n                        <br class=\"clear\"/>\r\n                        <div style=\"width: 100%; max-width: 950px;\">\r\n                            <div id=\"contfiles\" style=\"padding-right: 2%; width: 850px; padding-bottom: 10px; margin-left: 10px;\">\r\n                                <div id=\"ticketfiles\" style=\"width: 90%; margin-top: 5px;\">\r\n                                    ");
                                foreach (System.Data.DataRow fila in this.files.Rows) {
                                    if ((fila["dontshow"].ToString() != "1")) {
                                        __w.Write("\r\n                                        <div style=\"height: 20px; margin-right: 20px;\">\r\n                                                <a href=\"");
                                        __w.Write(global::LS.General.PathPrefix());
                                        __w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=getattachment&amp;fileuid=");
                                        // The file uid is URL-encoded for the query string. The
                                        // request's kbid is URL-encoded and then attribute-encoded
                                        // because it sits inside the href attribute.
                                        __w.Write(global::System.Web.HttpUtility.UrlEncode(fila["uid"].ToString()));
                                        __w.Write("&kbid=");
                                        __w.Write(global::System.Web.HttpUtility.HtmlAttributeEncode(global::System.Web.HttpUtility.UrlEncode(this.Request["kbid"])));
                                        __w.Write("\" ");
                                        // Files whose icon from GetIcon is picture.png get
                                        // rel="lightbox", which hands them to lightbox.js loaded
                                        // in the head. The same icon name selects the 16px image
                                        // shown before the file name.
                                        if ((global::LS.General.GetIcon(fila["filename"].ToString()) == "picture.png")) {
                                            __w.Write("rel=\"lightbox\"");
                                        }
                                        __w.Write(">\r\n                                            <img align=\"absbottom\" src=\"");
                                        __w.Write(global::LS.General.PathPrefix());
                                        __w.Write("images/");
                                        __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::LS.General.GetIcon(fila["filename"].ToString())));
                                        __w.Write("\" alt=\"\" width=\"16\" height=\"16\" />\r\n                                            ");
                                        __w.Write(global::System.Web.HttpUtility.HtmlEncode(fila["filename"].ToString()));
                                        __w.Write("</a>\r\n                                        </div>\r\n                                    ");
                                    }
                                }
                                __w.Write("\r\n                                </div> \r\n                                <hr class=\"datasplitter\"/>\r\n                            </div>\r\n                        </div>\r\n                    ");
                            }
                        }
                        __w.Write("\r\n                    <div id=\"kbmessage\" data-testid=\"text-kbmessage\" style=\"padding: 15px 15px 0px 15px;\">\r\n                        <div id=\"kbmess\" data-testid=\"text-kbmess\">\r\n                            ");
                        __w.Write(global::LS.Extensions.HtmlSanitizer.HtmlSanitizer.SanitizeHtml(global::System.Linq.Enumerable.First(this.kbData.Values).GetMessageTranslation(null)));
                        __w.Write("\r\n                        </div>\r\n                    </div>\r\n                    ");
                        // With kbattachmentstop false, the same filtered list is drawn below the
                        // message. Here the splitter line comes before the list rather than after
                        // it.
                        if ((bool)((global::System.Data.DataTable)this.Application["hdsetup"]).Rows[0]["kbattachmentstop"] == false) {
                            if ((global::System.Linq.Enumerable.ToList(global::System.Data.EnumerableRowCollectionExtensions.Where(global::System.Data.DataTableExtensions.AsEnumerable(this.files), x => (x["dontshow"].ToString() != "1"))).Count > 0)) {
                                __w.Write("\r\n                        <br class=\"clear\"/>\r\n                        <div style=\"width: 100%; max-width: 950px;\">\r\n                            <div id=\"contfiles\" style=\"padding-right: 2%; width: 850px; padding-bottom: 10px; margin-left: 10px;\">\r\n                                <hr class=\"datasplitter\"/>\r\n                                <div id=\"ticketfiles\" style=\"width: 90%; margin-top: 5px;\">\r\n                                    ");
                                foreach (System.Data.DataRow fila in this.files.Rows) {
                                    if ((fila["dontshow"].ToString() != "1")) {
                                        __w.Write("\r\n                                        <div style=\"height: 20px; margin-right: 20px;\">\r\n                                                <a href=\"");
                                        __w.Write(global::LS.General.PathPrefix());
                                        __w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=getattachment&amp;fileuid=");
                                        __w.Write(global::System.Web.HttpUtility.UrlEncode(fila["uid"].ToString()));
                                        __w.Write("&kbid=");
                                        __w.Write(global::System.Web.HttpUtility.HtmlAttributeEncode(global::System.Web.HttpUtility.UrlEncode(this.Request["kbid"])));
                                        __w.Write("\" ");
                                        if ((global::LS.General.GetIcon(fila["filename"].ToString()) == "picture.png")) {
                                            __w.Write("rel=\"lightbox\"");
                                        }
                                        __w.Write(">\r\n                                            <img align=\"absbottom\" src=\"");
                                        __w.Write(global::LS.General.PathPrefix());
                                        __w.Write("images/");
                                        __w.Write(global::System.Web.HttpUtility.HtmlEncode(global::LS.General.GetIcon(fila["filename"].ToString())));
                                        __w.Write("\" alt=\"\" width=\"16\" height=\"16\" />\r\n                                            ");
                                        __w.Write(global::System.Web.HttpUtility.HtmlEncode(fila["filename"].ToString()));
                                        __w.Write("</a>\r\n                                        </div>\r\n                                    ");
                                    }
                                }
                                __w.Write("\r\n                                </div> \r\n                            </div>\r\n                        </div>\r\n                    ");
                            }
                        }
                        // Hidden, fixed-position container for the hover preview. It starts with
                        // the spinner that the mouseout handler restores after every hover.
                        __w.Write("\r\n                    <div id=\"attachmentdisplay\" style=\"position: fixed; display: none; border: solid 1px grey; padding: 1px; background-color: white; box-shadow: 3px 3px 6px #BBBBBB;\">\r\n                        <img alt=\"\" src=\"");
                        __w.Write(global::LS.General.PathPrefix());
                        __w.Write("img/spinner.gif\" width=\"32\" height=\"32\"/>\r\n                    </div>\r\n                </div>\r\n            ");
                    }
                    else {
                        // The default view is a grid of every category in kbcategories, each with
                        // its first articles.
                        __w.Write("\r\n                <table id=\"kbDefaultTable\" width=\"100%\">\r\n                    <tr><td>\r\n                        <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n                          <tr>\r\n                            <td align=\"left\" valign=\"top\">\r\n                                <div id=\"kbCategoriesWrapper\">\r\n                                    \r\n                                    ");
                        // The notice appears when kbcategories is empty. The loop below then runs
                        // zero times, so only the notice is written.
                        if ((global::System.Linq.Enumerable.Count(this.kbcategories) == 0)) {
                            __w.Write("\r\n                                        <div>\r\n                                            <b>There are currently no knowledgebase articles available.</b>\r\n                                        </div>\r\n                                    ");
                        }
                        // The categories cache item is locked for the whole grid, and the articles
                        // cache item is locked inside it for each category. Keeping this order
                        // wherever both are taken together avoids two threads waiting on each
                        // other.
                        object CacheLock = global::LS.Controllers.CacheController.GetFromCache(global::LS.Enums.CacheItem.KBCategories);
                        bool CacheLockTaken = false;
                        try {
                            global::System.Threading.Monitor.Enter(CacheLock, ref CacheLockTaken);
                            foreach (global::LS.Models.Helpdesk.KBCategory category in this.kbcategories.Values) {
                                __w.Write("\r\n                                        <div class=\"kbCategoriesItem\" style=\"border: solid 1px ");
                                __w.Write(category.Color);
                                __w.Write(";\">\r\n                                            ");
                                // The category Color is parsed with ColorTranslator.FromHtml. Each
                                // channel is moved toward 255 by a fraction: 20% for red and green
                                // and 30% for blue in slots 0 to 2 for the gradient start, and 30%
                                // for all channels in slots 6 to 8 for the shadows. For #3366CC,
                                // red becomes 51 + 204 × 0.2 = 91.8.
                                System.Drawing.Color textColor = System.Drawing.ColorTranslator.FromHtml(category.Color);
                                float[] gradientColor = new float[9];
                                gradientColor[0] = (((255 - textColor.R) 
                                            * 0.2F) + textColor.R);
                                gradientColor[1] = (((255 - textColor.G) 
                                            * 0.2F) + textColor.G);
                                gradientColor[2] = (((255 - textColor.B) 
                                            * 0.3F) + textColor.B);
                                gradientColor[3] = (((255 - textColor.R) 
                                            * -0.1F) + textColor.R);
                                gradientColor[4] = (((255 - textColor.G) 
                                            * -0.1F) + textColor.G);
                                gradientColor[5] = (((255 - textColor.B) 
                                            * -0.1F) + textColor.B);
                                gradientColor[6] = (((255 - textColor.R) 
                                            * 0.3F) + textColor.R);
                                gradientColor[7] = (((255 - textColor.G) 
                                            * 0.3F) + textColor.G);
                                gradientColor[8] = (((255 - textColor.B) 
                                            * 0.3F) + textColor.B);
                                __w.Write("\r\n                                            <h3 class=\"kbCategoriesTitle\" style=\"background-color: ");
                                __w.Write(global::System.Web.HttpUtility.HtmlEncode(category.Color));
                                __w.Write("; background:linear-gradient(to bottom, ");
                                // Each float is truncated by the int cast and written as two hex
                                // digits. For #3366CC the gradient start is #5B84DB (91, 132,
                                // 219), and slots 6 to 8 give #7093DB for the inset and text
                                // shadows.
                                __w.Write(string.Format("#{0:X2}{1:X2}{2:X2}", ((int)(gradientColor[0])), ((int)(gradientColor[1])), ((int)(gradientColor[2]))));
                                __w.Write(" 5%, ");
                                __w.Write(global::System.Web.HttpUtility.HtmlEncode(category.Color));
                                __w.Write(" 100%); box-shadow: 1px 1px 5px #ddd, inset 0px 1px 0px 0px ");
                                __w.Write(string.Format("#{0:X2}{1:X2}{2:X2}", ((int)(gradientColor[6])), ((int)(gradientColor[7])), ((int)(gradientColor[8]))));
                                __w.Write("; text-shadow:0px 1px 0px ");
                                __w.Write(string.Format("#{0:X2}{1:X2}{2:X2}", ((int)(gradientColor[6])), ((int)(gradientColor[7])), ((int)(gradientColor[8]))));
                                __w.Write("; padding: 5px;\">\r\n                                                <a href=\"");
                                __w.Write(global::LS.General.PathPrefix());
                                __w.Write("Knowledgebase/Default.aspx?catid=");
                                __w.Write(global::System.Web.HttpUtility.HtmlEncode(category.KBCatergoryID));
                                __w.Write("\" class=\"catlink\">\r\n                                                    <span>");
                                __w.Write(global::System.Web.HttpUtility.HtmlEncode(category.GetNameTranslation(null)));
                                __w.Write("</span>\r\n                                                    <span class=\"kbCategoryAmount\">(");
                                __w.Write(global::System.Web.HttpUtility.HtmlEncode(category.ArticleCount));
                                __w.Write(")</span>\r\n                                                    <span>&#187;</span>\r\n                                                </a>\r\n                                            </h3>\r\n                                            ");
                                // Locks the articles cache item for each category while its
                                // articles are filtered and sorted. The same sort rules as the
                                // category view apply.
                                object CacheLock2 = global::LS.Controllers.CacheController.GetFromCache(global::LS.Enums.CacheItem.KBArticles);
                                bool CacheLockTaken2 = false;
                                try {
                                    global::System.Threading.Monitor.Enter(CacheLock2, ref CacheLockTaken2);
                                    var tempresult = global::System.Linq.Enumerable.AsEnumerable(((global::System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<int, global::LS.Models.Helpdesk.KBArticle>>)(global::LS.Controllers.Helpdesk.KBArticleController.GetClonedCachedArticles())));
                                    var temp = global::System.Linq.Enumerable.Where(tempresult, row => (row.Value.Category.KBCatergoryID == category.KBCatergoryID));
                                    var tempresult2 = global::System.Linq.Enumerable.ToDictionary(temp, row => row.Key, row => row.Value);
                                    var temp2 = global::System.Linq.Enumerable.Select(tempresult2, kba => kba);
                                    int kbsort = (int)this.kben["kbsort"];
                                    if ((kbsort == 1)) {
                                        temp2 = global::System.Linq.Enumerable.OrderBy(tempresult2, kba => kba.Value.GetNameTranslation(null));
                                    }
                                    else {
                                        if ((kbsort == 2)) {
                                            temp2 = global::System.Linq.Enumerable.OrderByDescending(tempresult2, kba => kba.Value.Added);
                                        }
                                        else {
                                            if ((kbsort == 3)) {
                                                temp2 = global::System.Linq.Enumerable.ThenByDescending(global::System.Linq.Enumerable.OrderByDescending(tempresult2, kba => kba.Value.Altered), kba => kba.Value.Added);
                                            }
                                        }
                                    }
                                    __w.Write("\r\n                                                <table>\r\n                                                   ");
                                    // Only the first maxkbarticles articles in the chosen order
                                    // are listed for each category.
                                    foreach (var kba in global::System.Linq.Enumerable.Take(temp2, this.maxkbarticles)) {
                                        __w.Write("\r\n                                                        <tr class=\"kbPost\">\r\n                                                            <td><a href=\"");
                                        __w.Write(global::LS.General.PathPrefix());
                                        __w.Write("Knowledgebase/Default.aspx?kbid=");
                                        __w.Write(kba.Value.KBArticleID);
                                        __w.Write("\" class=\"kblink\">");
                                        __w.Write(global::System.Web.HttpUtility.HtmlEncode(kba.Value.GetNameTranslation(null)));
                                        __w.Write("</a></td>\r\n                                                        </tr>\r\n                                                   ");
                                    }
                                    __w.Write("\r\n                                              \r\n                                                </table>\r\n                                                ");
                                    // The "More" link appears only when the category holds more
                                    // articles than were listed. With maxkbarticles 5 and 8
                                    // matching articles, five are shown, followed by a link to
                                    // that category's full view.
                                    if ((global::System.Linq.Enumerable.Count(tempresult2.Values) > this.maxkbarticles)) {
                                        __w.Write("\r\n                                                    <a style=\"font-size: 11px; float: right; margin-bottom: -4px; margin-right: 5px;\" href=\"");
                                        __w.Write(global::LS.General.PathPrefix());
                                        __w.Write("Knowledgebase/Default.aspx?catid=");
                                        __w.Write(category.KBCatergoryID);
                                        __w.Write("\">");
                                        __w.Write(global::LS.Tr.Do("More", global::LS.Tr.TranslationEncoding.HtmlEncode));
                                        __w.Write("...</a>\r\n                                                ");
                                    }
                                }
                                finally {
                                    if (CacheLockTaken2) {
                                        global::System.Threading.Monitor.Exit(CacheLock2);
                                    }
                                }
                                __w.Write("\r\n                                        </div>\r\n                                    ");
                            }
                        }
                        finally {
                            if (CacheLockTaken) {
                                global::System.Threading.Monitor.Exit(CacheLock);
                            }
                        }
                        __w.Write("\r\n                                </div>\r\n                            </td>\r\n                          </tr>\r\n                        </table>\r\n                    </td></tr>\r\n                </table>\r\n            ");
                    }
                }
            }
            __w.Write("\r\n        </div>\r\n");
        }
        /// <summary>
        /// Sets the master page, UTF-8 response encoding and culture, and turns off view state and
        /// event validation. It registers the two content templates under the placeholder ids
        /// helpdeskhead and helpdeskcontent, which the master page fills when it renders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.knowledgebase_default_aspx __ctrl) {
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __ctrl.Title = "";
            __ctrl.MasterPageFile = "~/helpdesk/helpdesk.master";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            this.AddContentTemplate("helpdeskhead", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            this.AddContentTemplate("helpdeskcontent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.knowledgebase_default_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 713759221;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
