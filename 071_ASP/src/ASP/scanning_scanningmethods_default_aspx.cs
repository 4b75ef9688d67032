/*
 * Renders the scanning-targets configuration page for one scan server as an ASP.NET page class.
 * The constructor records the page's file dependencies once per type. FrameworkInitialize builds
 * the control tree, and two content templates fill the master page's HeadContent and MainContent
 * placeholders through render delegates. HeadContent emits a title and, on a first (non-postback)
 * request, a large jQuery script and stylesheet with server values written in at render time: the
 * server name, the path prefix, license flags and integer literals. MainContent writes the server
 * tabs and the scanning-target, exclusion, LDAP, domain-controller and batch-scanning blocks,
 * pulling several tables in with Server.Execute; the script then keeps these blocks current by
 * posting to and reloading from the neighbouring action pages.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// Members used below but not declared here, such as Scanserver, license, licensedAssets,
    /// Servers and DomainControllers, come from the base class Scanning_ScanningMethods_ScanServer,
    /// since this class is not partial. Implementing IRequiresSessionState makes ASP.NET load
    /// read/write session state for the request before the page runs. IHttpHandler lets the page
    /// serve the request directly, with ProcessRequest as the entry point.
    /// </summary>
    public class scanning_scanningmethods_default_aspx : global::Scanning_ScanningMethods_ScanServer, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Becomes true once the shared dependency array has been built, so later instances skip
        /// rebuilding it. Nothing in this class sets it back to false, so it stays true for as long
        /// as the type stays loaded.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped form of the six dependency paths. The constructor fills it through
        /// GetWrappedFileDependencies, and FrameworkInitialize hands it to
        /// AddWrappedFileDependencies. Because it is static, every instance of the page shares the
        /// one value.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Runs for each new page instance, which means once per request, before
        /// FrameworkInitialize. It sets the virtual path every time but builds the dependency list
        /// only while __initialized is false. DebuggerNonUserCode makes debuggers treat the body as
        /// non-user code and step over it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanning_scanningmethods_default_aspx() {
            // Assigned only inside the first-instance branch. Later instances declare it and never
            // use it.
            string[] dependencies;
            // Set on every instance, because the path is instance state and each request works on
            // a fresh page object.
            this.AppRelativeVirtualPath = "~/Scanning/ScanningMethods/Default.aspx";
            // False only until the first instance finishes this branch; after that the stored
            // array is reused by every later instance.
            if ((global::ASP.scanning_scanningmethods_default_aspx.@__initialized == false)) {
                // Six entries: the page itself, two master pages with their code files, and the
                // page's own code file. Adding or removing a dependency means changing the array
                // size here together with the index writes below.
                dependencies = new string[6];
                dependencies[0] = "~/Scanning/ScanningMethods/Default.aspx";
                dependencies[1] = "~/main.master";
                dependencies[2] = "~/main.master.cs";
                dependencies[3] = "~/Scanning/Scanning.master";
                dependencies[4] = "~/Scanning/Scanning.master.cs";
                dependencies[5] = "~/Scanning/ScanningMethods/Default.aspx.cs";
                // Turns the plain path strings into the wrapped form that FrameworkInitialize
                // later passes to AddWrappedFileDependencies, so that the framework tracks these
                // files for this page type.
                global::ASP.scanning_scanningmethods_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Marks the one-time work as done; from now on the constructor only sets the
                // virtual path.
                global::ASP.scanning_scanningmethods_default_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Called when the HeadContent template is instantiated. Instead of adding child controls,
        /// it installs __RenderContent1 as the render delegate, so this placeholder's output comes
        /// entirely from the direct writes in that method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head content. parameterContainer is not used; all output goes straight to the
        /// writer, with server values spliced in between literal chunks of HTML, JavaScript and
        /// CSS.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Written on every request, including postbacks, so the page title is always present.
            @__w.Write("\r\n     <title>Scanning Methods | Scanning</title>\r\n    ");
            // On a postback only the title is written. The whole script block and stylesheet below
            // are skipped, and so are the server-side values computed inside them, including the
            // license text and the cached license lookup.
            if (!base.IsPostBack) {
                // Starts the inline script. The reload block sets window.name to 'no' before
                // calling location.reload(); without that, the reloaded page would still see
                // 'reloader' and reload again without end. confirmmessage is an object whose
                // confirm member scantimes sets or clears later, and the add-target dialog
                // receives this object.
                @__w.Write("\r\n     <script src=\"../../js/sorttable.js\" type=\"text/javascript\"></script>\r\n    <" +
                        "script type=\"text/javascript\">\r\n        \r\n        var confirmmessage = " +
                        "{confirm: undefined}\r\n        //confirmmessage[0] = undefined;\r\n\r\n    " +
                        "    // reload page if coming from referred\r\n        if (window.name == \"re" +
                        "loader\") {\r\n            window.name = \"no\";\r\n            location.reload" +
                        "();\r\n        }\r\n    \r\n        var server = \"");
                // The selected scan server's name becomes the script variable server, which drives
                // tab highlighting and the enable-scan URL. It is HTML-encoded rather than
                // JavaScript-encoded, so a name such as A&B reaches the script as A&amp;B.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                // Declares the client-side state that the paging, sorting and filter handlers
                // share. The page index starts at 0, the sort column at 1 and the order at 'asc'.
                // scantargetfilter and ldapConfigurationsFilter later hold setTimeout handles used
                // for debouncing and for the periodic reload. The feature-gated list is opened
                // here and filled by the writes that follow.
                @__w.Write("\";\r\n        window.tables = new Array();\r\n\r\n        var scantargetfilt" +
                        "er;\r\n        var targetspage = 0;\r\n        var targetssort = 1;\r\n        " +
                        "var targetsorder = \'asc\';\r\n        var ldapConfigurationsFilter;\r\n        v" +
                        "ar ldapConfigurationsSort = 1;\r\n        var ldapConfigurationsOrder = \'asc" +
                        "\';\r\n        var featureGatedScanningTypes = [\'");
                // HtmlEncode(object) turns the integer into its decimal text, so this writes 12
                // between the quotes and the entry becomes the string '12'. The nine writes that
                // follow build featureGatedScanningTypes the same way.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(12));
                @__w.Write("\', \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(13));
                @__w.Write("\', \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(19));
                @__w.Write("\', \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(14));
                @__w.Write("\',\r\n                                            \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(15));
                @__w.Write("\', \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(20));
                @__w.Write("\', \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(16));
                @__w.Write("\', \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(17));
                // A line break inside the array literal changes nothing; JavaScript ignores the
                // whitespace between entries.
                @__w.Write("\',\r\n                                          \'");
                // Last of the nine entries. doesHrefContainFeatureGatedScanningType compares hrefs
                // with 'type=' followed by each entry, so gating one more value takes one more
                // quoted write here.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(18));
                // The exclusion table state mirrors the target table state: page 0, sort column 1,
                // ascending, and a timer handle in exclusionsfilter.
                @__w.Write("\'];\r\n\r\n        var exclusionsfilter;\r\n        var exclusionspage = 0;\r\n  " +
                        "      var exclusionssort = 1;\r\n        var exclusionsorder = \'asc\';\r\n\r\n  " +
                        "      ");
                // Builds query-string-like text from the order reference, the orderer, the
                // edition, the asset limit and the session's asset count. string.Concat treats a
                // null argument as an empty string, so a null session value yields '&assetcount='
                // with nothing after it. The text is built on every first render, although it
                // appears only in the feature alert's link.
                byte[] data = System.Text.Encoding.UTF8.GetBytes(string.Concat("pid=", license.OrderReference, "&email=", license.Orderedby, "&licensetype=", license.Edition, "&assetlimit=", license.Assets, "&assetcount=", LS.User.Current().SessionObjects["assetcount"]));
                // Base64 of the UTF-8 bytes, used as the data value of the upgrade link. For
                // example, the text 'pid=1' encodes to 'cGlkPTE='.
                string data2 = System.Convert.ToBase64String(data);
                // Everything from here to the END DOC READY marker runs once when the DOM is
                // ready. The enableScan handler keeps the element's scanserverdisabled class at
                // its old state while the post is pending and flips it only in the success
                // callback; there is no failure callback, so a failed post leaves the old look.
                // MakeConfigtablesArray receives the preferred domain controller table and its
                // action URL. The delete-server handler expects JSON with Error and Emsg and, on
                // success, navigates back to the methods page.
                @__w.Write("\r\n\r\n        $(document).ready(function () {\r\n            $(\"#ScanServerBl" +
                        "ock\").css(\"margin-top\", $(\"#selectserverd\").height());\r\n            //set" +
                        " menu act\r\n            $(\"#navigationLeft a#scanningtargets\").addClass(\"acti" +
                        "ve\");\r\n            //Set active server\r\n            $(\".selectedServertab" +
                        "\").removeClass(\"selectedServertab\");\r\n            $(\"#Tab_\" + server).addC" +
                        "lass(\"selectedServertab\");\r\n\r\n\r\n            //check on enabled scan\r\n      " +
                        "      $(\".enableScan:not(:checked)\").parent().addClass(\"scanserverdisabled\"" +
                        ");\r\n\r\n            //Enable/Disable SCAN methods\r\n            $(\".enableSca" +
                        "n\").change(function (event) {\r\n                var checked = $(this).prop(\"" +
                        "checked\");\r\n                var sortscan = this.id;\r\n                var src =" +
                        " \"ScanningServerActions.aspx?servername=\" + server;\r\n                src +=" +
                        " \"&scan=\" + checked.toString();\r\n                src += \"&sortscan=\" + sortscan" +
                        ";\r\n                //src += \"&action=toggleScan\"; obsolete since 6.0\r\n      " +
                        "          var enscan = $(this).parent();\r\n\r\n                //if (sortscan" +
                        " != \"activescanning\") enscan = $(\"#workscanbar\");\r\n                //else" +
                        " enscan = $(\"#actscanbar\");\r\n\r\n                if (checked) enscan.addClass(" +
                        "\"scanserverdisabled\");\r\n                else enscan.removeClass(\"scanserver" +
                        "disabled\");\r\n\r\n\r\n                //Server Action\r\n                $.post(src" +
                        ", function (data) {\r\n                    //UI action\r\n                    if" +
                        " (checked) {\r\n                        enscan.removeClass(\"scanserverdisabled" +
                        "\");\r\n                    } else {\r\n                        enscan.addClass(\"" +
                        "scanserverdisabled\");\r\n                    }\r\n                });\r\n        " +
                        "    });\r\n\r\n            //Make table editable\r\n            window.tables = Mak" +
                        "eConfigtablesArray(\"#preferedDomainControllers\", \"ScanningServerActions.asp" +
                        "x?servername=\" + server, undefined, undefined, function(data, ret, thirdp) {}" +
                        ");\r\n\r\n            //Server options\r\n\r\n            $(document).on(\"click\", \"" +
                        ".delserver\", function (event) {\r\n                event.preventDefault();\r\n    " +
                        "            var element = this;\r\n                CustomConfirmdialog(\'Are yo" +
                        "u sure you want to delete this Scanserver?\', function (data) {\r\n             " +
                        "       if (data) {\r\n                        $.post(element.href, function (d" +
                        "ata) {\r\n                            data = JSON.parse(data);\r\n                 " +
                        "           if(data.Error) CustomAlert(data.Emsg, \"Error\", \"error\");\r\n            " +
                        "                else window.location = \"");
                // Path prefix for the redirect after a server has been deleted; it is HTML-encoded
                // like most server values written into this script.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // Opens the scannow click handler. The C# parts inside it are evaluated once at
                // render time, so the license flags stay fixed in the script until the page is
                // loaded again.
                @__w.Write("Scanning/ScanningMethods/\";\r\n                        });\r\n                 " +
                        "   }\r\n                    else return false;\r\n                });\r\n           " +
                        " });\r\n            /*Set Scan now if it has been enabled */\r\n            $(do" +
                        "cument).on(\"click\", \".scannow\", function (event) {\r\n                ");
                // A second license object, read from the cache. Its flags and asset count feed the
                // scannow handler and the scan-list handler. The cast throws if the cached object
                // is not an LS.License. It is declared at this point so that it stays in scope for
                // the later uses in the same branch.
                LS.License licenseFeatures = ((LS.License)(LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License)));
                // The click acts only when the link lacks disabled='disabled'. The checkenabled
                // handler and checkdisablescanning set or clear that attribute for each row from
                // its enabled checkbox.
                @__w.Write("\r\n                event.preventDefault();\r\n                var href = $(this" +
                        ").attr(\'href\');\r\n                var isFeatureGated = doesHrefContainFeatu" +
                        "reGatedScanningType(href);\r\n                \r\n                if ($(this)" +
                        ".attr(\'disabled\') != \'disabled\') {\r\n                    var assetLimit = ");
                // bool.ToString yields 'True' or 'False', and lowering it gives a valid JavaScript
                // literal. Because of the negation, assetLimit is true exactly when
                // IsAssetScanningAllowed(licensedAssets) returns false.
                @__w.Write(System.Web.HttpUtility.HtmlEncode((!licenseFeatures.IsAssetScanningAllowed(licensedAssets)).ToString().ToLowerInvariant()));
                // The JS comment sits after the literal, so the statement ends cleanly whichever
                // boolean was written.
                @__w.Write("; //avoid mixing languages\r\n                    var accessToFeatures = ");
                // Same lowering step for feature access. Together with a gated href, false here
                // blocks queuing.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(licenseFeatures.HasAccessToFeatures().ToString().ToLowerInvariant()));
                // addToQueue starts true, and each failed check sets it to false. Both the
                // asset-limit alert and the feature alert can therefore appear for one click, and
                // either one alone stops the queuing.
                @__w.Write(";\r\n                    var addToQueue = true;\r\n                    \r\n " +
                        "                   if (assetLimit) {\r\n                        CustomAlert(" +
                        "\"<div style=\'display:block;float:right;\'>This installation\'s licensed as" +
                        "set limit has been reached. Your Ralvorix license is limited to ");
                // The licensed asset count comes from the cached object and is fixed into the
                // alert text at render time.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(licenseFeatures.Assets));
                // The feature check applies only when the href contains one of the gated type
                // values. Without feature access it shows the upgrade alert and clears addToQueue.
                @__w.Write(" assets.<br>To resume scanning assets, please upgrade your license.<br>Yo" +
                        "u can request an upgrade via <a href=\\\'https://www.ralvorix.com/pricing\'>t" +
                        "his page</a> or contact our sales team directly via <a href=\'https://www.lan" +
                        "sweeper.com/contact-sales/\' target = \'_blank\' >sales</a><br>We advise you to" +
                        " select \'\'I want to add assets or helpdesk agents to my license\'\' in the \'\'H" +
                        "ow can we help you today\'\' section.</div>\", \'Licensed asset limit reached\'" +
                        ", \'\');\r\n                        addToQueue = false;\r\n                    } " +
                        "\r\n\r\n                    //LAN-2262 Feature gating - Prevent the user from t" +
                        "riggering scans\r\n                    if (isFeatureGated) { \r\n                   " +
                        "     if (!accessToFeatures) {\r\n                            addToQueue = false" +
                        ";\r\n                            CustomAlert(\"<div style=\'display:block;float:ri" +
                        "ght;\'>This feature is disabled for your license type.<br>Learn how you can <a" +
                        " href=\\\"https://ralvorix.com/release-overview/?data=");
                // The encoded license text from above becomes the data query value of the upgrade
                // link. Base64 characters such as + and / pass through HtmlEncode unchanged.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(data2));
                // Queuing requires the checkbox in the row's fourth cell to be checked, so moving
                // columns changes which cell this reads. After confirmation it posts to the link's
                // href. If the link has a previous sibling, that sibling is shown and the link
                // hidden; otherwise the parent cell's content becomes an 'In scanning queue'
                // label. The IP field change handlers recompute the scan-time estimate.
                // expandschedules forces every schedule link into the target state: it writes the
                // label of the opposite state and then triggers a click, which each link handler
                // reads to decide whether to open or close.
                @__w.Write("\\\" target=\\\"_blank\\\"><b style=\'color:#FF8A00;\'>enable this feature</b></a>.\"" +
                        ", \'License warning\', \'warning\');\r\n                        }\r\n                " +
                        "    }\r\n\r\n                    if (addToQueue) {\r\n                        var from =" +
                        " this;\r\n\r\n                        //check if row is enabled\r\n                  " +
                        "      if (!$(this).closest(\"tr\").find(\"td:nth-child(4) input\").prop(\"checked\")" +
                        ") {\r\n                            CustomAlert(\"<p class=\'rred\'>Target <strong>not" +
                        "<\\/strong> added to the scanqueue. <br \\/>Scan has to be enabled first... <\\/p" +
                        ">\", \"\", \"warning\");\r\n                            return false;\r\n               " +
                        "         }\r\n\r\n                        CustomConfirmdialog(\'Are you sure you w" +
                        "ant to scan this now?\', function (data) {\r\n                            if (data" +
                        ") {\r\n                                $.post(from.href, function (data) {\r\n        " +
                        "                            if ($(from).prev().length == 0) $(from).parent().ht" +
                        "ml(\"<span class=\\\"lastScan\\\">In scanning queue <\\/span>\");\r\n                " +
                        "                else {\r\n                                        $(from).hide();\r\n" +
                        "                                        $(from).prev().show();\r\n              " +
                        "                      }\r\n                                    CustomAlert(\"Targ" +
                        "et added to the scanning queue.\", \"\", \"info\");\r\n                             " +
                        "   });\r\n                            }\r\n                            else return fa" +
                        "lse;\r\n                        });\r\n                    }\r\n                }\r\n  " +
                        "          });\r\n           \r\n            $(document).on(\'change\', \'#txtI" +
                        "pStart, #txtIpend, #txtPingTimeout\', function () {\r\n                scantimes(" +
                        "$(\'#txtPingTimeout\').val(), $.trim($(\"#txtIpStart\").val()), $.trim($(\'#txtIp" +
                        "end\').val()), false);\r\n            });\r\n\r\n            $(document).on(\'change\'" +
                        ", \'#IpstartEdit, #IpendEdit, #PingTimeoutEdit\', function () {\r\n                sc" +
                        "antimes($(\'#PingTimeoutEdit\').val(), $.trim($(\"#IpstartEdit\").val()), $.trim(" +
                        "$(\'#IpendEdit\').val()), false);\r\n             });\r\n\r\n\r\n            //Exp" +
                        "and schedules\r\n            $(document).on(\"click\", \".expandschedules\", functio" +
                        "n (event) {\r\n                event.preventDefault();\r\n                var expa" +
                        "nding = $(this).html().indexOf(\"Expand\") != -1;\r\n\r\n                var imgH" +
                        "tml = \"<img width=\'9\' height=\'9\' src=\'");
                // Path prefix for the collapse image put on every schedule link before the forced
                // clicks.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // While expanding, each link is labelled 'Show schedule'. The triggered click then
                // finds that text and opens the schedule, whatever state the link was in before.
                @__w.Write("images/collapse.gif\' style=\'padding-top:1px\'\\/>&nbsp;\";\r\n                if (expa" +
                        "nding) {\r\n                    imgHtml += \"Show schedule\";\r\n                    " +
                        "$(\"#\" + this.rel + \" .ShowIPSchedule\").html(imgHtml);\r\n                    $(" +
                        "\"#\" + this.rel + \" .ShowAwsSchedule\").html(imgHtml);\r\n                    $(\"#" +
                        "\" + this.rel + \" .ShowOffice365V2Schedule\").html(imgHtml);\r\n                   " +
                        " $(\"#\" + this.rel + \" .ShowOffice365Schedule\").html(imgHtml);\r\n                " +
                        "    $(\"#\" + this.rel + \" .ShowAzureSchedule\").html(imgHtml);\r\n                " +
                        "    $(\"#\" + this.rel + \" .ShowIntuneSchedule\").html(imgHtml);\r\n               " +
                        "     $(\"#\" + this.rel + \" .ShowIntuneV2Schedule\").html(imgHtml);\r\n            " +
                        "        $(\"#\" + this.rel + \" .ShowChromeOsSchedule\").html(imgHtml);\r\n          " +
                        "          $(\"#\" + this.rel + \" .ShowVMwareWorkspaceOneUEMSchedule\").html(imgHtm" +
                        "l);\r\n                    $(\"#\" + this.rel + \" .ShowSccmSchedule\").html(imgHtml);" +
                        "\r\n                    $(\"#\" + this.rel + \" .ShowAzureAdSchedule\").html(imgHtml);" +
                        "\r\n                    $(this).html(\'<img width=\"10\" height=\"10\" style=\"paddi" +
                        "ng-top:2px\" src=\"");
                // While expanding, the button itself switches to 'Hide All Schedules', so its next
                // click collapses everything.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // While collapsing, each link is labelled 'Hide schedule', so the triggered click
                // closes it.
                @__w.Write("images/cal.png\">&nbsp;Hide All Schedules\');\r\n                } else {\r\n      " +
                        "              imgHtml += \"Hide schedule\";\r\n                    $(\"#\" + this" +
                        ".rel + \" .ShowIPSchedule\").html(imgHtml);\r\n                    $(\"#\" + this.re" +
                        "l + \" .ShowAwsSchedule\").html(imgHtml);\r\n                    $(\"#\" + this.rel " +
                        "+ \" .ShowOffice365V2Schedule\").html(imgHtml);\r\n                    $(\"#\" + this.r" +
                        "el + \" .ShowOffice365Schedule\").html(imgHtml);\r\n                    $(\"#\" + this" +
                        ".rel + \" .ShowAzureSchedule\").html(imgHtml);\r\n                    $(\"#\" + this.re" +
                        "l + \" .ShowIntuneSchedule\").html(imgHtml);\r\n                    $(\"#\" + this.rel" +
                        " + \" .ShowIntuneV2Schedule\").html(imgHtml);\r\n                    $(\"#\" + this.rel" +
                        " + \" .ShowChromeOsSchedule\").html(imgHtml);\r\n                    $(\"#\" + this.rel" +
                        " + \" .ShowVMwareWorkspaceOneUEMSchedule\").html(imgHtml);\r\n                    $" +
                        "(\"#\" + this.rel + \" .ShowSccmSchedule\").html(imgHtml);\r\n                    $(" +
                        "\"#\" + this.rel + \" .ShowAzureAdSchedule\").html(imgHtml);\r\n                    $(th" +
                        "is).html(\'<img width=\"10\" height=\"10\" style=\"padding-top:2px\" src=\"");
                // Collapse case: the button goes back to 'Expand All Schedules'.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // After relabelling, a click is triggered on every schedule link type in the table
                // named by the button's rel. Asset-group schedule links are handled differently:
                // they are clicked only when their next sibling's content disagrees with the
                // target state. For example, while expanding, such a link is clicked only if that
                // sibling is empty or missing. The expandoptions handler follows the same pattern
                // for IP options and asset-group options.
                @__w.Write("images/cal.png\">&nbsp;Expand All Schedules\');\r\n                }\r\n\r\n        " +
                        "        $(\"#\" + this.rel + \" .ShowIPSchedule\").trigger(\"click\");\r\n          " +
                        "      $(\"#\" + this.rel + \" .ShowAwsSchedule\").trigger(\"click\");\r\n            " +
                        "    $(\"#\" + this.rel + \" .ShowOffice365V2Schedule\").trigger(\"click\");\r\n        " +
                        "        $(\"#\" + this.rel + \" .ShowOffice365Schedule\").trigger(\"click\");\r\n      " +
                        "          $(\"#\" + this.rel + \" .ShowAzureSchedule\").trigger(\"click\");\r\n         " +
                        "       $(\"#\" + this.rel + \" .ShowIntuneSchedule\").trigger(\"click\");\r\n         " +
                        "       $(\"#\" + this.rel + \" .ShowIntuneV2Schedule\").trigger(\"click\");\r\n         " +
                        "     $(\"#\" + this.rel + \" .ShowChromeOsSchedule\").trigger(\"click\");\r\n          " +
                        "      $(\"#\" + this.rel + \" .ShowVMwareWorkspaceOneUEMSchedule\").trigger(\"click\");" +
                        "\r\n                $(\"#\" + this.rel + \" .ShowSccmSchedule\").trigger(\"click\");\r\n   " +
                        "             $(\"#\" + this.rel + \" .ShowAzureAdSchedule\").trigger(\"click\");\r\n\r\n    " +
                        "            $(\"#\" + this.rel + \" .ShowAssetGroupSchedule\").each(function () {\r\n  " +
                        "                  var thishtml = $(this).next().html();\r\n                    i" +
                        "f ((expanding && (thishtml === undefined || thishtml == \'\')) || (!expanding && t" +
                        "hishtml != undefined && thishtml != \'\')) {\r\n                        $(this).trigg" +
                        "er(\"click\");\r\n                    }\r\n                });\r\n            });\r\n\r\n" +
                        "            $(document).on(\"click\", \".expandoptions\", function (event) {\r\n    " +
                        "            event.preventDefault();\r\n                var expanding = $(this).html" +
                        "().indexOf(\"Expand\") != -1;\r\n\r\n                if (expanding) {\r\n                 " +
                        "   $(\"#\" + this.rel + \" .ShowIPOptions\").html(\"<img width=\'9\' height=\'9\' src=\'");
                // While expanding options, IP option links get the 'Show options' label, so the
                // triggered click opens them.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/collapse.gif\' style=\'padding-top:1px\'\\/>&nbsp;Show options\");\r\n         " +
                        "           $(this).html(\'<img width=\"10\" height=\"10\" style=\"padding-top:2px\" s" +
                        "rc=\"");
                // The button then reads 'Hide All options' for the next click.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/cal.png\">&nbsp;Hide All options\');\r\n                } else {\r\n         " +
                        "           $(\"#\" + this.rel + \" .ShowIPOptions\").html(\"<img width=\'9\' height=" +
                        "\'9\' src=\'");
                // While collapsing, IP option links get 'Hide options', so the triggered click
                // closes them.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/collapse.gif\' style=\'padding-top:1px\'\\/>&nbsp;Hide options\");\r\n        " +
                        "            $(this).html(\'<img width=\"10\" height=\"10\" style=\"padding-top:2px\"" +
                        " src=\"");
                // The button returns to 'Expand All Options'.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // The ShowIPSchedule handler ignores links in rows with class dummy. Opening
                // creates a .ShowSchedule container once, empties it and loads the link's href
                // into it. If the loaded form has #chRecurring checked, the day checkboxes five
                // parents up and one sibling back are unchecked and disabled. Closing only empties
                // the container, which stays in place for the next open.
                @__w.Write("images/cal.png\">&nbsp;Expand All Options\');\r\n                }\r\n\r\n              " +
                        "  $(\"#\" + this.rel + \" .ShowIPOptions\").trigger(\"click\");\r\n                $(\"" +
                        "#\" + this.rel + \" .ShowAssetGroupOptions\").each(function () {\r\n                 " +
                        "   var thishtml = $(this).next().html();\r\n                    if ((expanding && " +
                        "(thishtml === undefined || thishtml == \'\')) || (!expanding && thishtml != undefi" +
                        "ned && thishtml != \'\')) {\r\n                        $(this).trigger(\"click\");\r\n      " +
                        "              }\r\n                });\r\n            });\r\n\r\n\r\n            //Sho" +
                        "w IP schedule link\r\n            $(document).on(\'click\', \".ShowIPSchedule\", fun" +
                        "ction (event) {\r\n                event.preventDefault();\r\n\r\n                if " +
                        "($(this).closest(\"tr\").hasClass(\"dummy\")) return false;\r\n\r\n\r\n                va" +
                        "r src = this.href;\r\n                if ($(this).html().toLowerCase().indexOf(" +
                        "\"show schedule\") != -1) {\r\n                    $(this).html(\"<img width=\'9\' h" +
                        "eight=\'9\' src=\'");
                // Switching the label to 'Hide schedule' records the open state, and the next
                // click reads that text to decide to close.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // The existence check means repeated opens reuse a single container, and emptying
                // it before the load avoids showing stale content while the request runs.
                @__w.Write("images/collapse.gif\' style=\'padding-top:1px\'\\/>&nbsp;Hide schedule\");\r\n          " +
                        "          if ($(this).parent().find(\".ShowSchedule\").length == 0) $(this).par" +
                        "ent().append(\"<div class=\'ShowSchedule\'><\\/div>\");\r\n                    var cl" +
                        "oseShowSchedule = $(this).parent().find(\".ShowSchedule\");\r\n                 " +
                        "   closeShowSchedule.empty();\r\n                    closeShowSchedule.load(src," +
                        " function (eee) {\r\n                        if ($(this).find(\'#chRecurring\').p" +
                        "rop(\'checked\')) {\r\n                            $(this).find(\'#chRecurring\').par" +
                        "ent().parent().parent().parent().parent().prev().find(\'.scheduleDay\').each(fun" +
                        "ction () {\r\n                                $(this).children().first().attr(\'ch" +
                        "ecked\', false);\r\n                                $(this).children().first().at" +
                        "tr(\'disabled\', \'disabled\');\r\n                            });\r\n                 " +
                        "       }\r\n                    });\r\n                } else {\r\n                   " +
                        " $(this).html(\"<img width=\'9\' height=\'9\' src=\'");
                // Closed label with the expand image; the text contains 'show schedule', so the
                // next click opens again.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // The ShowIPOptions handler that follows repeats the schedule flow with a
                // .ShowOptions container and the option labels.
                @__w.Write("images/expand.gif\' style=\'padding-top:1px\'\\/>&nbsp;Show schedule\");\r\n         " +
                        "           var closeShowSchedule = $(this).parent().find(\".ShowSchedule\");\r\n\r" +
                        "\n                    closeShowSchedule.empty();\r\n                }\r\n            " +
                        "});\r\n\r\n            //Show IP schedule link\r\n            $(document).on(\'click\'," +
                        " \".ShowIPOptions\", function (event) {\r\n                event.preventDefault();" +
                        "\r\n\r\n                if ($(this).closest(\"tr\").hasClass(\"dummy\")) return fals" +
                        "e;\r\n\r\n\r\n                var src = this.href;\r\n                if ($(this).html()" +
                        ".toLowerCase().indexOf(\"show options\") != -1) {\r\n                    $(this).ht" +
                        "ml(\"<img width=\'9\' height=\'9\' src=\'");
                // Open label for options; the next click sees no 'show options' text and closes.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // The loaded options form gets the same recurring-checkbox treatment as the
                // schedule form.
                @__w.Write("images/collapse.gif\' style=\'padding-top:1px\'\\/>&nbsp;Hide options\");\r\n       " +
                        "             if ($(this).parent().find(\".ShowOptions\").length == 0) $(this).p" +
                        "arent().append(\"<div class=\'ShowOptions\'><\\/div>\");\r\n                    var c" +
                        "loseShowSchedule = $(this).parent().find(\".ShowOptions\");\r\n                  " +
                        "  closeShowSchedule.empty();\r\n                    closeShowSchedule.load(src, " +
                        "function (eee) {\r\n                        if ($(this).find(\'#chRecurring\').p" +
                        "rop(\'checked\')) {\r\n                            $(this).find(\'#chRecurring\').par" +
                        "ent().parent().parent().parent().parent().prev().find(\'.scheduleDay\').each(fun" +
                        "ction () {\r\n                                $(this).children().first().attr(\'ch" +
                        "ecked\', false);\r\n                                $(this).children().first().at" +
                        "tr(\'disabled\', \'disabled\');\r\n                            });\r\n                 " +
                        "       }\r\n                    });\r\n                } else {\r\n                   " +
                        " $(this).html(\"<img width=\'9\' height=\'9\' src=\'");
                // Closed label for options; the emptied container stays for reuse.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // Batch scanning posts the serialized textarea twice: first to batchscanning to
                // get a summary, then, after confirmation, to addtoscanqueue. Empty text stops it
                // before the first post, and so does any '<' or '>' anywhere in the text.
                @__w.Write("images/expand.gif\' style=\'padding-top:1px\'\\/>&nbsp;Show options\");\r\n           " +
                        "         var closeShowSchedule = $(this).parent().find(\".ShowOptions\");\r\n\r\n  " +
                        "                  closeShowSchedule.empty();\r\n                }\r\n            " +
                        "});\r\n            \r\n            $(document).on(\'click\', \'#batchScanning\', fun" +
                        "ction (e) {\r\n                e.preventDefault();\r\n                if ($(\"#scan" +
                        "ningtext\").val() == \'\') {\r\n                    CustomAlert(\'No data entered!" +
                        "\');\r\n                }\r\n                else if($(\"#scanningtext\").val().inde" +
                        "xOf(\'<\') >= 0 || $(\"#scanningtext\").val().indexOf(\'>\') >= 0) {\r\n            " +
                        "        CustomAlert(\"");
                // The fixed message is HTML-encoded before it enters the JS string, so '<' arrives
                // there as &lt;.
                @__w.Write(System.Web.HttpUtility.HtmlEncode("\'<\' and \'>\' are not allowed."));
                @__w.Write("\");\r\n                }\r\n                else {\r\n                    $.post" +
                        "(\'");
                // Root-relative action URL built from the path prefix.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=batchscanning&scan" +
                        "ningserver=");
                // The scan server becomes the scanningserver query value of the summary request.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                // An Error reply lists the problems. Otherwise a non-empty Emsg is wrapped as a
                // summary ending in a question, and that text is shown in the confirm dialog.
                // Declining returns false and nothing is queued.
                @__w.Write("\', $(\"#scanningtext\").serialize(), function (data) {\r\n                   " +
                        "     var json = $.parseJSON(data);\r\n                        if (json.Error) {" +
                        "\r\n                            CustomAlert(\"Some errors occured: <br />\" + json" +
                        ".Emsg, \"Error\", \"error\");\r\n                        } else {\r\n                 " +
                        "           if (json.Emsg != \"\") {\r\n                                json.Emsg" +
                        " = \"Scanning summary: <br /><br />\" + json.Emsg + \"<br /> Are you sure you wan" +
                        "t to continue?\";\r\n                            }\r\n\r\n                            C" +
                        "ustomConfirmdialog(json.Emsg, function (confirm) {\r\n                          " +
                        "      if (confirm) {\r\n                                    $.post(\'");
                // Second request, sent only after confirmation; it uses the same text and the same
                // server.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=addtoscanqueue&sc" +
                        "anningserver=");
                // The server name is written here, and the ping flag is appended to the URL in the
                // browser.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                // ping is '1' when the pingbatch checkbox is checked and '2' otherwise. A
                // successful queue fades in a result message, which fades out over 3.5 seconds.
                // Failures alert with responseText. The upload dialog's OK button clicks #btnOK
                // inside the iframe, which jQuery's contents() can reach only for a same-origin
                // iframe. Closing the dialog reloads the iframe by resetting its src. Binding
                // #addScanningText with off before on avoids a second handler. The asset-group
                // check compares the Enabled count minus one with the checked count: with 5
                // Enabled inputs and 4 checked, the label changes.
                @__w.Write("&ping=\' + ($(\'#pingbatch\').prop(\'checked\') ? \'1\' : \'2\'), $(\"#scanningtex" +
                        "t\").serialize(), function (data) {\r\n                                        js" +
                        "on = $.parseJSON(data);\r\n                                        if (json.Err" +
                        "or) {\r\n                                            CustomAlert(\"DB error(s): <b" +
                        "r /> \" + json.Emsg, \"Error\", \"error\");\r\n                                      " +
                        "  } else {\r\n                                            $(\"#textscanningresul" +
                        "t\").fadeIn(\'fast\');\r\n                                            $(\"#textsca" +
                        "nningresult\").html(\'Added to the scanning queue.\');\r\n                         " +
                        "                   $(\"#textscanningresult\").fadeOut(3500);\r\n                    " +
                        "                    }\r\n                                    }).fail(function(d" +
                        "ata) { CustomAlert(data.responseText, \"error\"); });\r\n                          " +
                        "      } else {\r\n                                    return false;\r\n             " +
                        "                   }\r\n                            });\r\n                        " +
                        "}\r\n                    }).fail(function (data) { CustomAlert(data.responseText" +
                        ", \"error\"); });\r\n                }\r\n            });\r\n\r\n            $(docume" +
                        "nt).on(\'click\', \'#clearScanningText\', function (e) {\r\n                e.pre" +
                        "ventDefault();\r\n                $(\"#scanningtext\").val(\'\');\r\n            });" +
                        "\r\n\r\n            $(\"#frfileupload iframe\").attr(\"src\", $(\"#frfileupload iframe" +
                        "\").attr(\"src\")); //reload iframe FIX\r\n\r\n            $(\"#frfileupload\").dial" +
                        "og({\r\n                autoOpen: false,\r\n                title: \"Upload file\",\r\n" +
                        "                width: \"440px\",\r\n                close: function (event, ui) { " +
                        "UploadScanningText(event, ui); },\r\n                modal: true,\r\n                " +
                        "draggable: false,\r\n                buttons: {\r\n                    \"Ok\": functi" +
                        "on () {\r\n                        //access iframe trick\r\n                        $(" +
                        "\'#frfileupload iframe\').contents().find(\'#btnOK\').click();\r\n                    " +
                        "    $(\'#frfileupload iframe\').contents().find(\'#loading\').css(\"visibility" +
                        "\", \"visible\");\r\n\r\n                    },\r\n                    \"Cancel\": fun" +
                        "ction () {\r\n                        $(this).dialog(\"close\");\r\n                 " +
                        "   }\r\n                }\r\n            });\r\n            $(document).off(\'click\', " +
                        "\'#addScanningText\');\r\n            $(document).on(\'click\', \'#addScanningText\', f" +
                        "unction (event) {\r\n                event.preventDefault();\r\n                $(" +
                        "\"#frfileupload iframe\").attr(\"src\", $(\"#addScanningText\").attr(\"href\"));\r\n       " +
                        "         $(\'#frfileupload iframe\').contents().find(\'#btnOK\').css(\"display\", \"no" +
                        "ne\");\r\n                $(\"#frfileupload\").dialog(\'open\');\r\n            });\r\n\r\n\r\n    " +
                        "        if ($(\"#assetGroupsTable input[title=\'Enabled\']\").length - 1 == $(\"#assetG" +
                        "roupsTable input[title=\'Enabled\']:checked\").length) {\r\n                $(\"#enablea" +
                        "llassetgroups\").html(\"Disable All Asset Collections\");\r\n            }\r\n\r\n         " +
                        "   if ($(\"#actaddscanningtarget input[title=\'Enabled\']\").length == $(\"#actaddscann" +
                        "ingtarget input[title=\'Enabled\']:checked\").length) {\r\n                $(\"#enableall" +
                        "scanningtargets\").html(\"<img src=\'../../images/red_cross.png\' width=\'10\' height" +
                        "=\'10\' style=\'padding-top:2px\'/>&nbsp;Disable All </a>\");\r\n            }\r\n\r\n     " +
                        "       $(document).on(\'click\', \'#enableallscanningtargets\', function (event) {\r" +
                        "\n                event.preventDefault();\r\n                var dit = this;\r\n     " +
                        "           var endis = \"\";\r\n                if ($(dit).html().indexOf(\"Disable" +
                        "\") != -1) endis = \"&disable=disable\";\r\n\r\n                $.post(dit.href + en" +
                        "dis, function (data) {\r\n                    if ($(dit).html().indexOf(\"Enable\")" +
                        " != -1) {\r\n                        $(\"#actaddscanningtarget input[title=\'Enabled" +
                        "\']\").prop(\"checked\", true);\r\n                        $(dit).html(\"<img src=\'.." +
                        "/../images/red_cross.png\' width=\'10\' height=\'10\' style=\'padding-top:2px\'/>&nbs" +
                        "p;Disable All </a>\");\r\n                        $(dit).closest(\'a\').prop(\'title\'" +
                        ", \'Disable all scanning targets\');\r\n                    } else {\r\n              " +
                        "          $(\"#actaddscanningtarget input[title=\'Enabled\']\").prop(\"checked\", fal" +
                        "se);\r\n                        $(dit).html(\"<img src=\'../../images/tick.png\' widt" +
                        "h=\'10\' height=\'10\' style=\'padding-top:2px\'/>&nbsp;Enable All</a>\");\r\n         " +
                        "               $(dit).closest(\'a\').prop(\'title\', \'Enable all scanning targets\');" +
                        "\r\n                    }\r\n                    checkdisablescanning();\r\n          " +
                        "      }).fail(function (event) {\r\n                    CustomAlert(\"Error durin" +
                        "g enabling all scanning targets\", \"Error\", \"error\");\r\n                });\r\n " +
                        "               \r\n            });\r\n\r\n            //Show asset group schedule link" +
                        "\r\n            $(document).on(\'click\', \'.ShowAssetGroupSchedule, .ShowAwsSchedule" +
                        ", .ShowOffice365V2Schedule, .ShowOffice365Schedule, .ShowAzureSchedule, .ShowIn" +
                        "tuneSchedule, .ShowIntuneV2Schedule, .ShowChromeOsSchedule, .ShowVMwareWorkspac" +
                        "eOneUEMSchedule, .ShowSccmSchedule, .ShowAzureAdSchedule\', function (event) {\r" +
                        "\n                event.preventDefault();\r\n\r\n                if ($(this).closest" +
                        "(\"tr\").hasClass(\"dummy\")) return false;\r\n\r\n\r\n                var src = this.href;" +
                        "\r\n                if ($(this).html().toLowerCase().indexOf(\"show schedule\") != -" +
                        "1) {\r\n                    $(this).html(\"<img width=\'9\' height=\'9\' src=\'");
                // The asset-group schedule handler, shared by the cloud and device schedule link
                // classes, follows the IP schedule flow. It uses prop instead of attr to clear the
                // day checkboxes.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // Open state for these links; the container is created once per link's parent.
                @__w.Write("images/collapse.gif\' style=\'padding-top:1px\'/>&nbsp;Hide schedule\");\r\n          " +
                        "          if ($(this).parent().find(\".ShowSchedule\").length == 0) $(this).par" +
                        "ent().append(\"<div class=\'ShowSchedule\'></div>\");\r\n                    var cl" +
                        "oseShowSchedule = $(this).parent().find(\".ShowSchedule\");\r\n                 " +
                        "   closeShowSchedule.empty();\r\n                    closeShowSchedule.load(src, " +
                        "function () {\r\n                        if ($(this).find(\'#chRecurring\').prop" +
                        "(\'checked\')) {\r\n                            $(this).find(\'#chRecurring\').paren" +
                        "t().parent().parent().parent().parent().prev().find(\'.scheduleDay\').each(funct" +
                        "ion () {\r\n                                $(this).children().first().prop(\'check" +
                        "ed\', false);\r\n                                $(this).children().first().attr(" +
                        "\'disabled\', \'disabled\');\r\n                            });\r\n                    " +
                        "    }\r\n                    });\r\n                } else {\r\n                    $(t" +
                        "his).html(\"<img width=\'9\' height=\'9\' src=\'");
                // Closed label; the container is emptied and kept.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // The asset-group options handler that follows mirrors this with .ShowOptions, and
                // its load callback returns true.
                @__w.Write("images/expand.gif\' style=\'padding-top:1px\'/>&nbsp;Show schedule\");\r\n          " +
                        "          var closeShowSchedule = $(this).parent().find(\".ShowSchedule\");\r\n\r" +
                        "\n                    closeShowSchedule.empty();\r\n                }\r\n            " +
                        "});\r\n\r\n            //Show asset group schedule link\r\n            $(document).on" +
                        "(\'click\', \'.ShowAssetGroupOptions\', function (event) {\r\n                event.p" +
                        "reventDefault();\r\n\r\n                if ($(this).closest(\"tr\").hasClass(\"dummy" +
                        "\")) return false;\r\n\r\n\r\n                var src = this.href;\r\n                if (" +
                        "$(this).html().toLowerCase().indexOf(\"show options\") != -1) {\r\n                " +
                        "    $(this).html(\"<img width=\'9\' height=\'9\' src=\'");
                // Open label for asset-group options.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // The loaded form's recurring checkbox disables the day boxes, as in the schedule
                // panels.
                @__w.Write("images/collapse.gif\' style=\'padding-top:1px\'/>&nbsp;Hide options\");\r\n          " +
                        "          if ($(this).parent().find(\".ShowOptions\").length == 0) $(this).pare" +
                        "nt().append(\"<div class=\'ShowOptions\'></div>\");\r\n                    var clos" +
                        "eShowSchedule = $(this).parent().find(\".ShowOptions\");\r\n                    c" +
                        "loseShowSchedule.empty();\r\n                    closeShowSchedule.load(src, funct" +
                        "ion () {\r\n                        if ($(this).find(\'#chRecurring\').prop(\'checked" +
                        "\')) {\r\n                            $(this).find(\'#chRecurring\').parent().parent()." +
                        "parent().parent().parent().prev().find(\'.scheduleDay\').each(function () {\r\n      " +
                        "                          $(this).children().first().prop(\'checked\', false);\r\n        " +
                        "                        $(this).children().first().attr(\'disabled\', \'disabled\');\r\n " +
                        "                           });\r\n                        }\r\n                        return" +
                        " true;\r\n                    });\r\n                } else {\r\n                    $(" +
                        "this).html(\"<img width=\'9\' height=\'9\' src=\'");
                // Closed label for asset-group options.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // After the handlers are bound, a resize is triggered once so the width rule below
                // runs, and the first status poll is scheduled 30 seconds after ready. The import
                // dialog loads into a new #DialogLoader element appended to body. Both close and
                // Cancel destroy the dialog and remove the element, so the next click appends a
                // fresh element rather than a second one with the same id.
                @__w.Write("images/expand.gif\' style=\'padding-top:1px\'/>&nbsp;Show options\");\r\n                " +
                        "    var closeShowSchedule = $(this).parent().find(\".ShowOptions\");\r\n\r\n          " +
                        "          closeShowSchedule.empty();\r\n                }\r\n            });\r\n\r\n " +
                        "           $(window).resize();\r\n\r\n            setTimeout(function () {\r\n       " +
                        "         MethodsScheduleCheck();\r\n            }, 30000);\r\n            \r\n     " +
                        "       $(\"#importBtn\").on(\"click\", function(e) {\r\n             e.preventDefault" +
                        "();\r\n             $(\"body\").append(\"<div id=\'DialogLoader\'></div>\");\r\n        " +
                        "     $(\"#DialogLoader\").load(\"");
                // The import-ranges form is fetched from the action page under the path prefix.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=loadimportranges" +
                        "&servername=");
                // UrlEncode first makes the name a valid query value, and HtmlEncode then escapes
                // any HTML-special characters that remain. For example, 'srv 1&2' becomes
                // 'srv+1%262', which HtmlEncode leaves unchanged.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                // OK submits #importForm from the loaded markup. checkdisablescanning runs once on
                // ready, so the scannow links of disabled rows start disabled. A bottom border is
                // added to the last non-dummy target row. The LDAP table reload is first scheduled
                // 30 seconds after ready. scantimes posts only when timeout, start and end are all
                // non-empty.
                @__w.Write("\", function() {\r\n                 $(\"#DialogLoader\").dialog({\r\n          " +
                        "           maxHeight: $(window).height(),\r\n                     modal: \"true" +
                        "\",\r\n                     title: \"Import\",\r\n                     width: \"450" +
                        "px\",\r\n                     resizable: false,\r\n                     close: func" +
                        "tion() {\r\n                         $(\"#DialogLoader\").dialog(\'destroy\');\r\n        " +
                        "                 $(\"#DialogLoader\").remove();\r\n                     },\r\n         " +
                        "            buttons: {\r\n                         \"OK\": function() {\r\n           " +
                        "                  $(\"#importForm\").submit();\r\n                         },\r\n    " +
                        "                     \"Cancel\": function() {\r\n                             $(" +
                        "\"#DialogLoader\").dialog(\'destroy\');\r\n                             $(\"#Dialog" +
                        "Loader\").remove();\r\n                         }\r\n                     }\r\n       " +
                        "          });\r\n             });\r\n            });\r\n\r\n\r\n            $(docume" +
                        "nt).on(\'click\', \'.checkenabled\', function () {\r\n                if ($(this)." +
                        "is(\':checked\')) {\r\n                    $(this).closest(\'tr\').find(\'.scannow" +
                        "\').removeAttr(\'disabled\');\r\n                } else {\r\n                    $" +
                        "(this).closest(\'tr\').find(\'.scannow\').attr(\'disabled\', \'disabled\');\r\n        " +
                        "        }\r\n            });\r\n\r\n\r\n            checkdisablescanning();\r\n\r\n    " +
                        "        $(\"#actaddscanningtarget tr:not(.dummy):last td:not(:last)\").css(\"borde" +
                        "r-bottom\", \"1px solid rgb(228, 228, 228)\");\r\n\r\n            ldapConfiguration" +
                        "sFilter = setTimeout(function () {\r\n                ReloadLdapConfigurations()" +
                        ";\r\n            }, 30000);\r\n        });                                    //" +
                        "END DOC READY\r\n\r\n        function scantimes(timeout,start,end) {\r\n           " +
                        " if (timeout != \"\" && start != \"\" && end != \"\") {\r\n                    $.pos" +
                        "t(\"");
                // The estimate request goes to the action page with the action name, the range,
                // the timeout and the server posted as form fields.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx\", { action: \"getscantim" +
                        "e\", ipstart: start, ipend: end , timeout: timeout, servername: \"");
                // The server name is written inside a double-quoted JS string in the posted data
                // object.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                @__w.Write("\" }, function (data) {\r\n                    var dataarr = data.split(\',\');" +
                        "\r\n                    if (dataarr[1] == \"#FF0000\") {\r\n                        con" +
                        "firmmessage.confirm = \"The estimated time frame to scan this ip range is: \"+ d" +
                        "ataarr[0] + \" Are you sure you want to add this range?\";\r\n                    " +
                        "}else{\r\n                        confirmmessage.confirm = undefined;\r\n              " +
                        "      }\r\n                    $(\"#scanTime\").html(\"Estimated scan time: \" + da" +
                        "taarr[0]);\r\n                    $(\"#scanTimeEdit\").html(\"Estimated scan time: \"" +
                        " + dataarr[0]);\r\n                    $(\"#scanTime\").css(\'color\', dataarr[1]);\r\n  " +
                        "                  $(\"#scanTimeEdit\").css(\'color\', dataarr[1]);\r\n                }" +
                        ");\r\n            }\r\n\r\n        }\r\n\r\n\r\n\r\n        function checkdisablescanni" +
                        "ng() {\r\n            var selector = $(\'#actaddscanningtarget\').find(\"[name=\'ch" +
                        "kEnabled\']\");\r\n\r\n            selector.each(function () {\r\n                if (" +
                        "$(this).is(\':checked\')) {\r\n                    $(this).closest(\'tr\').find(\'.sc" +
                        "annow\').removeAttr(\'disabled\');\r\n                } else {\r\n                    " +
                        "$(this).closest(\'tr\').find(\'.scannow\').attr(\'disabled\', \'disabled\');\r\n         " +
                        "       }\r\n            });\r\n        }\r\n\r\n\r\n        function UploadScanningText(e" +
                        "vent, ui) {\r\n            //reload iframe\r\n            $(\"#frfileupload iframe" +
                        "\").attr(\"src\", $(\"#frfileupload iframe\").attr(\"src\"));\r\n        }\r\n\r\n\r\n        f" +
                        "unction closeIframe(data) {\r\n\r\n            if (data == \"error: no file selecte" +
                        "d\") {\r\n                CustomAlert(\"please select file\", \"Error\", \"error\");\r" +
                        "\n                //reload iframe\r\n                $(\"#frfileupload iframe\").att" +
                        "r(\"src\", $(\"#frfileupload iframe\").attr(\"src\"));\r\n                $(\'#frfileupl" +
                        "oad iframe\').contents().find(\'#btnOK\').css(\"display\", \"none\");\r\n            } " +
                        "else if (data == \"Error: during uploading script\") {\r\n                CustomAle" +
                        "rt(\"error during uploading file\", \"Error\", \"error\");\r\n                //reloa" +
                        "d iframe\r\n                $(\"#frfileupload iframe\").attr(\"src\", $(\"#frfileuploa" +
                        "d iframe\").attr(\"src\"));\r\n                $(\'#frfileupload iframe\').contents()" +
                        ".find(\'#btnOK\').css(\"display\", \"none\");\r\n            } else if (data == \"Error" +
                        ": filesize exeeded\") {\r\n                CustomAlert(\"Max size exceeded(standa" +
                        "rd 4MB)\", \"Error\", \"error\");\r\n                $(\"#frfileupload iframe\").attr(" +
                        "\"src\", $(\"#frfileupload iframe\").attr(\"src\"));\r\n                $(\'#frfileupload" +
                        " iframe\').contents().find(\'#btnOK\').css(\"display\", \"none\");\r\n            }\r\n    " +
                        "        else {\r\n                var text = \'\';\r\n                for (var i = " +
                        "0; i < data[\"AddedRows\"].length; i++) {\r\n                    for (var j = 0; " +
                        "j < data[\"AddedRows\"][i].length; j++) {\r\n                        if (data[\"Adde" +
                        "dRows\"][i][j] != \'\') {\r\n                            if (text != \'\') text += \'\\n" +
                        "\';\r\n                            text += data[\"AddedRows\"][i][j];\r\n                 " +
                        "       }\r\n                    }\r\n                }\r\n                $(\'#scanningte" +
                        "xt\').val(text);\r\n                \r\n                $(\'#frfileupload\').dialog(" +
                        "\'close\');\r\n            }\r\n        }\r\n\r\n\r\n        // schedule recurring min/hr" +
                        " input\r\n        var recurringMinutes = -999;\r\n        $(document).on(\'click\', " +
                        "\'.chRecurring\', function () {\r\n            if ($(this).prop(\'checked\')) {\r\n    " +
                        "            $(this).parent().parent().parent().parent().parent().prev().find(\'.s" +
                        "cheduleDay\').each(function () {\r\n                    $(this).children().first(" +
                        ").prop(\'checked\', false);\r\n                    $(this).children().first().attr" +
                        "(\'disabled\', \'disabled\');\r\n                });\r\n            }\r\n            else" +
                        " {\r\n                $(this).parent().parent().parent().parent().parent().prev(" +
                        ").find(\'.scheduleDay\').each(function () {\r\n                    $(this).children" +
                        "().first().removeAttr(\'disabled\');\r\n                });\r\n            }\r\n       " +
                        " });\r\n        $(document).on(\'focus\', \'#txtRecurringg\', function () {\r\n         " +
                        "   recurringMinutes = $(this).val();\r\n            if ($(this).parent().parent()" +
                        ".parent().parent().parent().attr(\'id\') != \'frmAddNewAssetGroup\') {\r\n           " +
                        "     $(this).parent().append(\'<label id=\"yellowlabel\" class=\"tooltip\" style=\"m" +
                        "argin-left: -118px; margin-top: 20px; padding: 3px; background-color: yellow; b" +
                        "order: dashed 1px grey;\">Press \\\'Enter\\\' to save</label>\');\r\n                t" +
                        "his.select();\r\n            }\r\n        });\r\n        $(document).on(\'focusout\', " +
                        "\'#txtRecurringg\', function () {\r\n            $(\'#yellowlabel\').remove();\r\n      " +
                        "      if ($(this).data(\'entered\') == \'1\') {\r\n                $(this).data(\'en" +
                        "tered\', \'0\');\r\n                recurringMinutes = -999;\r\n            }\r\n        " +
                        "    else if (recurringMinutes != -999) {\r\n                $(this).val(recurring" +
                        "Minutes);\r\n                recurringMinutes = -999;\r\n            }\r\n        });\r" +
                        "\n        \r\n        var minRescanTimeout;\r\n        var maxRescanTimeout;\r\n        v" +
                        "ar rescanIntervalTimeout;\r\n        \r\n        $(\"#ipRangeTable thead tr th:nth-" +
                        "child(3)\").click();\r\n\r\n        $(window).resize(function () {\r\n            $(\'" +
                        ".configblock, #actscanbar\').css(\'width\', \'100%\');\r\n            if ($(\'.configbl" +
                        "ock\').width() < $(\'#iprangeblockcontent\').width()) $(\'.configblock, #actscanbar" +
                        "\').css(\'width\', $(\'#iprangeblockcontent\').width() + \'px\');\r\n        });\r\n      " +
                        "  \r\n        function MethodsScheduleCheck() {\r\n            $.get(\'");
                // Before this point, the recurring-minute input saves its value in
                // recurringMinutes on focus, with -999 meaning nothing saved, and shows the Enter
                // hint unless the input sits in #frmAddNewAssetGroup five parents up. On focusout
                // the saved value is put back unless data('entered') is '1'. The resize handler
                // keeps the config blocks at least as wide as #iprangeblockcontent.
                // MethodsScheduleCheck fetches the scan status for this server.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=scanmethodsstatus" +
                        "&server=");
                // The server name is written as the server query value, HTML-encoded.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                // Each AddedRows entry is matched to a target row by a rel equal to entry[0] and a
                // .uniInfo cell whose HTML equals entry[1]. Entries [2], [3] and [4] then replace
                // the scan-now cell, the last-scanned cell and the error text. Only the success
                // callback reschedules, every 30 seconds whether or not Error is set, so a request
                // that fails in transport stops the polling. The add-target dialog that follows
                // validates fields by the parsed value of the selected ScanningTarget.
                @__w.Write("\', function (data) {\r\n                data = JSON.parse(data);\r\n               " +
                        " if (!data.Error) {\r\n                    for (var i = 0; i < data.AddedRows." +
                        "length; i++) {\r\n                        var object = $(\'#actaddscanningtarget t" +
                        "body tr[rel=\"\' + data.AddedRows[i][0] + \'\"]\').find(\'.uniInfo\').filter(functio" +
                        "n() { return $(this).html() === data.AddedRows[i][1]; }).closest(\'tr\');\r\n       " +
                        "                 if (data.AddedRows[i][0] === \"4\" || data.AddedRows[i][0] ===" +
                        " \"5\" || data.AddedRows[i][0] === \"6\" || data.AddedRows[i][0] === \"7\" || data.A" +
                        "ddedRows[i][0] === \"8\" || data.AddedRows[i][0] === \"9\" || data.AddedRows[i][0" +
                        "] === \"12\") {\r\n                            object.find(\'.lastscanned\').html(data." +
                        "AddedRows[i][3]);\r\n                            object.find(\'.scannowtd\').html(da" +
                        "ta.AddedRows[i][2]);\r\n                            object.find(\'.errortext\').html(d" +
                        "ata.AddedRows[i][4]);\r\n                        } else  {\r\n                          " +
                        "  if (object.not(\'.computerscanning\') && object.closest(\'tr\').not(\'.assetgrou" +
                        "ps\') && object.closest(\'tr\').not(\'.userscanning\')) {\r\n                            " +
                        "    object.find(\'.lastscanned\').html(data.AddedRows[i][3]);\r\n                       " +
                        "         object.find(\'.scannowtd\').html(data.AddedRows[i][2]);\r\n                 " +
                        "               object.find(\'.errortext\').html(data.AddedRows[i][4]);\r\n          " +
                        "              }\r\n                        }\r\n                    }\r\n           " +
                        "         \r\n                    setTimeout(function () {\r\n                     " +
                        "   MethodsScheduleCheck();\r\n                    }, 30000);\r\n                }\r\n" +
                        "                else {\r\n                    setTimeout(function () {\r\n            " +
                        "            MethodsScheduleCheck();\r\n                    }, 30000);\r\n              " +
                        "  }\r\n            });\r\n        }\r\n\r\n        $(document).on(\'keydown\', \'.verro" +
                        "r\', function (event) {\r\n            $(event.target).removeClass(\"verror\");\r\n   " +
                        "     });\r\n\r\n        $(document).on(\'click\', \'.addscanningtarget\', function (ev" +
                        "ent) {\r\n            event.preventDefault();\r\n            StandardDialog($(this)" +
                        ".attr(\"href\"), \"Add Scanning Target\", function (newdata) {\r\n                $(" +
                        "\".ui-dialog-buttonpane .verror\").remove();\r\n                var selectvalue = pa" +
                        "rseInt($(\'#ScanningTarget option:selected\').val());\r\n                if (selectv" +
                        "alue ===  ");
                // Written as integer text so it compares with the parseInt result. For this value,
                // the #Target field must pass isValidGuid, or the callback prepends an error and
                // returns false.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(14));
                // Earlier errors are cleared first: both the error block in the button pane and
                // the verror class on the field.
                @__w.Write(") {\r\n                    var target = $(\"#Target\");\r\n                  " +
                        "  var targetValue = $.trim(target.val());\r\n                    target.removeCl" +
                        "ass(\"verror\");\r\n\r\n                    if (!isValidGuid(targetValue)) {\r\n    " +
                        "                    $(\".ui-dialog-buttonpane\").prepend(\"<div style=\'float: left" +
                        ";\' class=\'verror\' data-cy=\'errormessage\'> <span class=\'rred\'>Subscription ID" +
                        " must be a GUID (format xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx).</span><br></div>" +
                        "\");\r\n                        target.addClass(\"verror\");\r\n                        " +
                        "return false;\r\n                    }\r\n                }\r\n\r\n                if (s" +
                        "electvalue ===  ");
                // For this value, both the username (isValidEmail) and the application ID
                // (isValidGuid) are checked; the first failure prepends its message and returns
                // false.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(15));
                @__w.Write(") {\r\n                    var intuneUsername = $(\"#username\");\r\n           " +
                        "         var usernameValue = $.trim(intuneUsername.val());\r\n                   " +
                        " var intuneAppId = $(\"#applicationId\");\r\n                    var appIdValue = $" +
                        ".trim(intuneAppId.val());\r\n                    intuneUsername.removeClass(\"ver" +
                        "ror\");\r\n                    intuneAppId.removeClass(\"verror\");\r\n\r\n             " +
                        "       if (!isValidEmail(usernameValue)) {\r\n                        $(\".ui-dia" +
                        "log-buttonpane\").prepend(\"<div style=\'float: left;\' class=\'verror\' data-cy=\'e" +
                        "rrormessage\'> <span class=\'rred\'>Username must be an email address.</span><br" +
                        "></div>\");\r\n                        intuneUsername.addClass(\"verror\");\r\n         " +
                        "               return false;\r\n                    }\r\n\r\n                   " +
                        " if (!isValidGuid(appIdValue)) {\r\n                        $(\".ui-dialog-buttonpa" +
                        "ne\").prepend(\"<div style=\'float: left;\' class=\'verror\' data-cy=\'errormessage\'> " +
                        "<span class=\'rred\'>Application ID must be a GUID (format xxxxxxxx-xxxx-xxxx-xx" +
                        "xx-xxxxxxxxxxxx).</span><br></div>\");\r\n                        intuneAppId.addCl" +
                        "ass(\"verror\");\r\n                        return false;\r\n                    }\r\n  " +
                        "              }\r\n\r\n                if (selectvalue === ");
                // For this value and the next, only an earlier error mark on #credname is cleared.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(17));
                @__w.Write(" ||\r\n                    selectvalue === ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(16));
                @__w.Write(") {\r\n                    var credname = $(\'#credname\');\r\n                  " +
                        "  credname.removeClass(\"verror\");\r\n                }\r\n\r\n                if (sel" +
                        "ectvalue ===  ");
                // For this value, the error marks on the server name and credential name fields
                // are cleared.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(18));
                @__w.Write(") {\r\n                    var sccmServername = $(\"#Sccmserver\");\r\n          " +
                        "          sccmServername.removeClass(\"verror\");\r\n                    var cred" +
                        "name = $(\'#credname\');\r\n                    credname.removeClass(\"verror\");\r" +
                        "\n                }\r\n\r\n                if (selectvalue ===  ");
                // For this value, and only when the new-credential option is checked, each empty
                // field among name, access key and secret key is marked, and each filled one is
                // unmarked. These checks mark fields without returning.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(12));
                @__w.Write(") {\r\n                    if (document.getElementById(\"newAwsCredential\").c" +
                        "hecked) {\r\n                        var credname = $(\'#awscredname\');\r\n       " +
                        "                 var crednameValue = $.trim(credname.val());\r\n                 " +
                        "       var accesskey = $(\'#accesskey\');\r\n                        var accesskey" +
                        "Value = $.trim(accesskey.val());\r\n                        var secretkey = $(\'#s" +
                        "ecretkey\');\r\n                        var secretkeyValue = $.trim(secretkey.val(" +
                        "));\r\n\r\n                        if (crednameValue === \"\")\r\n                     " +
                        "       credname.addClass(\'verror\');\r\n                        else\r\n              " +
                        "              credname.removeClass(\'verror\');\r\n                        if (acc" +
                        "esskeyValue === \"\")\r\n                            accesskey.addClass(\'verror\');\r\n " +
                        "                       else\r\n                            accesskey.removeClass(" +
                        "\'verror\');\r\n                        if (secretkeyValue === \"\")\r\n               " +
                        "             secretkey.addClass(\'verror\');\r\n                        else\r\n      " +
                        "                      secretkey.removeClass(\'verror\');\r\n                    }" +
                        "\r\n                }\r\n\r\n                if (selectvalue === ");
                // For this value and the next two, the four cloud credential fields lose any error
                // mark before the reply is read.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(21));
                @__w.Write("\r\n                    || selectvalue === ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(20));
                @__w.Write("\r\n                    || selectvalue === ");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(19));
                // The parsed reply drives the display of server-side errors. Each key of
                // ReturnValues names a field id inside #addscanningtargetfrm to mark. Specific
                // message texts mark specific fields. The message is then appended to an existing
                // error block or prepended as a new one, and the callback returns false. Without
                // Error, the target table reloads.
                @__w.Write(") {\r\n                    var credname = $(\'#microsoftcloudservicecredential" +
                        "name\');\r\n                    var applicationId = $(\'#microsoftcloudserviceappl" +
                        "icationid\');\r\n                    var directoryId = $(\'#microsoftcloudservice" +
                        "directoryid\');\r\n                    var certificateThumbprint = $(\'#microsoftc" +
                        "loudservicecertificatethumbprint\');\r\n\r\n                    credname.removeCl" +
                        "ass(\'verror\');\r\n                    applicationId.removeClass(\'verror\');\r\n    " +
                        "                directoryId.removeClass(\'verror\');\r\n                    certifi" +
                        "cateThumbprint.removeClass(\'verror\');\r\n                }\r\n\r\n                var" +
                        " data = JSON.parse(newdata);\r\n\r\n                if (data.Error) {\r\n              " +
                        "      $.each(data.ReturnValues, function (key, value) {\r\n                      " +
                        "      $(\'#addscanningtargetfrm #\' + key).addClass(\'verror\');\r\n                  " +
                        "  });\r\n\r\n                    if (data.Emsg === \"");
                // Message texts are HTML-encoded before they are placed in the JS string
                // comparisons.
                @__w.Write(System.Web.HttpUtility.HtmlEncode("This credential name is already in use."));
                @__w.Write("\"\r\n                        || data.Emsg === \"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode("The allowed max. characters of the name fi" +
                        "eld is 100."));
                @__w.Write("\"\r\n                        || data.Emsg === \"");
                // A match on any of these three texts marks the credential name field.
                @__w.Write(System.Web.HttpUtility.HtmlEncode("\'<\' and \'>\' are not allowed."));
                @__w.Write("\") {\r\n                        credname.addClass(\'verror\');\r\n               " +
                        "     }\r\n\r\n                    if (data.Emsg === \"");
                // A match marks the application ID field.
                @__w.Write(System.Web.HttpUtility.HtmlEncode("Application(client) ID must be a GUID(forma" +
                        "t xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx)."));
                @__w.Write("\") {\r\n                        applicationId.addClass(\'verror\');\r\n          " +
                        "          }\r\n\r\n                    if (data.Emsg === \"");
                // A match marks the directory ID field.
                @__w.Write(System.Web.HttpUtility.HtmlEncode("Directory (tenant) ID must be a GUID (format" +
                        " xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx)."));
                @__w.Write("\") {\r\n                        directoryId.addClass(\'verror\');\r\n            " +
                        "        }\r\n\r\n                    if (data.Emsg === \"");
                // A match marks the certificate thumbprint field.
                @__w.Write(System.Web.HttpUtility.HtmlEncode("Certificate thumbprint needs to contain 40 " +
                        "characters."));
                @__w.Write("\") {\r\n                        certificateThumbprint.addClass(\'verror\');" +
                        "\r\n                    }\r\n\r\n                    if (data.Emsg === \"");
                // HtmlEncode turns the double quote in this text into &quot;, so the surrounding
                // double-quoted JS literal is not ended early.
                @__w.Write(System.Web.HttpUtility.HtmlEncode("/ : ; , * ? \" < > | [ ] + are not allowed." +
                        ""));
                // preSubmitCheck packs repeated filter inputs into one hidden value each, every
                // value followed by '$'. Filters 'A' and 'B' give 'A$B$', and no filter inputs
                // give an empty string. The same is done for OUs, sites and resource groups. The
                // edit handler then collects the row's type from rel, the cell selectors, and the
                // options and schedule links, keeping their hrefs so that panels open during the
                // edit can be reloaded.
                @__w.Write("\") {\r\n                        accesskey.addClass(\'verror\');\r\n               " +
                        "     }\r\n\r\n                    if ($(\'#DialogLoader\').parent().find(\'.ui-dialog-" +
                        "buttonpane .verror\').length > 0) $(\'#DialogLoader\').parent().find(\'.ui-dialog-b" +
                        "uttonpane .verror\').html($(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonp" +
                        "ane .verror\').html() + \'<span class=\"rred\">\' + data.Emsg + \'</span>\');\r\n    " +
                        "                else $(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpane" +
                        "\').prepend(\'<div class=\"verror\" style=\"float: left;\" data-cy=\"errormessage" +
                        "\"><span class=\"rred\">\' + data.Emsg + \'</span><br></div>\');\r\n                  " +
                        "   return false;\r\n                }\r\n                else {\r\n                   " +
                        " ReloadScanningTargets();\r\n                }\r\n            }, undefined, undefin" +
                        "ed, confirmmessage,\r\n                {\r\n                    preSubmitCheck: fun" +
                        "ction () {\r\n                        var value = \"\";\r\n                       " +
                        " var count = 0;\r\n                        $(\"[name=OUFilter]\").each(function" +
                        " () {\r\n                            value += $(this).val() + \"$\";\r\n            " +
                        "                count++;\r\n                        });\r\n                        if " +
                        "(count == 0) {\r\n                            $(\"[name=ous]\").val(\"\");\r\n          " +
                        "              } else {\r\n                            $(\"[name=ous]\").val(value);" +
                        "\r\n                        }\r\n\r\n                        var value = \"\";\r\n      " +
                        "                  var count = 0;\r\n                        $(\"[name=SiteFilter]" +
                        "\").each(function () {\r\n                            value += $(this).val() + \"$" +
                        "\";\r\n                            count++;\r\n                        });\r\n             " +
                        "           if (count == 0) {\r\n                            $(\"[name=sites]\").val" +
                        "(\"\");\r\n                        } else {\r\n                            $(\"[name=sit" +
                        "es]\").val(value);\r\n                        }\r\n\r\n                        var valu" +
                        "e = \"\";\r\n                        var count = 0;\r\n                        $(\"[name=" +
                        "ResourceGroupFilter]\").each(function () {\r\n                            value += " +
                        "$(this).val() + \"$\";\r\n                            count++;\r\n                      " +
                        "  });\r\n                        if (count == 0) {\r\n                            $(\"" +
                        "[name=resourcegroups]\").val(\"\");\r\n                        } else {\r\n            " +
                        "                $(\"[name=resourcegroups]\").val(value);\r\n                       " +
                        " }\r\n\r\n                        return true;\r\n                    }\r\n            " +
                        "    });\r\n        });\r\n\r\n\r\n        $(document).on(\'click\', \'.actEditScanTarge" +
                        "t\', function (event) {\r\n            event.preventDefault();\r\n            var type" +
                        " = $(this).closest(\'tr\').attr(\'rel\');\r\n            var selectorTarget = $(this" +
                        ").closest(\'tr\').find(\'.Targets\');\r\n            var selectorenabled = $(this).c" +
                        "losest(\'tr\').find(\'.checkenabled\');\r\n            var selectorDescription = $(t" +
                        "his).closest(\'tr\').find(\'.Description\');\r\n            var selectorUniInfo = $" +
                        "(this).closest(\'tr\').find(\'.uniInfo\');\r\n            var selectorEdit = $(this)" +
                        ".closest(\'tr\').find(\'.editlinkrenew\');\r\n            var icontd = $(this).closes" +
                        "t(\'tr\').find(\'td.awsicon img\');\r\n            if (type === \'");
                // For this rel value, the icon is taken from the assettypeicon cell instead of the
                // awsicon cell.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(5));
                // A row with IP option links uses those links; any other row falls back to the
                // asset-group options link. The schedule link is taken from the first class that
                // the row contains.
                @__w.Write("\') {\r\n                icontd = $(this).closest(\'tr\').find(\'td.assettypeico" +
                        "n img\');\r\n            }\r\n            var selectorOptions = \"\";\r\n            if " +
                        "($(this).closest(\'tr\').find(\'.ShowIPOptions\').length != 0) {\r\n                s" +
                        "electorOptions = $(this).closest(\'tr\').find(\'.ShowIPOptions\');\r\n            } el" +
                        "se {\r\n                selectorOptions = $(this).closest(\'tr\').find(\'.ShowAssetG" +
                        "roupOptions\');\r\n            }\r\n            var srcOptions = selectorOptions.attr(" +
                        "\'href\');\r\n            var selectorSchedules = \"\";\r\n            if ($(this).close" +
                        "st(\'tr\').find(\'.ShowIPSchedule\').length != 0) {\r\n                 selectorSchedul" +
                        "es = $(this).closest(\'tr\').find(\'.ShowIPSchedule\');\r\n            } else if ($(th" +
                        "is).closest(\'tr\').find(\'.ShowAwsSchedule\').length != 0) {\r\n                selec" +
                        "torSchedules = $(this).closest(\'tr\').find(\'.ShowAwsSchedule\');\r\n            } else " +
                        "if ($(this).closest(\'tr\').find(\'.ShowOffice365V2Schedule\').length != 0) {\r\n         " +
                        "       selectorSchedules = $(this).closest(\'tr\').find(\'.ShowOffice365V2Schedule\'" +
                        ");\r\n            } else if ($(this).closest(\'tr\').find(\'.ShowOffice365Schedule\').len" +
                        "gth != 0) {\r\n                selectorSchedules = $(this).closest(\'tr\').find(\'.ShowO" +
                        "ffice365Schedule\');\r\n            } else if ($(this).closest(\'tr\').find(\'.ShowAzureSc" +
                        "hedule\').length != 0) {\r\n                selectorSchedules = $(this).closest(\'tr\')." +
                        "find(\'.ShowAzureSchedule\');\r\n            } else if ($(this).closest(\'tr\').find(\'." +
                        "ShowIntuneSchedule\').length != 0) {\r\n                selectorSchedules = $(this).cl" +
                        "osest(\'tr\').find(\'.ShowIntuneSchedule\');\r\n            } else if ($(this).closest(" +
                        "\'tr\').find(\'.ShowIntuneV2Schedule\').length != 0) {\r\n                selectorSched" +
                        "ules = $(this).closest(\'tr\').find(\'.ShowIntuneV2Schedule\');\r\n            }else if" +
                        " ($(this).closest(\'tr\').find(\'.ShowChromeOsSchedule\').length != 0) {\r\n            " +
                        "    selectorSchedules = $(this).closest(\'tr\').find(\'.ShowChromeOsSchedule\');\r\n   " +
                        "         }else if ($(this).closest(\'tr\').find(\'.ShowVMwareWorkspaceOneUEMSchedul" +
                        "e\').length != 0) {\r\n                selectorSchedules = $(this).closest(\'tr\').find" +
                        "(\'.ShowVMwareWorkspaceOneUEMSchedule\');\r\n            }else if ($(this).closest(\'t" +
                        "r\').find(\'.ShowSccmSchedule\').length != 0) {\r\n                selectorSchedules =" +
                        " $(this).closest(\'tr\').find(\'.ShowSccmSchedule\');\r\n            }\r\n            el" +
                        "se {\r\n                 selectorSchedules = $(this).closest(\'tr\').find(\'.ShowAsse" +
                        "tGroupSchedule\');\r\n            }\r\n            var srcSchedules = selectorSchedule" +
                        "s.attr(\'href\');\r\n\r\n            StandardDialog($(this).attr(\"href\"), \"Edit Scann" +
                        "ing Target\", function (data) {\r\n                $(\".ui-dialog-buttonpane .ver" +
                        "ror\").remove();\r\n                if (type === 14) {\r\n                    var targ" +
                        "et = $(\"#editAzureTarget\");\r\n                    target.removeClass(\"verror\");\r\n" +
                        "                    var targetValue = $.trim(target.val());\r\n\r\n                " +
                        "    if (!isValidGuid(targetValue)) {\r\n                        $(\".ui-dialog-" +
                        "buttonpane\").prepend(\"<div style=\'float: left;\' class=\'verror\' data-cy=\'erro" +
                        "rmessage\'> <span class=\'rred\'>Subscription ID must be a GUID (format xxxxxxxx-" +
                        "xxxx-xxxx-xxxx-xxxxxxxxxxxx).</span><br></div>\");\r\n                        target.a" +
                        "ddClass(\"verror\");\r\n                        return false;\r\n                    }\r" +
                        "\n                }\r\n\r\n                if (type === \'");
                // Edit form for this type: empty credential fields are marked only when the
                // new-credential option is checked.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(12));
                // On success, AddedRows[0] carries the updated row: [0] target, [1] description,
                // [2] unique info, [3] edit-link HTML, [4] '1' for enabled, and [5] the icon file
                // name. An Error reply prepends its message and returns false.
                @__w.Write("\') {\r\n\r\n                    if (document.getElementById(\"editNewAwsCredenti" +
                        "al\").checked) {\r\n                        var credname = $(\'#editcredname\');\r\n" +
                        "                        var crednameValue = $.trim(credname.val());\r\n            " +
                        "            var accesskey = $(\'#editaccesskey\');\r\n                        var ac" +
                        "cesskeyValue = $.trim(accesskey.val());\r\n                        var secretkey =" +
                        " $(\'#editsecretkey\');\r\n                        var secretkeyValue = $.trim(secret" +
                        "key.val());\r\n\r\n                        if (crednameValue === \"\")\r\n            " +
                        "                credname.addClass(\'verror\');\r\n                        else\r\n        " +
                        "                    credname.removeClass(\'verror\');\r\n                        if (" +
                        "accesskeyValue === \"\")\r\n                            accesskey.addClass(\'verror\');" +
                        "\r\n                        else\r\n                            accesskey.removeClass" +
                        "(\'verror\');\r\n                        if (secretkeyValue === \"\")\r\n              " +
                        "              secretkey.addClass(\'verror\');\r\n                        else\r\n     " +
                        "                       secretkey.removeClass(\'verror\');\r\n                    }" +
                        "\r\n                }\r\n\r\n                var r = $.parseJSON(data);\r\n          " +
                        "      if (r.Error) {\r\n                    $(\".ui-dialog-buttonpane\").prepend(" +
                        "\"<div style=\'float: left;\' class=\'verror\' data-cy=\'errormessage\'>  <span clas" +
                        "s=\'rred\'>Error while saving:<br /> \" + r.Emsg + \"</span><br></div>\");\r\n        " +
                        "            return false;\r\n                }\r\n                $(selectorTarget)" +
                        ".html(r.AddedRows[0][0]);\r\n                $(selectorDescription).html(r.AddedR" +
                        "ows[0][1]);\r\n\r\n\r\n                if (type === \'");
                // For this type, the icon src is rebuilt under the images folder from
                // AddedRows[0][5].
                @__w.Write(System.Web.HttpUtility.HtmlEncode(12));
                @__w.Write("\') icontd.attr(\'src\', \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/\' + r.AddedRows[0][5]);                \r\n                else if (typ" +
                        "e === \'");
                // The same icon update applies to this second type.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(5));
                @__w.Write("\') icontd.attr(\'src\', \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/\' + r.AddedRows[0][5]);\r\n                else if (type !== \'");
                // The unique-info cell is refreshed only for types outside the quoted list built
                // here.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(13));
                @__w.Write("\' && type !== \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(14));
                @__w.Write("\' && type !== \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(15));
                @__w.Write("\' && type !== \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(16));
                @__w.Write("\' && type !== \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(17));
                @__w.Write("\' && type !== \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(18));
                // The edit-link HTML is replaced only when it is non-empty. After the enabled box
                // is set, checkdisablescanning re-syncs the scannow links. Options and schedule
                // panels are reloaded only if they currently have content, so closed panels stay
                // closed. confirmmessage is then replaced with a new object for later dialogs.
                // isValidGuid accepts only the 8-4-4-4-12 hex form:
                // '123e4567-e89b-12d3-a456-426614174000' passes, while the same value in braces
                // fails. The scan list toggles on #scanNowList and hides on other clicks and on
                // scroll.
                @__w.Write("\') $(selectorUniInfo).html(r.AddedRows[0][2]);\r\n                else if (t" +
                        "ype !== 13 && type !== 14 && type !== 15 && type !== 16 && type !== 17 && type " +
                        "!== 18) $(selectorUniInfo).html(r.AddedRows[0][2]);\r\n                if (r.Adde" +
                        "dRows[0][3] != \"\") {\r\n                    $(selectorEdit).html(r.AddedRows[0][" +
                        "3]);\r\n                }\r\n                if (r.AddedRows[0][4] == \"1\") {\r\n    " +
                        "                $(selectorenabled).prop(\"checked\", true);\r\n                } e" +
                        "lse {\r\n                    $(selectorenabled).prop(\"checked\", false);\r\n          " +
                        "      }\r\n                checkdisablescanning();\r\n                if (selector" +
                        "Options.parent().find(\".ShowOptions\").length != 0) {\r\n                    var cl" +
                        "oseShowOptions = selectorOptions.parent().find(\".ShowOptions\");\r\n              " +
                        "      if (closeShowOptions.parent().find(\".ShowOptions\").length == 0) $(this).p" +
                        "arent().append(\"<div class=\'ShowOptions\'></div>\");\r\n                    else if" +
                        "($.trim(closeShowOptions.html()) !== \'\') closeShowOptions.load(srcOptions);\r\n    " +
                        "            }\r\n\r\n                if (selectorSchedules.parent().find(\".ShowSche" +
                        "dule\").length != 0) {\r\n                    var closeShowSchedule = selectorSche" +
                        "dules.parent().find(\".ShowSchedule\");\r\n                    if (closeShowSchedu" +
                        "le.parent().find(\".ShowSchedule\").length == 0) $(this).parent().append(\"<div c" +
                        "lass=\'ShowSchedule\'></div>\");\r\n                    else if($.trim(closeShowSche" +
                        "dule.html()) !== \'\') {\r\n                        closeShowSchedule.load(srcSchedul" +
                        "es, function () {\r\n                            if ($(this).find(\'#chRecurring\').p" +
                        "rop(\'checked\')) {\r\n                                $(this).find(\'#chRecurring\').p" +
                        "arent().parent().parent().parent().parent().prev().find(\'.scheduleDay\').each(fu" +
                        "nction () {\r\n                                    $(this).children().first().prop" +
                        "(\'checked\', false);\r\n                                    $(this).children().fi" +
                        "rst().attr(\'disabled\', \'disabled\');\r\n                                });\r\n        " +
                        "                    }\r\n                        });\r\n                    }\r\n     " +
                        "           }\r\n                confirmmessage = { confirm: undefined };\r\n" +
                        "\r\n                return true;\r\n            }, undefined, undefined, confirmme" +
                        "ssage,\r\n            {\r\n                preSubmitCheck: function () {\r\n         " +
                        "           var value = \"\";\r\n                    var count = 0;\r\n             " +
                        "       $(\"[name=OUFilter]\").each(function () {\r\n                        val" +
                        "ue += $(this).val() + \"$\";\r\n                        count++;\r\n                 " +
                        "   });\r\n                    if (count == 0) {\r\n                        $(\"[name=" +
                        "ous]\").val(\"\");\r\n                    } else {\r\n                        $(\"[name" +
                        "=ous]\").val(value);\r\n                    }\r\n\r\n                    var value " +
                        "= \"\";\r\n                    var count = 0;\r\n                    $(\"[name=SiteFilt" +
                        "er]\").each(function () {\r\n                        value += $(this).val() + \"$\";\r" +
                        "\n                        count++;\r\n                    });\r\n                    i" +
                        "f (count == 0) {\r\n                        $(\"[name=sites]\").val(\"\");\r\n          " +
                        "          } else {\r\n                        $(\"[name=sites]\").val(value);\r\n   " +
                        "                 }\r\n\r\n                    var value = \"\";\r\n                   " +
                        " var count = 0;\r\n\r\n                    return true;\r\n                }\r\n        " +
                        "    });\r\n        });\r\n\r\n        function isValidGuid(guid) {\r\n            retur" +
                        "n /^[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}$" +
                        "/.test(guid);\r\n        }\r\n\r\n        $(document).on(\'click\', \'#scanNowList\', " +
                        "function () {\r\n            if ($(\'#scanninglist\').css(\'display\') == \'block\') " +
                        "$(\'#scanninglist\').hide();\r\n            else $(\'#scanninglist\').slideDown(\"fast" +
                        "\");\r\n        });\r\n\r\n        $(document).on(\'click\', \'.arrowmenu\', function (" +
                        "e) { e.stopPropagation(); });\r\n        $(document).on(\'click\', \'.arrowmenu ul\', " +
                        "function () {\r\n            $(\'#scanninglist\').hide();\r\n        });\r\n\r\n        $(" +
                        "document).on(\'click\', function (e) {\r\n            if (e.target.id != \'scanNowLi" +
                        "st\' && !$(e.target).hasClass(\'arrowmenu\')) $(\'#scanninglist\').hide();\r\n       " +
                        " });\r\n        $(window).scroll(function () { $(\'#scanninglist\').hide(); });\r\n    " +
                        "    $(document).on(\'click\', \'#scanninglist li\', function () {\r\n        ");
                // Decided on the server at render time. When license disallows licensedAssets, the
                // list-item click handler holds only the limit alert; otherwise it holds the scan
                // switch. A license change therefore takes effect in the browser only after the
                // page is reloaded.
                if (!license.IsAssetScanningAllowed(licensedAssets)) {
                    // proceed is set to 0 in this branch.
                    @__w.Write("\r\n            proceed = 0;\r\n            CustomAlert(\"<div style=\'displ" +
                            "ay:block;float:right;\'>This installation\'s licensed asset limit has been re" +
                            "ached. Your Ralvorix license is limited to ");
                    // The asset count in this alert comes from the cached licenseFeatures object.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(licenseFeatures.Assets));
                    @__w.Write(" assets.<br>To resume scanning assets, please upgrade your license.<br>Y" +
                            "ou can request an upgrade via <a href=\\\'https://www.ralvorix.com/pricing\'" +
                            ">this page</a> or contact our sales team directly via <a href=\'https://www." +
                            "ralvorix.com/contact-sales/\' target = \'_blank\' >sales</a><br>We advise y" +
                            "ou to select \'\'I want to add assets or helpdesk agents to my license\'\' in t" +
                            "he \'\'How can we help you today\'\' section.</div>\", \'Licensed asset limit re" +
                            "ached\', \'\');\r\n        ");
                }
                else {
                    // Each list item's id chooses the action URL. An id with no matching case
                    // leaves source empty and isFeatureGated false.
                    @__w.Write("\r\n            var source = \"\";\r\n            var scanid = $(this).attr" +
                            "(\'id\');\r\n            var isFeatureGated = false;\r\n            var acces" +
                            "sToFeatures = ");
                    // Feature access is fixed here as a JS boolean at render time.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(licenseFeatures.HasAccessToFeatures().ToString().ToLowerInvariant()));
                    // List-item ids must match these case labels exactly, including letter case.
                    // An item whose id differs gets no URL.
                    @__w.Write(";\r\n            switch (scanid) {\r\n            case \"ActiveScanning\":\r" +
                            "\n                source=\"ScanningServerActions.aspx?action=scanactivescann" +
                            "ing&Servername=");
                    // The server name is appended as the Servername value; the same write repeats
                    // for each case below.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("\";\r\n                break;\r\n            case \"Workgroupscanning\":\r\n    " +
                            "            source=\"ScanningServerActions.aspx?action=scanworkgroup&Serv" +
                            "ername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("\";\r\n                break;\r\n            case \"IPRangeScanning\":\r\n    " +
                            "            source=\"ScanningServerActions.aspx?action=scaniprange&Server" +
                            "name=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("\";\r\n                break;\r\n            case \"AssetGroupScanning\":\r\n  " +
                            "              source=\"ScanningServerActions.aspx?action=scanassetgroup&S" +
                            "ervername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("\";\r\n                break;\r\n            case \"AssetTypeScanning\":\r\n   " +
                            "             source=\"ScanningServerActions.aspx?action=scanassettype&Serv" +
                            "ername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("\";\r\n                break;\r\n            case \"AssetReportScanning\":\r\n " +
                            "               source=\"ScanningServerActions.aspx?action=scanassetreport&" +
                            "Servername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("\";\r\n                break;\r\n            case \"WindowsComputerScanning\"" +
                            ":\r\n                source=\"ScanningServerActions.aspx?action=scanwindows" +
                            "computer&Servername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("\";\r\n                break;\r\n            case \"ADComputerPathScanning\":" +
                            "\r\n                source=\"ScanningServerActions.aspx?action=scancomputer" +
                            "path&Servername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("\";\r\n                break;\r\n            case \"ADUserPathScanning\":\r\n   " +
                            "             source=\"ScanningServerActions.aspx?action=scanuserpath&Serv" +
                            "ername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("\";\r\n                break;\r\n            case \"EventlogComputerScanning" +
                            "\":\r\n                source=\"ScanningServerActions.aspx?action=scaneventlo" +
                            "gcomputer&Servername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("\";\r\n                break;\r\n            case \"EventlogADPathScanning\"" +
                            ":\r\n                source=\"ScanningServerActions.aspx?action=scaneventlo" +
                            "gpath&Servername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("\";\r\n                break;\r\n            case \"AwsScanning\":\r\n          " +
                            "      source = \"ScanningServerActions.aspx?action=scanspecificassettype&S" +
                            "ervername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    // Cases that use the scanspecificassettype action add an Assettype value and
                    // mark the scan as gated.
                    @__w.Write("&Assettype=aws\";\r\n                isFeatureGated = true;\r\n              " +
                            "  break;\r\n            case \"AzureScanning\":\r\n                source = \"S" +
                            "canningServerActions.aspx?action=scanspecificassettype&Servername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("&Assettype=azure\";\r\n                isFeatureGated = true;\r\n              " +
                            "  break;\r\n            case \"AzureAdScanning\":\r\n                source = \"S" +
                            "canningServerActions.aspx?action=scanspecificassettype&Servername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("&Assettype=azureAd\";\r\n                isFeatureGated = true;\r\n             " +
                            "   break;\r\n            case \"IntuneScanning\":\r\n                source = \"Sc" +
                            "anningServerActions.aspx?action=scanspecificassettype&Servername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("&Assettype=intune\";\r\n                isFeatureGated = true;\r\n             " +
                            "   break;\r\n            case \"IntuneV2Scanning\":\r\n                source = \"S" +
                            "canningServerActions.aspx?action=scanspecificassettype&Servername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("&Assettype=intuneV2\";\r\n                isFeatureGated = true;\r\n           " +
                            "     break;\r\n            case \"office365Scanning\":\r\n                sourc" +
                            "e= \"ScanningServerActions.aspx?action=scanspecificassettype&Servername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("&Assettype=office\";\r\n                isFeatureGated = true;\r\n            " +
                            "    break;\r\n            case \"office365V2Scanning\":\r\n                sour" +
                            "ce = \"ScanningServerActions.aspx?action=scanspecificassettype&Servername" +
                            "=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("&Assettype=officeV2\";\r\n                isFeatureGated = true;\r\n         " +
                            "       break;\r\n            case \"ChromeOsScanning\":\r\n                sour" +
                            "ce= \"ScanningServerActions.aspx?action=scanspecificassettype&Servername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("&Assettype=chromeos\";\r\n                isFeatureGated = true;\r\n         " +
                            "           break;\r\n            case \"VMwareWorkspaceOneUEMScanning\":\r\n   " +
                            "             source= \"ScanningServerActions.aspx?action=scanspecificassett" +
                            "ype&Servername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    @__w.Write("&Assettype=vmwareworkspaceoneuem\";\r\n                isFeatureGated = true" +
                            ";\r\n                    break;\r\n            case \"SccmScanning\":\r\n      " +
                            "          source= \"ScanningServerActions.aspx?action=scanspecificassettyp" +
                            "e&Servername=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                    // A gated scan without feature access sets proceed to 0 and shows the upgrade
                    // alert instead of posting.
                    @__w.Write("&Assettype=sccm\";\r\n                isFeatureGated = true;\r\n                " +
                            "break;\r\n            }\r\n\r\n            //LAN-2262 Feature gating - Prevent" +
                            " the user from triggering scans\r\n            if (isFeatureGated && !accessTo" +
                            "Features) {\r\n                proceed = 0;\r\n                ");
                    // Same text and Base64 encoding as the earlier data/data2 pair, built again
                    // inside this branch for the link in the list alert.
                    System.Byte[] bac1 = System.Text.Encoding.UTF8.GetBytes(string.Concat("pid=", license.OrderReference, "&email=", license.Orderedby, "&licensetype=", license.Edition, "&assetlimit=", license.Assets, "&assetcount=", LS.User.Current().SessionObjects["assetcount"]));
                    string bac = System.Convert.ToBase64String(bac1);
                    @__w.Write("\r\n                CustomAlert(\r\n                    \"<div style=\'displa" +
                            "y:block;float:right;\'>This feature is disabled for your license type.<br>Le" +
                            "arn how you can <a href=\\\"https://ralvorix.com/release-overview/?data=");
                    // The encoded text becomes the data value of the link in this alert.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(bac));
                    // Otherwise the source URL is posted. On success, each row marker tied to the
                    // scan id is relabelled 'In scanning queue' when the enabled checkbox in its
                    // parent is checked. MethodsScheduleCheck then runs at once to fetch fresh
                    // status, and an info alert confirms. An Error reply only shows its message.
                    @__w.Write("\\\" target=\\\"_blank\\\"><b style=\'color:#FF8A00;\'>enable this feature</b></a>." +
                            "\",\r\n                    \'License warning\',\r\n                    \'\');\r\n   " +
                            "         } else {         \r\n                $.post(source, function (data) " +
                            "{\r\n                    //UI action\r\n                    var dat = JSON.parse" +
                            "(data);\r\n                    if (dat.Error) {\r\n                        CustomA" +
                            "lert(dat.Emsg, \"Error\", \"error\");\r\n                    }\r\n               " +
                            " else {\r\n                        switch (scanid) {\r\n                         " +
                            "   case \"ActiveScanning\":\r\n                                $.each($(\'.acti" +
                            "vescanningnow\'), function () {\r\n                                    var se" +
                            "lector = $(this);\r\n                                    if ($(this).parent" +
                            "().find(\'.activescanningenabled\').find(\'input\').prop(\'checked\') == true)" +
                            " {\r\n                                        selector.html(\'<span class=\"la" +
                            "stScan\" >In scanning queue</span>\');\r\n                                    }" +
                            "\r\n                                });\r\n                            break;" +
                            "\r\n                            case \"Workgroupscanning\":\r\n                  " +
                            "              $.each($(\'.workgroupnow\'), function () {\r\n                  " +
                            "                  var selector = $(this);\r\n                                  " +
                            "  if ($(this).parent().find(\'.workgroupscanningenabled\').find(\'input\').pro" +
                            "p(\'checked\') == true) {\r\n                                        selector.h" +
                            "tml(\'<span class=\"lastScan\" >In scanning queue</span>\');\r\n               " +
                            "                     }\r\n                                });\r\n              " +
                            "              break;\r\n                            case \"IPRangeScanning\":" +
                            "\r\n                                $.each($(\'.iprangenow\'), function () {" +
                            "\r\n                                    var selector = $(this);\r\n            " +
                            "                        if ($(this).parent().find(\'.iprangescanningenabled" +
                            "\').find(\'input\').prop(\'checked\') == true) {\r\n                               " +
                            "         selector.html(\'<span class=\"lastScan\" >In scanning queue</span>" +
                            "\');\r\n                                    }\r\n                                }" +
                            ");\r\n                            break;\r\n                            case \"" +
                            "AssetGroupScanning\":\r\n                                $.each($(\'.assetgro" +
                            "upnow\'), function () {\r\n                                    var selector =" +
                            " $(this);\r\n                                    if ($(this).parent().find(" +
                            "\'.assetgroupscanningenabled\').find(\'input\').prop(\'checked\') == true) {\r\n " +
                            "                                       selector.html(\'<span class=\"lastScan\"" +
                            " >In scanning queue</span>\');\r\n                                    }\r\n     " +
                            "                           });\r\n                            break;\r\n       " +
                            "                     case \"AssetTypeScanning\":\r\n                          " +
                            "      $.each($(\'.assettypenow\'), function () {\r\n                         " +
                            "           var selector = $(this);\r\n                                    if" +
                            " ($(this).parent().find(\'.assettypescanningenabled\').find(\'input\').prop(\'" +
                            "checked\') == true) {\r\n                                        selector.html" +
                            "(\'<span class=\"lastScan\" >In scanning queue</span>\');\r\n                    " +
                            "                }\r\n                                });\r\n                      " +
                            "      break;\r\n                            case \"AssetReportScanning\":\r\n  " +
                            "                              $.each($(\'.assetreportnow\'), function () {\r\n" +
                            "                                    var selector = $(this);\r\n               " +
                            "                     if ($(this).parent().find(\'.assetreportscanningenabl" +
                            "ed\').find(\'input\').prop(\'checked\') == true) {\r\n                           " +
                            "             selector.html(\'<span class=\"lastScan\" >In scanning queue</sp" +
                            "an>\');\r\n                                    }\r\n                              " +
                            "  });\r\n                            break;\r\n                            case " +
                            "\"WindowsComputerScanning\":\r\n                                $.each($(\'.w" +
                            "indowscomputernow\'), function () {\r\n                                    var" +
                            " selector = $(this);\r\n                                    if ($(this).paren" +
                            "t().find(\'.windowscomputerscanningenabled\').find(\'input\').prop(\'checked\')" +
                            " == true) {\r\n                                        selector.html(\'<span c" +
                            "lass=\"lastScan\" >In scanning queue</span>\');\r\n                             " +
                            "       }\r\n                                });\r\n                            br" +
                            "eak;\r\n                            case \"ADComputerPathScanning\":\r\n        " +
                            "                        $.each($(\'.adcomputerpathnow\'), function () {\r\n      " +
                            "                              var selector = $(this);\r\n                       " +
                            "             if ($(this).parent().find(\'.adcomputerpathenabled\').find(\'inpu" +
                            "t\').prop(\'checked\') == true) {\r\n                                       " +
                            " selector.html(\'<span class=\"lastScan\" >In scanning queue</span>\');\r\n      " +
                            "                              }\r\n                                });\r\n    " +
                            "                        break;\r\n                            case \"ADUserPath" +
                            "Scanning\":\r\n                                $.each($(\'.aduserpathnow\'), fu" +
                            "nction () {\r\n                                    var selector = $(this);\r\n" +
                            "                                    if ($(this).parent().find(\'.aduserpath" +
                            "scanningenabled\').find(\'input\').prop(\'checked\') == true) {\r\n             " +
                            "                           selector.html(\'<span class=\"lastScan\" >In scann" +
                            "ing queue</span>\');\r\n                                    }\r\n             " +
                            "                   });\r\n                            break;\r\n            " +
                            "                case \"EventlogComputerScanning\":\r\n                        " +
                            "        $.each($(\'.eventlogcomputernow\'), function () {\r\n                    " +
                            "                var selector = $(this);\r\n                                    i" +
                            "f ($(this).parent().find(\'.eventlogcomputerscanningenabled\').find(\'input\')." +
                            "prop(\'checked\') == true) {\r\n                                        selector" +
                            ".html(\'<span class=\"lastScan\" >In scanning queue</span>\');\r\n               " +
                            "                     }\r\n                                });\r\n              " +
                            "              break;\r\n                            case \"EventlogADPathScan" +
                            "ning\":\r\n                                $.each($(\'.eventlogadpathnow\'), func" +
                            "tion () {\r\n                                    var selector = $(this);\r\n  " +
                            "                                  if ($(this).parent().find(\'.eventlogadpat" +
                            "hscanningenabled\').find(\'input\').prop(\'checked\') == true) {\r\n                  " +
                            "                      selector.html(\'<span class=\"lastScan\" >In scanning que" +
                            "ue</span>\');\r\n                                    }\r\n                          " +
                            "      });\r\n                            break;\r\n                            cas" +
                            "e \"ChromeOsScanning\":\r\n                                $.each($(\'.chromeos" +
                            "now\'), function () {\r\n                                    var selector = $(" +
                            "this);\r\n                                    if ($(this).parent().find(\'.che" +
                            "ckenabled\').prop(\'checked\') == true) {\r\n                                     " +
                            "   selector.html(\'<span class=\"lastScan\" >In scanning queue</span>\');\r\n     " +
                            "                           }\r\n                                });\r\n        " +
                            "                        break;\r\n                            case \"VMwareWork" +
                            "spaceOneUEMScanning\":\r\n                                $.each($(\'.vmware" +
                            "workspaceoneuemnow\'), function () {\r\n                                    va" +
                            "r selector = $(this);\r\n                                    if ($(this).par" +
                            "ent().find(\'.checkenabled\').prop(\'checked\') == true) {\r\n                     " +
                            "                   selector.html(\'<span class=\"lastScan\" >In scanning queue<" +
                            "/span>\');\r\n                                    }\r\n                            " +
                            "    });\r\n                                break;\r\n                            ca" +
                            "se \"SccmScanning\":\r\n                                $.each($(\'.sccmnow\'), f" +
                            "unction () {\r\n                                    var selector = $(this);\r\n" +
                            "                                    if ($(this).parent().find(\'.checkenabled" +
                            "\').prop(\'checked\') == true) {\r\n                                        sele" +
                            "ctor.html(\'<span class=\"lastScan\" >In scanning queue</span>\');\r\n           " +
                            "                         }\r\n                                });\r\n                                break;\r\n            " +
                            "                case \"IntuneV2Scanning\":\r\n                                $" +
                            ".each($(\'.intunev2now\'), function () {\r\n                                    var" +
                            " selector = $(this);\r\n                                    if ($(this).paren" +
                            "t().find(\'.checkenabled\').prop(\'checked\') == true) {\r\n                       " +
                            "                 selector.html(\'<span class=\"lastScan\" >In scanning queue</spa" +
                            "n>\');\r\n                                    }\r\n                                });\r" +
                            "\n                                break;\r\n                            case \"Office365V2Scanning\":\r\n                  " +
                            "              $.each($(\'.office365v2now\'), function () {\r\n                  " +
                            "                  var selector = $(this);\r\n                                  " +
                            "  if ($(this).parent().find(\'.checkenabled\').prop(\'checked\') == true) {\r\n    " +
                            "                                    selector.html(\'<span class=\"lastScan\" >In" +
                            " scanning queue</span>\');\r\n                                    }\r\n            " +
                            "                    });\r\n                                break;\r\n           " +
                            "                 case \"AzureAdScanning\":\r\n                                $" +
                            ".each($(\'.azureadnow\'), function () {\r\n                                    var" +
                            " selector = $(this);\r\n                                    if ($(this).paren" +
                            "t().find(\'.checkenabled\').prop(\'checked\') == true) {\r\n                       " +
                            "                 selector.html(\'<span class=\"lastScan\" >In scanning queue</spa" +
                            "n>\');\r\n                                    }\r\n                                });\r" +
                            "\n                                break;\r\n                            case \"Intu" +
                            "neScanning\":\r\n                                $.each($(\'.intune365now\'), fun" +
                            "ction () {\r\n                                    var selector = $(this);\r\n  " +
                            "                                  if ($(this).parent().find(\'.checkenabled\')." +
                            "prop(\'checked\') == true) {\r\n                                        selector." +
                            "html(\'<span class=\"lastScan\" >In scanning queue</span>\');\r\n                 " +
                            "                   }\r\n                                });\r\n                 " +
                            "           break;\r\n                            case \"Office365Scanning\":\r" +
                            "\n                                $.each($(\'.office365now\'), function () {" +
                            "\r\n                                    var selector = $(this);\r\n            " +
                            "                        if ($(this).parent().find(\'.checkenabled\').prop(\'ch" +
                            "ecked\') == true) {\r\n                                        selector.html(" +
                            "\'<span class=\"lastScan\" >In scanning queue</span>\');\r\n                     " +
                            "               }\r\n                                });\r\n                                break;\r\n                     " +
                            "       case \"AzureScanning\":\r\n                                $.each($(\'" +
                            ".azurenow\'), function () {\r\n                                    var selecto" +
                            "r = $(this);\r\n                                    if ($(this).parent().find(" +
                            "\'.checkenabled\').prop(\'checked\') == true) {\r\n                              " +
                            "          selector.html(\'<span class=\"lastScan\" >In scanning queue</span>\')" +
                            ";\r\n                                    }\r\n                                });\r" +
                            "\n                                break;\r\n                        }\r\n            " +
                            "            \r\n                        MethodsScheduleCheck();\r\n\r\n   " +
                            "                     CustomAlert(\"Targets added to the scanning queue.\", \"" +
                            "\", \"info\");\r\n                    }    \r\n                });\r\n            }" +
                            "\r\n        ");
                }
                // Closes the list-item handler. The domain controller edit reads the hidden id
                // cell (axis 'id') of the row two ancestors up. After a successful save, it
                // updates the dns and netbios cells of the row whose id cell equals
                // AddedRows[0][0]. The delete handler copies every td with an axis attribute into
                // an object keyed by that axis, and that object becomes the posted form data.
                @__w.Write(" \r\n    });\r\n\r\n    $(document).on(\"click\",\".editPrefDomainController\", fun" +
                        "ction(e) {\r\n        e.preventDefault();\r\n        var id = $(this).parents().eq(" +
                        "1).find(\"td[axis=\'id\']\").html();\r\n        StandardDialog(\"ScanningServerAction" +
                        "s.aspx?action=EditPreferredDomainController&Servername=");
                // The server name is URL-encoded and then HTML-encoded, as a query value in a JS
                // string.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                @__w.Write("&id=\"+id, \"Edit Prefered Domain Controller\",function (data) {\r\n            va" +
                        "r r = $.parseJSON(data);\r\n            if (r.Error) {\r\n                $(\".ui-dia" +
                        "log-buttonpane .verror\").remove();\r\n                $(\".ui-dialog-buttonpane\").p" +
                        "repend(\"<div style=\'float: left;\' class=\'verror\' data-cy=\'errormessage\'>  <spa" +
                        "n class=\'rred\'>Error while saving:<br /> \" + r.Emsg + \"</span><br></div>\");" +
                        "\r\n\r\n                return false;\r\n            } else {\r\n                var r" +
                        "ow = $(\"#preferedDomainControllers tr\").filter(function() {\r\n                 " +
                        "           if ($(this).find(\"td[axis=\'id\']\").html() == r.AddedRows[0][0]) return" +
                        " true;\r\n                            return false;\r\n                        });\r\n  " +
                        "              row.find(\"td[axis=\'dns\']\").html(r.AddedRows[0][1]);\r\n              " +
                        "  row.find(\"td[axis=\'netbios\']\").html(r.AddedRows[0][2]);\r\n            }\r\n        " +
                        "});\r\n    });\r\n\r\n    $(document).on(\'click\', \'.actDelScanTarget\', function (" +
                        "e) {\r\n        e.preventDefault();\r\n        var row = new Object();\r\n        var " +
                        "element = $(this).closest(\'tr\');\r\n        $(this).closest(\'tr\').find(\'td\').eac" +
                        "h(function() {\r\n            if($(this).attr(\'axis\') != undefined) row[$(this).att" +
                        "r(\'axis\')] = $(this).html();\r\n        });\r\n        // The tr\'s rel is one highe" +
                        "r than the ScanningTargetType, which is why we have to subtract by one here.\r\n" +
                        "        CustomConfirmdialog(\'Are you sure you want to delete this scanning targ" +
                        "et?\' + ($(this).closest(\'tr\').attr(\'rel\') === \'");
                // These values are written quoted, so they compare as strings with the row's rel.
                // A match adds the note that the associated credential stays.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(13));
                @__w.Write("\' || $(this).closest(\'tr\').attr(\'rel\') === \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(19));
                @__w.Write("\' || $(this).closest(\'tr\').attr(\'rel\') === \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(15));
                @__w.Write("\' || $(this).closest(\'tr\').attr(\'rel\') === \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(20));
                @__w.Write("\' || $(this).closest(\'tr\').attr(\'rel\') === \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(16));
                @__w.Write("\' || $(this).closest(\'tr\').attr(\'rel\') === \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(18));
                // After a confirmed delete, the target table reloads. The enabled checkbox posts
                // TargetName, Enabled ('1' or '0') and UniqueInfo, taken from the row's axis
                // cells. Filter inputs are debounced: each key or change clears the pending timer,
                // resets the page to 0 and schedules a reload 700 ms later, so typing 'abc'
                // quickly causes one reload.
                @__w.Write("\' ? \'<br/>The associated credential will not be deleted automatically, but " +
                        "can be removed manually.\' : \'\'), function (data) {\r\n            if (data) {\r\n" +
                        "                $.post(\'");
                // Delete action URL under the path prefix.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=actDelScanTarget&" +
                        "Servername=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                @__w.Write("\', row, function (data) {\r\n                    /*element.remove();\r\n       " +
                        "             if($(\'#actaddscanningtarget tbody tr\').length == 0) $(\'#actaddscan" +
                        "ningtarget\').hide();*/\r\n                    ReloadScanningTargets();\r\n          " +
                        "      }).fail(function (data) {\r\n                    CustomAlert(\"An error occ" +
                        "urred while removing this row.\", \"Error\", \"error\");\r\n                });\r\n   " +
                        "         }\r\n            else return false;\r\n        });\r\n    });\r\n    \r\n    $(" +
                        "document).on(\'click\', \'#actaddscanningtarget .checkenabled\', function () {\r\n   " +
                        "     var element = $(this);\r\n        $.post(\'");
                // Enable-toggle action URL. Its success callback is empty, so only failures are
                // reported.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=CHKactaddscanning" +
                        "target&ScanServer=");
                // Here the server name goes in the ScanServer query value.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                @__w.Write("\', {TargetName: element.parent().parent().find(\'td[axis=\"TargetName\"]\').h" +
                        "tml(), Enabled: (element.prop(\'checked\') ? \'1\' : \'0\'), UniqueInfo: element" +
                        ".parent().parent().find(\'td[axis=\"UniqueInfo\"]\').html()}, function (data) {\r\n" +
                        "        }).fail(function (data) {\r\n            CustomAlert(\"An error occurred." +
                        "\", \"Error\", \"error\");\r\n        });\r\n    });\r\n\r\n    $(document).on(\'keyup\'," +
                        " \'#actaddscanningtarget input\', function() {\r\n        clearTimeout(scantargetfi" +
                        "lter);\r\n        var filtercol = $(this);\r\n        targetspage = 0;\r\n        sca" +
                        "ntargetfilter = setTimeout(function() {\r\n            ReloadScanningTargets(filt" +
                        "ercol);\r\n        }, 700);\r\n    });\r\n    \r\n    $(document).on(\'change\', \'#actadd" +
                        "scanningtarget select\', function() {\r\n        clearTimeout(scantargetfilter);" +
                        "\r\n        var filtercol = $(this);\r\n        targetspage = 0;\r\n        scantarg" +
                        "etfilter = setTimeout(function() {\r\n            ReloadScanningTargets(filtercol" +
                        ");\r\n        }, 700);\r\n    });\r\n    \r\n    function ReloadScanningTargets(input)" +
                        " {\r\n        ShowLoading();\r\n        $(\'#scanningtargetsdiv\').load(\'");
                // ReloadScanningTargets rebuilds the target table from ScanningTargets.aspx with
                // four filter values, sel, page, sort and order. sel is the changed filter's rel,
                // or '-1' when the function is called without one. After the load it re-enables
                // the paging links and hides the loading overlay.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningTargets.aspx?Server=");
                // The server name is URL-encoded, then HTML-encoded.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                @__w.Write("&f1=\' + encodeURI($(\'#scanningtargetfilter1\').val()) + \'&f2=\' + encodeURI($(" +
                        "\'#scanningtargetfilter2\').val()) + \'&f3=\' + encodeURI($(\'#scanningtargetfilter" +
                        "3\').val()) + \'&f4=\' + encodeURI($(\'#scanningtargetfilter4\').val()) + \'&sel=\' +" +
                        " (input === undefined ? \'-1\' : encodeURI(input.attr(\'rel\'))) + \'&page=\' + enc" +
                        "odeURI(targetspage) + \'&sort=\' + encodeURI(targetssort) + \'&order=\' + encodeUR" +
                        "I(targetsorder), function() {\r\n            $(\'.prevtargetpage\').removeAttr(\'di" +
                        "sabled\');\r\n            $(\'.nexttargettpage\').removeAttr(\'disabled\');\r\n          " +
                        "  HideLoading();\r\n        });\r\n        $(\'#actaddscanningtarget .ShowIPSchedul" +
                        "e\').html(\"<img width=\'9\' height=\'9\' src=\'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // These label resets run as soon as the load starts, not in its callback. They
                // return the schedule links and both expand buttons to their fixed labels.
                @__w.Write("images/collapse.gif\' style=\'padding-top:1px\'\\/>&nbsp;Hide schedule\");\r\n      " +
                        "  $(\'.expandschedules\').html(\'<img width=\"10\" height=\"10\" style=\"padding-top:2" +
                        "px\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/cal.png\">&nbsp;Expand All Schedules\');\r\n        $(\'.expandoptions\').htm" +
                        "l(\'<img width=\"10\" height=\"10\" style=\"padding-top:2px\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // Paging disables both links until the reload callback removes disabled, so a
                // double click does not step twice. The page index moves by one, and the table
                // reloads after 100 ms. Sorting: clicking the current column flips the order; a
                // new column starts ascending, except rel 5 and 6, which start descending. From
                // sort 1, clicking column 3 gives sort 3 asc, and clicking it again gives desc.
                @__w.Write("images/cal.png\">&nbsp;Expand All Options\');\r\n    }\r\n\r\n    $(document).on(\'" +
                        "click\', \'.prevtargetpage\', function(e) {\r\n        e.preventDefault();\r\n       " +
                        " if($(this).attr(\'disabled\') != \'disabled\') {\r\n            $(\'.prevtargetpage\')" +
                        ".attr(\'disabled\', \'disabled\');\r\n            $(\'.nexttargettpage\').attr(\'disab" +
                        "led\', \'disabled\');\r\n            targetspage--;\r\n            clearTimeout(scant" +
                        "argetfilter);\r\n            scantargetfilter = setTimeout(function() {\r\n       " +
                        "         ReloadScanningTargets();\r\n            }, 100);\r\n        }\r\n    });\r" +
                        "\n    \r\n    $(document).on(\'click\', \'.nexttargettpage\', function(e) {\r\n        e.p" +
                        "reventDefault();\r\n        if($(this).attr(\'disabled\') != \'disabled\') {\r\n       " +
                        "     $(\'.prevtargetpage\').attr(\'disabled\', \'disabled\');\r\n            $(\'.nextt" +
                        "argettpage\').attr(\'disabled\', \'disabled\');\r\n            targetspage++;\r\n       " +
                        "     clearTimeout(scantargetfilter);\r\n            scantargetfilter = setTimeout" +
                        "(function() {\r\n                ReloadScanningTargets();\r\n            }, 100);" +
                        "\r\n        }\r\n    });\r\n\r\n    $(document).on(\'click\', \'.targetssortrow th\', fun" +
                        "ction() {\r\n        var rel = $(this).attr(\'rel\');\r\n        if(rel != undefined" +
                        " && rel != \'\') {\r\n            if(rel == targetssort) {\r\n                if(target" +
                        "sorder === \'asc\') targetsorder = \'desc\';\r\n                else targetsorder = " +
                        "\'asc\';\r\n            }\r\n            else {\r\n                if(rel != 6 && rel !=" +
                        " 5) targetsorder = \'asc\';\r\n                else targetsorder = \'desc\';\r\n        " +
                        "    }\r\n            targetssort = rel;\r\n            ReloadScanningTargets();\r\n " +
                        "       }\r\n    });\r\n \r\n    function ShowLoading() {\r\n        $(\"#loadingDial" +
                        "og\").show();\r\n        $(\"#loadingDialog2\").show();\r\n    }\r\n    function HideLoa" +
                        "ding() {\r\n        $(\"#loadingDialog\").hide();\r\n        $(\"#loadingDialog2\").hi" +
                        "de();\r\n    }\r\n\r\n    $(document).on(\"click\", \"#addScanningExclusionBtn\" ,functio" +
                        "n(e) {\r\n        e.preventDefault();\r\n        StandardDialog(\"");
                // Add-exclusion dialog URL under the path prefix.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=acteditexclusion" +
                        "&Servername=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                // The exclusion dialogs share one error routine. All .verror elements are cleared,
                // the message is appended to an existing button-pane block or prepended as a new
                // one, and false is returned. changeExclusionServers sends type from data-type and
                // target from the Type cell's text, encoded with encodeURIComponent.
                @__w.Write("\", \"Add exclusion\", function (data) {\r\n            var json = $.parseJSON(" +
                        "data);\r\n            if(!json.Error) {\r\n                ReloadExclusions();\r\n  " +
                        "          } else {\r\n                $(\'.verror\').html(\'\');\r\n              " +
                        "  if ($(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpane .verror\').length" +
                        " > 0) $(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpane .verror\').html($" +
                        "(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpane .verror\').html() + \'<spa" +
                        "n class=\"rred\">\' + json.Emsg + \'</span>\');\r\n                else $(\'#DialogLo" +
                        "ader\').parent().find(\'.ui-dialog-buttonpane\').prepend(\'<div class=\"verror\" st" +
                        "yle=\"float: left;\" data-cy=\"errormessage\"><span class=\"rred\">\' + json.Emsg + " +
                        "\'</span><br></div>\');\r\n                return false;\r\n            }\r\n        })" +
                        ";\r\n    });\r\n\r\n    $(document).on(\'click\', \'.changeExclusionServers\', function" +
                        "(e) {\r\n        e.preventDefault();\r\n        var row = $(this).closest(\'tr\');\r\n  " +
                        "       StandardDialog(\"");
                // Change-servers action URL under the path prefix.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=changeExclusionSe" +
                        "rvers&type=\" + $(this).attr(\'data-type\') + \"&target=\" + encodeURIComponent(ro" +
                        "w.find(\'td[axis=\"Type\"]\').text()), \"Change exclusion scanservers for \" + row.f" +
                        "ind(\'td[axis=\"Type\"]\').html(), function (data) {\r\n            var json = $.par" +
                        "seJSON(data);\r\n            if(!json.Error) {\r\n                ReloadExclusions();" +
                        "\r\n            } else {\r\n                $(\'.verror\').html(\'\');\r\n              " +
                        "  if ($(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpane .verror\').length" +
                        " > 0) $(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpane .verror\').html($" +
                        "(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpane .verror\').html() + \'<spa" +
                        "n class=\"rred\">\' + json.Emsg + \'</span>\');\r\n                else $(\'#DialogLo" +
                        "ader\').parent().find(\'.ui-dialog-buttonpane\').prepend(\'<div class=\"verror\" st" +
                        "yle=\"float: left;\" data-cy=\"errormessage\"><span class=\"rred\">\' + json.Emsg + " +
                        "\'</span><br></div>\');\r\n                return false;\r\n            }\r\n        })" +
                        ";\r\n    });\r\n\r\n    $(document).on(\'click\', \'.delExclude\', function(e) {\r\n    " +
                        "    e.preventDefault();\r\n        var row = $(this).closest(\'tr\');\r\n         St" +
                        "andardDialog(\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // The delete-exclusion action also carries the server name.
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=delExclude&Server" +
                        "name=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                // delExclude also sends the eventid cell. doesHrefContainFeatureGatedScanningType
                // returns true when the href contains 'type=' followed by any list entry, as a
                // substring test. ReloadExclusions works like ReloadScanningTargets, with type,
                // exclude, reason and comments filters.
                @__w.Write("&type=\" + $(this).attr(\'data-type\') + \"&target=\" + encodeURIComponent(row." +
                        "find(\'td[axis=\"Type\"]\').text()) + \"&eventid=\" + encodeURIComponent(row.find" +
                        "(\'td[axis=\"eventid\"]\').html()), \"Delete scanning exclusion for \" + row.find(\'" +
                        "td[axis=\"Type\"]\').html(), function (data) {\r\n            var json = $.parseJSON" +
                        "(data);\r\n            if(!json.Error) {\r\n                ReloadExclusions();\r\n " +
                        "           } else {\r\n                $(\'.verror\').html(\'\');\r\n                if" +
                        " ($(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpane .verror\').length > 0" +
                        ") $(\'#DialogLoader\').parent().find(\'.ui-dialog-buttonpane .verror\').html($(\'#Di" +
                        "alogLoader\').parent().find(\'.ui-dialog-buttonpane .verror\').html() + \'<span clas" +
                        "s=\"rred\">\' + json.Emsg + \'</span>\');\r\n                else $(\'#DialogLoader\').p" +
                        "arent().find(\'.ui-dialog-buttonpane\').prepend(\'<div class=\"verror\" style=\"floa" +
                        "t: left;\" data-cy=\"errormessage\"><span class=\"rred\">\' + json.Emsg + \'</span><b" +
                        "r></div>\');\r\n                return false;\r\n            }\r\n        });\r\n    });" +
                        "\r\n\r\n        function doesHrefContainFeatureGatedScanningType(href) {\r\n           " +
                        " for (var i = 0; i < featureGatedScanningTypes.length; i++) {\r\n                if" +
                        " (href.indexOf(\"type=\" + featureGatedScanningTypes[i]) > -1) {\r\n                " +
                        "    return true;\r\n                }\r\n            }\r\n\r\n            return false;" +
                        "\r\n        }\r\n\r\n        function ReloadExclusions(input) {\r\n            ShowLoa" +
                        "ding();\r\n            $(\'#exclusionsWrapper\').load(\'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // The exclusions table is fetched from ScanningExclusions.aspx for this server.
                @__w.Write("Scanning/ScanningMethods/ScanningExclusions.aspx?Server=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                // Exclusion sorting differs from target sorting: a new column always starts
                // descending. The AWS edit radios enable or disable the three credential fields.
                // ReloadLdapConfigurations clears its pending timer first and shows the overlay
                // only for user actions. When given no input, it sends the id of the focused table
                // input as sel. After each load it schedules itself again in 30 seconds, so the
                // LDAP table is refreshed periodically.
                @__w.Write("&type=\' + encodeURI($(\'#exclusionsfilter1\').val()) + \'&exclude=\' + encodeURI(" +
                        "$(\'#exclusionsfilter2\').val()) + \'&reason=\' + encodeURI($(\'#exclusionsfilter3\')" +
                        ".val()) + \'&comments=\' + encodeURI($(\'#exclusionsfilter4\').val()) + \'&sel=\' + (" +
                        "input === undefined ? \'-1\' : encodeURI(input.attr(\'rel\'))) + \'&page=\' + encode" +
                        "URI(exclusionspage) + \'&sort=\' + encodeURI(exclusionssort) + \'&order=\' + encodeU" +
                        "RI(exclusionsorder), function () {\r\n                $(\'.prevexclusionspage\').r" +
                        "emoveAttr(\'disabled\');\r\n                $(\'.nextexclusionstpage\').removeAttr(\'" +
                        "disabled\');\r\n                HideLoading();\r\n            });\r\n        }\r\n\r\n   " +
                        "     $(document).on(\'click\', \'.prevexclusionspage\', function (e) {\r\n            " +
                        "e.preventDefault();\r\n            if ($(this).attr(\'disabled\') != \'disabled\') " +
                        "{\r\n                $(\'.prevexclusionspage\').attr(\'disabled\', \'disabled\');\r\n    " +
                        "            $(\'.nextexclusionstpage\').attr(\'disabled\', \'disabled\');\r\n          " +
                        "      exclusionspage--;\r\n                clearTimeout(exclusionsfilter);\r\n     " +
                        "           exclusionsfilter = setTimeout(function () {\r\n                    Re" +
                        "loadExclusions();\r\n                }, 100);\r\n            }\r\n        });\r\n\r\n " +
                        "       $(document).on(\'click\', \'.nextexclusionspage\', function (e) {\r\n           " +
                        " e.preventDefault();\r\n            if ($(this).attr(\'disabled\') != \'disabled\') " +
                        "{\r\n                $(\'.prevexclusionspage\').attr(\'disabled\', \'disabled\');\r\n    " +
                        "            $(\'.nextexclusionstpage\').attr(\'disabled\', \'disabled\');\r\n          " +
                        "      exclusionspage++;\r\n                clearTimeout(exclusionsfilter);\r\n     " +
                        "           exclusionsfilter = setTimeout(function () {\r\n                    Re" +
                        "loadExclusions();\r\n                }, 100);\r\n            }\r\n        });\r\n\r\n   " +
                        "     $(document).on(\'click\', \'.exclusionssortrow\', function () {\r\n            var" +
                        " rel = $(this).attr(\'rel\');\r\n            if (rel != undefined && rel != \'\') {" +
                        "\r\n                if (rel == exclusionssort) {\r\n                    if (exclusio" +
                        "nsorder === \'asc\') exclusionsorder = \'desc\';\r\n                    else exclusionso" +
                        "rder = \'asc\';\r\n                }\r\n                else {\r\n                    excl" +
                        "usionsorder = \'desc\';\r\n                }\r\n                exclusionssort = rel;\r" +
                        "\n                ReloadExclusions();\r\n            }\r\n        });\r\n\r\n        $(do" +
                        "cument).on(\'keyup\', \'#acteditexclusion input\', function () {\r\n            clear" +
                        "Timeout(exclusionsfilter);\r\n            var filtercol = $(this);\r\n            ex" +
                        "clusionspage = 0;\r\n            exclusionsfilter = setTimeout(function () {\r\n    " +
                        "            ReloadExclusions(filtercol);\r\n            }, 700);\r\n        });\r\n\r" +
                        "\n        $(document).on(\'change\', \'#acteditexclusion select\', function () {\r\n   " +
                        "         clearTimeout(exclusionsfilter);\r\n            var filtercol = $(this);\r" +
                        "\n            exclusionspage = 0;\r\n            exclusionsfilter = setTimeout(func" +
                        "tion () {\r\n                ReloadExclusions(filtercol);\r\n            }, 700);\r\n" +
                        "        });\r\n\r\n        $(document).on(\'click\', \'#editNewAwsCredential\', functi" +
                        "on () {\r\n            $(\'#editcredname\').prop(\'disabled\', false);\r\n            " +
                        "$(\'#editaccesskey\').prop(\'disabled\', false);\r\n            $(\'#editsecretkey\').p" +
                        "rop(\'disabled\', false);\r\n        });\r\n\r\n        $(document).on(\'click\', \'#edit" +
                        "ExistingAwsCredential\', function () {\r\n            $(\'#editcredname\').prop(\'disa" +
                        "bled\', true);\r\n            $(\'#editaccesskey\').prop(\'disabled\', true);\r\n       " +
                        "     $(\'#editsecretkey\').prop(\'disabled\', true);\r\n        });\r\n\r\n        /* LDA" +
                        "P - start */\r\n\r\n        function ReloadLdapConfigurations(input, userActionPer" +
                        "formed) {\r\n            clearTimeout(ldapConfigurationsFilter);\r\n            if" +
                        " (userActionPerformed) ShowLoading();\r\n\r\n            let inputSelected = input" +
                        ";\r\n            if (inputSelected === undefined) {\r\n                inputSelecte" +
                        "d = $(\'#ldapConfigurationsTable input:focus\');\r\n            }\r\n\r\n            $(" +
                        "\'#ldapconfigurationsdiv\').load(\'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // The LDAP table is fetched from LdapConfigurations.aspx for this server.
                @__w.Write("Scanning/ScanningMethods/LdapConfigurations.aspx?Server=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                // The five filter values, sel, sort and order are appended. LDAP sort: clicking
                // the same column while ascending makes it descending, and any other click sets
                // ascending. Keyup reloads 700 ms after the last key, with the overlay shown.
                @__w.Write("\' +\r\n                \'&description=\' + encodeURI($(\'#ldapConfigurationsDescrip" +
                        "tionFilter\').val()) +\r\n                \'&dns=\' + encodeURI($(\'#ldapConfigurationsD" +
                        "nsFilter\').val()) +\r\n                \'&netbios=\' + encodeURI($(\'#ldapConfigurations" +
                        "NetbiosFilter\').val()) +\r\n                \'&ldap=\' + encodeURI($(\'#ldapConfigurat" +
                        "ionsLdapFilter\').val()) +\r\n                \'&ldaps=\' + encodeURI($(\'#ldapConfigur" +
                        "ationsLdapsFilter\').val()) +\r\n                \'&sel=\' + (inputSelected === undef" +
                        "ined ? \'-1\' : encodeURI(inputSelected.attr(\'id\'))) +\r\n                \'&sort=\' +" +
                        " encodeURI(ldapConfigurationsSort) +\r\n                \'&order=\' + encodeURI(ldapC" +
                        "onfigurationsOrder),\r\n                function () {\r\n                    HideLoad" +
                        "ing();\r\n                    ldapConfigurationsFilter = setTimeout(function () {" +
                        "\r\n                        ReloadLdapConfigurations();\r\n                    }, 3000" +
                        "0);\r\n                }\r\n            );\r\n        }\r\n\r\n        $(document).on(\'cl" +
                        "ick\', \'#ldapConfigurationsSortrow th\', function () {\r\n            var rel = $(t" +
                        "his).attr(\'rel\');\r\n            if (rel != undefined && rel != \'\') {\r\n            " +
                        "    if (rel == ldapConfigurationsSort && ldapConfigurationsOrder === \'asc\') {\r\n   " +
                        "                 ldapConfigurationsOrder = \'desc\';\r\n                }\r\n        " +
                        "        else {\r\n                    ldapConfigurationsOrder = \'asc\';\r\n          " +
                        "      }\r\n                ldapConfigurationsSort = rel;\r\n                ReloadL" +
                        "dapConfigurations(undefined, true);\r\n            }\r\n        });\r\n\r\n        $(do" +
                        "cument).on(\'keyup\', \'#ldapConfigurationsTable input\', function () {\r\n          " +
                        "  clearTimeout(ldapConfigurationsFilter);\r\n            var filtercol = $(this);" +
                        "\r\n            ldapConfigurationsFilter = setTimeout(function () {\r\n              " +
                        "  ReloadLdapConfigurations(filtercol, true);\r\n            }, 700);\r\n        });" +
                        "\r\n\r\n        $(document).on(\'click\', \'#addLdapConfig\', function(e) {\r\n          " +
                        "  e.preventDefault();\r\n            StandardDialog(\'");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Scanning/ScanningMethods/LdapConfigurationsActions.aspx?action=addLdapConfig" +
                        "&Servername=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                // Add errors are prepended to the button pane and return false; success reloads
                // the LDAP table. The edit handler that follows passes the row's data-ldapid.
                @__w.Write("\', \"Add Domain LDAP(S) Config\", function (data) {\r\n                data =" +
                        " $.parseJSON(data);\r\n                if (data.Error) {\r\n                    $(" +
                        "\".ui-dialog-buttonpane .verror\").remove();\r\n                    $(\".ui-dialog-" +
                        "buttonpane\").prepend(\"<div style=\'float: left;\' class=\'verror\' data-cy=\'erro" +
                        "rmessage\'>  <span class=\'rred\'><br /> \" + data.Emsg + \"</span><br></div>\");" +
                        "\r\n                    return false;\r\n                }\r\n                else {\r" +
                        "\n                    ReloadLdapConfigurations();\r\n                }\r\n          " +
                        "  });\r\n        });\r\n\r\n        $(document).on(\'click\', \'.editLdapConfig\', fu" +
                        "nction (e) {\r\n            e.preventDefault();\r\n            var element = $(this)" +
                        ";\r\n            StandardDialog(\'");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Scanning/ScanningMethods/LdapConfigurationsActions.aspx?action=editLdapConfi" +
                        "g&Servername=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                // Edit errors and success are handled the same way as for add.
                @__w.Write("&ldapid=\' + element.closest(\'tr\').attr(\'data-ldapid\'), \"Edit Domain LDAP(S" +
                        ") Config\", function (data) {\r\n                data = $.parseJSON(data);\r\n      " +
                        "          if (data.Error) {\r\n                    $(\".ui-dialog-buttonpane .ver" +
                        "ror\").remove();\r\n                    $(\".ui-dialog-buttonpane\").prepend(\"<div s" +
                        "tyle=\'float: left;\' class=\'verror\' data-cy=\'errormessage\'>  <span class=\'rred" +
                        "\'><br /> \" + data.Emsg + \"</span><br></div>\");\r\n                    return fal" +
                        "se;\r\n                }\r\n                else {\r\n                    ReloadLdap" +
                        "Configurations();\r\n                }\r\n            });\r\n        });\r\n\r\n        " +
                        "$(document).on(\'click\', \'.deleteLdapConfig\', function (e) {\r\n            e.pre" +
                        "ventDefault();\r\n            var element = $(this);\r\n            StandardDialog(\'" +
                        "");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Scanning/ScanningMethods/LdapConfigurationsActions.aspx?action=delLdapConfig" +
                        "&Servername=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                // Deletion goes through StandardDialog with 'Yes' as an extra argument; its JSON
                // reply either shows an error or reloads the table. The test handler marks the
                // clicked element disabled, then posts Server and ldapid.
                @__w.Write("&ldapid=\' + element.closest(\'tr\').attr(\'data-ldapid\'), \"Confirmation\", fun" +
                        "ction (data) {\r\n                data = $.parseJSON(data);\r\n                if (dat" +
                        "a.Error) {\r\n                    CustomAlert(data.Emsg, \'Error\', \'error\');\r\n       " +
                        "         }\r\n                else {\r\n                    ReloadLdapConfiguratio" +
                        "ns();\r\n                }\r\n            }, \'Yes\');\r\n        });\r\n\r\n        $(do" +
                        "cument).on(\'click\', \'.testLdapConfig\', function (e) {\r\n            e.preventDef" +
                        "ault();\r\n            var element = $(this);\r\n            element.attr(\'disabled" +
                        "\', \'disabled\');\r\n            $.post(\'");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Scanning/ScanningMethods/LdapConfigurationsActions.aspx?action=testLdapConfi" +
                        "g\',\r\n                { Server: \'");
                // Only URL-encoded here, inside a single-quoted JS string within an object
                // literal.
                @__w.Write(System.Web.HttpUtility.UrlEncode(this.Scanserver));
                // stopImmediatePropagation stops any other click handlers for this event,
                // including later document-level ones. Checking the box asks for confirmation:
                // accepting keeps it checked and declining unchecks it, and both trigger change.
                // Unchecking the box needs no confirmation.
                @__w.Write("\', ldapid: element.closest(\'tr\').attr(\'data-ldapid\') },\r\n               " +
                        " function (data) {\r\n                    data = $.parseJSON(data);\r\n             " +
                        "       if (data.Error) {\r\n                        CustomAlert(data.Emsg, \'Error" +
                        "\', \'error\');\r\n                    }\r\n                    else {\r\n             " +
                        "           ReloadLdapConfigurations();\r\n                    }\r\n                " +
                        "}\r\n            );\r\n        });\r\n\r\n        $(document).on(\'click\', \'.Confirmati" +
                        "onPopUp\', function (event) {\r\n            var id = event.target.id;\r\n         " +
                        "   event.stopImmediatePropagation();\r\n\r\n            if ($(\"#\" + id).prop(\"check" +
                        "ed\")) {\r\n\r\n                CustomConfirmdialog(\'Are you sure you want to enable" +
                        " this option?\\\r\n                Enabling this option will merge scanned Microso" +
                        "ft Entra ID (Azure Active Directory) devices with existing assets in your inven" +
                        "tory if they have an identical asset name.Only enable this option if your asset" +
                        " names are unique, as merges cannot be undone.\\\r\n                Asset names in" +
                        " Ralvorix are typically derived from NetBIOS names, hostnames, FQDN.\',\r\n      " +
                        "              function (data) {\r\n                        if (data) {\r\n           " +
                        "                 $(\"#\" + id).prop(\"checked\", true);\r\n                        " +
                        "    $(\"#\" + id).trigger(\"change\");\r\n                        }\r\n                  " +
                        "      else {\r\n                            $(\"#\" + id).prop(\"checked\", false);\r\n  " +
                        "                          $(\"#\" + id).trigger(\"change\");\r\n                       " +
                        " };\r\n                    },\r\n                    undefined,\r\n                   " +
                        " undefined,\r\n                    undefined,\r\n                    undefined,\r\n    " +
                        "                \"Confirm ");
                // Product name in the confirm dialog's title, HTML-encoded into the JS string.
                @__w.Write(System.Web.HttpUtility.HtmlEncode("Microsoft Entra ID (Azure Active Directory" +
                        ")"));
                // Any change in the scope block posts the checked state of every input there,
                // keyed by input id as '1' or '0', together with Server. An error reply shows an
                // alert.
                @__w.Write(" Scanning option\");\r\n            }\r\n        });\r\n\r\n        $(document).on(" +
                        "\'change\', \'#scanningScopeConfigBlock input\', function () {\r\n            var dict" +
                        " = { \'Server\': \'");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                @__w.Write("\' };\r\n            $(\'#scanningScopeConfigBlock input\').each(function () {\r\n  " +
                        "              dict[$(this).attr(\'id\')] = $(this).prop(\'checked\') ? \'1\' : \'0\';\r\n" +
                        "            });\r\n            $.post(\'");
                @__w.Write(LS.General.PathPrefix());
                // The script ends here. The stylesheet that follows hides dummy rows and styles
                // the scan list and the tables.
                @__w.Write("Scanning/ScanningMethods/ScanningScope.aspx?action=saveoptions\', dict, funct" +
                        "ion (data) {\r\n                    data = JSON.parse(data);\r\n                    i" +
                        "f (data.Error) {\r\n                        CustomAlert(data.Emsg, \'Error\', \'error" +
                        "\');\r\n                    }\r\n                    return false;\r\n                }" +
                        "\r\n            );\r\n        });\r\n\r\n        /* LDAP - end */\r\n    </script>\r\n\r\n    " +
                        "<style type=\"text/css\">\r\n        .dataTables_info {\r\n            visibility" +
                        ": hidden;\r\n            display: none;\r\n        }\r\n\r\n        .dummy {\r\n      " +
                        "      display: none;\r\n            visibility: hidden;\r\n        }\r\n\r\n        .s" +
                        "canningcredentialstable input {\r\n            border: none;\r\n            padding:" +
                        " 0;\r\n        }\r\n\r\n        #frmServerOptions fieldset {\r\n            float: left" +
                        ";\r\n        }\r\n\r\n        .scanningblock {\r\n            width: 100%;\r\n        }\r" +
                        "\n\r\n        .menubar {\r\n            margin-left: -10px;\r\n            height: 100%;" +
                        "\r\n        }\r\n\r\n        #ipRangeTable tr td, #acteditScheduledscan tr td, #user" +
                        "scanning tr td, #assetGroupsTable tr td {\r\n            vertical-align: top;\r\n  " +
                        "      }\r\n\r\n        .configbartab {\r\n            margin-top: -2px;\r\n        }" +
                        "\r\n\r\n        .scanserverdisabled {\r\n            color: red;\r\n        }\r\n\r\n      " +
                        "  #frfileupload iframe {\r\n            border: none;\r\n            width: 100%;" +
                        "\r\n            height: 130px;\r\n            overflow: hidden;\r\n            borde" +
                        "r: 0;\r\n            width: 100%;\r\n            height: 100%;\r\n        }\r\n\r\n        ." +
                        "assetgroupLink {\r\n            color: #0084B4;\r\n        }\r\n\r\n            .assetgr" +
                        "oupLink:hover {\r\n                color: #F60;\r\n                text-decoration:" +
                        " underline;\r\n                cursor: pointer;\r\n            }\r\n\r\n        .showdeta" +
                        "ils {\r\n            width: 88px;\r\n        }\r\n\r\n        .lastScan {\r\n            c" +
                        "olor: grey;\r\n            font-size: 10px;\r\n            white-space: nowrap;\r\n    " +
                        "    }\r\n\r\n        .SortCredentialList li {\r\n            cursor: move;\r\n           " +
                        " white-space: nowrap;\r\n        }\r\n\r\n            .SortCredentialList li.ui-stat" +
                        "e-disabled {\r\n                cursor: default;\r\n            }\r\n\r\n            .So" +
                        "rtCredentialList li:hover {\r\n                background-color: #fbec88;\r\n         " +
                        "   }\r\n\r\n            .SortCredentialList li.ui-state-disabled:hover {\r\n        " +
                        "        background-color: inherit;\r\n            }\r\n\r\n        .time {\r\n         " +
                        "   width: 90px;\r\n        }\r\n\r\n        .addCredential {\r\n            font-size: " +
                        "11px;\r\n            line-height: 11px;\r\n            height: 10px;\r\n              " +
                        "  white-space: nowrap;\r\n            float: left;\r\n        }\r\n\r\n        .ui-spin" +
                        "ner a.ui-spinner-button {\r\n            z-index: 1;\r\n        }\r\n\r\n        #scanni" +
                        "nglist {\r\n            display: none;\r\n            list-style: none;\r\n            " +
                        "box-shadow: 0 4px 8px #888888;\r\n            background-color: white;\r\n         " +
                        "   position: absolute;\r\n            top: 13px;\r\n            left: 0px;\r\n        " +
                        "    padding: 0px 5px;\r\n            border: solid 1px #b6b6b6;\r\n            borde" +
                        "r-top: none;\r\n            max-height: 65vh;\r\n            overflow-y: auto;\r\n    " +
                        "        width: 335px;\r\n        }\r\n\r\n            #scanninglist li ul {\r\n         " +
                        "       list-style: none;\r\n                box-shadow: 0 4px 8px #888888;\r\n      " +
                        "          background-color: white;\r\n                position: absolute;\r\n        " +
                        "        padding: 0px 5px;\r\n                border: solid 1px #b6b6b6;\r\n           " +
                        "     border-top: none;\r\n            }\r\n\r\n            #scanninglist li {\r\n      " +
                        "          padding: 6px;\r\n                margin: 2px;\r\n                white-sp" +
                        "ace: nowrap;\r\n                width: 250px;\r\n                float: left;\r\n     " +
                        "           color: black;\r\n            }\r\n\r\n                #scanninglist li:hov" +
                        "er {\r\n                    background-color: whitesmoke;\r\n                }\r\n\r\n      " +
                        "          #scanninglist li img {\r\n                    margin-right: 5px;\r\n        " +
                        "        }\r\n\r\n                #scanninglist li img, #scanninglist li span {\r\n    " +
                        "                float: left;\r\n                }\r\n\r\n                #scanninglist" +
                        " li:active:not(.arrowmenu) {\r\n                    color: black;\r\n                   " +
                        " background-color: #aaa;\r\n                }\r\n\r\n        #actaddscanningtarget in" +
                        "put {\r\n            height: 22px;\r\n            font-size: 14px;\r\n        }\r\n\r\n    " +
                        "    #actaddscanningtarget tr td {\r\n            vertical-align: top;\r\n         " +
                        "   padding-top: 4px;\r\n        }\r\n\r\n        #actaddscanningtarget th {\r\n          " +
                        "  border-top: 1px solid rgb(228, 228, 228);\r\n        }\r\n\r\n        #actaddscanni" +
                        "ngtarget tr th:first-child {\r\n            border-left: 1px solid rgb(228, 228, 22" +
                        "8);\r\n        }\r\n\r\n        #actaddscanningtarget tr:nth-child(2n) {\r\n            bac" +
                        "kground: #f0f0f0 none repeat scroll 0 0;\r\n        }\r\n\r\n        .filtercol {\r\n   " +
                        "         background: #ffffff url(\"/images/search.png\") no-repeat scroll right cent" +
                        "er;\r\n            font-size: 10px;\r\n            width: 98%;\r\n        }\r\n\r\n        .n" +
                        "otshown {\r\n            visibility: hidden;\r\n        }\r\n\r\n        ");
                // This hiding rule is emitted only when exactly one server row exists. With zero
                // or several rows, .excludeMultipleServers stays visible.
                if (Servers.Rows.Count == 1) {
                    @__w.Write(" \r\n             .excludeMultipleServers{\r\n            display: none;\r\n  " +
                            "          }\r\n        ");
                }
                // The remaining styles include the alternating LDAP row background and the red
                // .ldaperror text.
                @__w.Write("\r\n\r\n        .exclusionssortrow {\r\n            cursor: pointer;\r\n            " +
                        "}\r\n\r\n        #ldapConfigurationsTable tr:nth-child(2n) {\r\n            backgrou" +
                        "nd: #f0f0f0 none repeat scroll 0 0;\r\n        }\r\n        .ldaperror {\r\n           " +
                        " color: #ff0000;\r\n        }\r\n        .ldapConfigurationOverflow {\r\n            wh" +
                        "ite-space: nowrap;\r\n            width: 150px;\r\n            overflow: hidden;\r\n   " +
                        "         text-overflow: ellipsis;\r\n        }\r\n        .settingsseparator {\r\n   " +
                        "         width: calc(100% - 230px);\r\n            box-shadow: 1px 1px 1px rgb(233," +
                        " 233, 233);\r\n            margin: 15px 0px 15px 0px;\r\n            border-bottom:" +
                        " #E1E1E1 1px solid;\r\n        }\r\n    </style>\r\n    ");
            }
        }
        
        /// <summary>
        /// Installs __RenderContent2 as the render delegate for the MainContent template.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the main content. The loading overlay is written on every request, the
        /// configuration blocks only on the first request, and the agent section again on every
        /// request.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Two fixed elements toggled by ShowLoading and HideLoading: a full-window overlay at
            // z-index 1001 and a centred box above it at 1009.
            @__w.Write("\r\n    <div id=\'loadingDialog\' class=\'ui-widget-overlay\' style=\'position: fix" +
                    "ed; text-align: center; width: 100%; height: 100%; z-index: 1001; display: none" +
                    ";\'></div>\r\n    <div id=\'loadingDialog2\' style=\'padding: 5px; border: 1px solid bla" +
                    "ck; background-color: white; color: black; font-size: 20px; position: fixed; top" +
                    ": 50%; left: 40%; z-index: 1009; display: none;\'>\r\n        <img style=\'float: lef" +
                    "t; margin-right: 5px;\' src=\'");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/loading.gif\' width=\"24\" height=\"24\" /><div style=\'float: left;\'>Proce" +
                    "ssing ...</div>\r\n    </div>\r\n\r\n    ");
            // On a postback, everything up to the agent section is skipped.
            if (!base.IsPostBack) {
                @__w.Write("\r\n\r\n    <div class=\"config\">\r\n        ");
                // Server tabs appear only when there is more than one server; with a single server
                // the page shows no tab strip.
                if (Servers.Rows.Count > 1) {
                    @__w.Write("\r\n            <div class=\"scanningblock\">\r\n                <div id=\"Sele" +
                            "ctServerTab\" style=\"width: 100%; margin-left: -9px;\">\r\n                    " +
                            "<div id=\"MainContent_Div1\">\r\n                        <div id=\"menuheader" +
                            "\">\r\n                            <div>\r\n                                <div id=" +
                            "\"selectserverd\" style=\"float: left;\">\r\n                                " +
                            "    <div style=\"width: 2px; float: left;\"></div>\r\n                        " +
                            "            ");
                    // One tab per server row, in table order.
                    foreach (System.Data.DataRow row in Servers.Rows) {
                        // Plain string equality, which is ordinal and case-sensitive: 'SRV01' and
                        // 'srv01' do not match, so that row renders as an unselected tab. Only the
                        // selected tab gets the delete link that the .delserver handler uses.
                        if ((row["Servername"].ToString() == this.Scanserver)) {
                            @__w.Write("\r\n                                            <div style=\"float" +
                                    ": left; margin-bottom: 2px;\">\r\n                                    " +
                                    "            <div style=\"float: left; margin-left: 4px;\">\r\n              " +
                                    "                                  <img src=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                            @__w.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" heigh" +
                                    "t=\"21\" width=\"3\" />\r\n                                          " +
                                    "  </div>\r\n                                                <div style=" +
                                    "\"vertical-align: top; float: left; height: 18px; background-image: " +
                                    "url(");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                            @__w.Write("images/tabbackw.png); border-bottom: 1px solid #FFFFFF; padding: 3p" +
                                    "x 5px 0px 5px;\">\r\n                                                  " +
                                    "  <a style=\"cursor: pointer; margin-left: 2px; margin-right: 2px;\" x" +
                                    "ml:lang=\"60\" class=\"selected\" href=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                            @__w.Write("Scanning/ScanningMethods/Default.aspx?server=");
                            // URL-encoding and then HTML-encoding keeps the server name intact as
                            // a query value inside the href attribute.
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(row["Servername"].ToString())));
                            @__w.Write("\" rel=\"");
                            // rel carries the server name as it is, HTML-encoded.
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                            @__w.Write("\">\r\n                                                        <sp" +
                                    "an lang=\"default.aspx?tabID=60\">");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                            @__w.Write("</span>\r\n                                                    </a>\r" +
                                    "\n                                                    <a class=\"de" +
                                    "lserver\" rel=\"Delete Server\" href=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                            // &amp; is the HTML form of &, so the browser reads the URL as
                            // '&server='.
                            @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=delserv" +
                                    "er&amp;server=");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(row["Servername"].ToString())));
                            @__w.Write("\">\r\n                                                        <im" +
                                    "g src=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                            @__w.Write("images/delete.png\" width=\"10\" height=\"10\" border=\"0\" style=\"" +
                                    "padding-left: 4px;\" />\r\n                                           " +
                                    "         </a>\r\n                                                </div" +
                                    ">\r\n                                                <div style=\"fl" +
                                    "oat: left;\">\r\n                                                    " +
                                    "<img src=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                            @__w.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\">\r\n  " +
                                    "                                              </div>\r\n              " +
                                    "                              </div>\r\n                              " +
                                    "          ");
                        }
                        else {
                            // Unselected tab: a different image set and class mnu, with no delete
                            // link.
                            @__w.Write("\r\n                                            <div style=\"float" +
                                    ": left; margin-bottom: 2px;\">\r\n                                    " +
                                    "            <div style=\"float: left; margin-left: 4px;\">\r\n              " +
                                    "                                  <img src=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                            @__w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height" +
                                    "=\"21\" width=\"3\">\r\n                                              " +
                                    "  </div>\r\n                                                <div styl" +
                                    "e=\"vertical-align: top; float: left; height: 18px; background-image" +
                                    ": url(");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                            @__w.Write("images/tabback.png); border-bottom: 1px solid #cccccc; padding: 3px" +
                                    " 5px 0px 5px;\">\r\n                                                  " +
                                    "  <a style=\"cursor: pointer; margin-left: 2px; margin-right: 2px;\" xm" +
                                    "l:lang=\"63\" class=\"mnu\" href=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                            @__w.Write("Scanning/ScanningMethods/Default.aspx?server=");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(row["Servername"].ToString())));
                            @__w.Write("\" rel=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                            @__w.Write("\">\r\n                                                        <sp" +
                                    "an lang=\"default.aspx?tabID=63\">");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Servername"]));
                            @__w.Write("</span>\r\n                                                    </a>\r" +
                                    "\n                                                </div>\r\n          " +
                                    "                                      <div style=\"float: left;\">\r\n " +
                                    "                                                   <img src=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                            @__w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\" />\r\n    " +
                                    "                                            </div>\r\n               " +
                                    "                         </div>\r\n                                  " +
                                    "      ");
                        }
                    }
                    @__w.Write("\r\n                                </div>\r\n                            </" +
                            "div>\r\n                            <div class=\"clearall\"></div>\r\n        " +
                            "                </div>\r\n                    </div>\r\n                    " +
                            "<br class=\"clear\" />\r\n                </div>\r\n            </div>\r\n    " +
                            "        <br />\r\n        ");
                }
                // Scanning Targets block. The add link's href is opened in a dialog by the
                // .addscanningtarget handler.
                @__w.Write("\r\n        <div id=\"ScanServerBlock\">\r\n            <div class=\"configbarta" +
                        "b\" id=\"scanmethods\">Scanning Targets\r\n                <a href=\"https://www.la" +
                        "nsweeper.com/knowledgebase/overview-of-scanning-targets-and-methods/\" class=\"" +
                        "onlinehelp\" target=\"_blank\">\r\n                    <img src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right: 2px;\" " +
                        "/>Online Help\r\n                </a>\r\n            </div>\r\n            <div c" +
                        "lass=\"configblock\">\r\n                <br />\r\n                <a href=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=actaddscanningtar" +
                        "get&amp;Servername=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                @__w.Write("\" title=\"Add Scanning Target\" rel=\"actaddscanningtarget\" data-cy=\"btn-ad" +
                        "d-scanning-target\" class=\"btn AddForm addscanningtarget\">\r\n                   " +
                        " <img src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px\" />&nbs" +
                        "p;Add Scanning Target \r\n                </a>&nbsp;&nbsp;\r\n       \r\n         " +
                        "       <div id=\"scanNowList\" class=\"btn unicodefont\" style=\"z-index: 9; width:" +
                        " 95px;height: 14px; color: #0084B4;\">\r\n                    <img align=\"absbottom" +
                        "\" alt=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // Each li id here must equal a case label in the list-item switch for its scan to
                // run, and a case label in the success switch for its rows to be relabelled.
                @__w.Write("images/lightning.png\" width=\"16\" height=\"16\" />\r\n                    Sca" +
                        "n now&nbsp;&#x25BE;\r\n               \r\n                    <ul id=\"scanninglist" +
                        "\">\r\n                        <li id=\"ADComputerPathScanning\"><img align=\"absbot" +
                        "tom\" alt=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/ou.gif\" width=\"16\" height=\"16\" /><span>Active Directory Computer P" +
                        "aths</span></li>\r\n                        <li id=\"ActiveScanning\"><img align=\"a" +
                        "bsbottom\" alt=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/domain.gif\" width=\"16\" height=\"16\" /><span>Active Directory Domains<" +
                        "/span></li>\r\n                        <li id=\"EventlogADPathScanning\"><img align" +
                        "=\"absbottom\" alt=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/event.png\" width=\"16\" height=\"16\" /><span>Active Directory Paths (Eve" +
                        "ntlog only)</span></li>\r\n                        <li id=\"ADUserPathScanning\"><i" +
                        "mg align=\"absbottom\" alt=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/user.png\" width=\"16\" height=\"16\" /><span>Active Directory User/Group" +
                        " Paths</span></li>\r\n                        <li id=\"VMwareWorkspaceOneUEMScanni" +
                        "ng\"><img align=\"absbottom\" alt=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/VMwareWorkspaceOneUEM16.png\" width=\"16\" height=\"16\" /><span>VMware W" +
                        "orkspace One UEM (AirWatch)</span></li>\r\n                        <li id=\"Asset" +
                        "GroupScanning\"><img align=\"absbottom\" alt=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/tag_green.png\" width=\"16\" height=\"16\" /><span>Asset Groups</span></" +
                        "li>\r\n                        <li id=\"AssetTypeScanning\"><img align=\"absbottom\" " +
                        "alt=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/hub_16.png\" width=\"16\" height=\"16\" /><span>Asset Types</span></li>\r" +
                        "\n                        <li id=\"AwsScanning\"><img align=\"absbottom\" alt=\"\" s" +
                        "rc=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/aws16.png\" width=\"16\" height=\"16\" /><span>AWS Regions</span></li>\r\n" +
                        "                        <li id=\"AzureScanning\"><img align=\"absbottom\" alt=\"\" s" +
                        "rc=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/azure16.png\" width=\"16\" height=\"16\" /><span>Azure</span></li>\r\n    " +
                        "                    <li id=\"ChromeOsScanning\"><img align=\"absbottom\" alt=\"\" s" +
                        "rc=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/ChromeOs16.png\" width=\"16\" height=\"16\" /><span>Chrome OS</span></li" +
                        ">\r\n                        <li id=\"IntuneV2Scanning\"><img align=\"absbottom\" al" +
                        "t=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/intune16.png\" width=\"16\" height=\"16\" /><span>Intune</span></li>\r\n   " +
                        "                     <li id=\"IPRangeScanning\"><img align=\"absbottom\" alt=\"\" sr" +
                        "c=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/network.gif\" width=\"16\" height=\"16\" /><span>IP Ranges</span></li>\r\n" +
                        "                        <li id=\"office365V2Scanning\"><img align=\"absbottom\" al" +
                        "t=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/office365_16.png\" width=\"16\" height=\"16\" /><span>");
                @__w.Write(System.Web.HttpUtility.HtmlEncode("Microsoft 365"));
                @__w.Write("</span></li>\r\n                        <li id=\"AzureAdScanning\"><img align=\"" +
                        "absbottom\" alt=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/azureAd16.png\" width=\"16\" height=\"16\" /><span>");
                @__w.Write(System.Web.HttpUtility.HtmlEncode("Microsoft Entra ID (Azure Active Directory)"));
                @__w.Write("</span></li>\r\n                        <li id=\"AssetReportScanning\"><img ali" +
                        "gn=\"absbottom\" alt=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/report.png\" width=\"16\" height=\"16\" /><span>Reports</span></li>\r\n    " +
                        "                    <li id=\"SccmScanning\"><img align=\"absbottom\" alt=\"\" src=\"" +
                        "");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/sccm16.png\" width=\"16\" height=\"16\" /><span>SCCM</span></li>\r\n       " +
                        "                 <li id=\"WindowsComputerScanning\"><img align=\"absbottom\" alt=" +
                        "\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/cok.png\" width=\"16\" height=\"16\" /><span>Windows Computers</span></l" +
                        "i>\r\n                        <li id=\"EventlogComputerScanning\"><img align=\"ab" +
                        "sbottom\" alt=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/event.png\" width=\"16\" height=\"16\" /><span>Windows Computers (Event" +
                        "log only)</span></li>\r\n                        <li id=\"Workgroupscanning\"><img" +
                        " align=\"absbottom\" alt=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // A hidden item showing that no scanning target is enabled, with no case in the
                // scan switch.
                @__w.Write("images/workgroup.png\" width=\"16\" height=\"16\" /><span>Workgroups</span></l" +
                        "i>\r\n                        <li style=\"display: none;\" id=\"noenabledtargets\"><sp" +
                        "an style=\"color: #ff0000;\">No scanning targets enabled.</span></li>\r\n         " +
                        "           </ul>\r\n                </div>\r\n                &nbsp;\r\n        \r\n  " +
                        "              <a href=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=enableallscanning" +
                        "targets&amp;Servername=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Scanserver));
                @__w.Write("\" title=\"Enable all scanning targets\" class=\"btn\" id=\"enableallscanningta" +
                        "rgets\">\r\n                    <img src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/tick.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\" />&nbs" +
                        "p;Enable All \r\n                </a>&nbsp;&nbsp; \r\n       \r\n                <a hre" +
                        "f=\"#\" title=\"Expand all schedules\" class=\"btn expandschedules\" rel=\"actaddscan" +
                        "ningtarget\" style=\"display: inline-block;\">\r\n                    <img src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/cal.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px\" />&nbsp;" +
                        "Expand All Schedules\r\n                </a> &nbsp; \r\n       \r\n                <" +
                        "a href=\"#\" title=\"Expand all options\" class=\"btn expandoptions\" rel=\"actaddsc" +
                        "anningtarget\" style=\"display: inline-block;\">\r\n                    <img src=" +
                        "\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // The paging controls start with class notshown (visibility hidden) and sit both
                // above and below the table.
                @__w.Write("images/cal.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px\" />&nbsp" +
                        ";Expand All Options\r\n                </a> &nbsp;\r\n        \r\n                <br" +
                        " />\r\n                <div style=\"float: left; margin-top: 5px;\">\r\n            " +
                        "        <a class=\"prevtargetpage notshown prevbtn\" href=\"#\" style=\"float: left;" +
                        " font-weight: bold; margin-right: 7px; margin-top: 7px;\">\r\n                    " +
                        "    <img width=\"12\" height=\"12\" align=\"middle\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("css/images/back_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\" /" +
                        ">\r\n                        Previous\r\n                    </a>\r\n                " +
                        "    <p class=\"targetsshown\" style=\"font-weight: bold; float: left;\"></p>\r\n     " +
                        "               <a class=\"nexttargettpage nextbtn notshown\" style=\"float: left; fo" +
                        "nt-weight: bold; margin-left: 7px; margin-top: 7px;\" href=\"#\">Next\r\n           " +
                        "             <img width=\"12\" height=\"12\" align=\"middle\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("css/images/forward_enabled.png\" style=\"margin-right: -1px; margin-left: 5px" +
                        ";\" />\r\n                    </a>\r\n                </div>\r\n                <br" +
                        " class=\"clear\" />\r\n                <div id=\"scanningtargetsdiv\">");
                // Runs ScanningTargets.aspx and writes its output into the response at this point,
                // inside #scanningtargetsdiv. sort=1 matches the script's initial targetssort, and
                // later reloads replace this content.
                base.Server.Execute("ScanningTargets.aspx?sort=1&Server=" + System.Web.HttpUtility.UrlEncode(this.Scanserver));
                @__w.Write("</div>\r\n\r\n                <br class=\"clear\" />\r\n                <div style=\"flo" +
                        "at: left; margin-top: 5px;\">\r\n                    <a class=\"prevtargetpage not" +
                        "shown prevbtn\" href=\"#\" style=\"float: left; font-weight: bold; margin-right: 7p" +
                        "x; margin-top: 7px;\">\r\n                        <img width=\"12\" height=\"12\" ali" +
                        "gn=\"middle\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("css/images/back_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\" /" +
                        ">\r\n                        Previous\r\n                    </a>\r\n                " +
                        "    <p class=\"targetsshown\" style=\"font-weight: bold; float: left;\"></p>\r\n     " +
                        "               <a class=\"nexttargettpage nextbtn notshown\" style=\"float: left; fo" +
                        "nt-weight: bold; margin-left: 7px; margin-top: 7px;\" href=\"#\">Next\r\n           " +
                        "             <img width=\"12\" height=\"12\" align=\"middle\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("css/images/forward_enabled.png\" style=\"margin-right: -1px; margin-left: 5px" +
                        ";\" />\r\n                    </a>\r\n                </div>\r\n                <br" +
                        " class=\"clear\" />\r\n                <a class=\"btn\" title=\"Import Ip Ranges\" hr" +
                        "ef=\"#\" id=\"importBtn\">\r\n                    <img src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/import.png\" style=\"width: 13px\" /><span>&nbsp;Import IP Ranges</spa" +
                        "n>\r\n                </a>&nbsp;&nbsp; \r\n                \r\n                &nbsp;&" +
                        "nbsp;<a href=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("templates/ImportIPRanges.xlsx\" target=\"_blank\"><img alt=\"\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/page_excel.png\" align=\"absmiddle\" />&nbsp;Download import template</" +
                        "a>\r\n            </div>\r\n            <br class=\"clear\" />\r\n\r\n            ");
                // The feature error block is executed only when the base license reports no
                // feature access.
                if (!license.HasAccessToFeatures()) {
                    base.Server.Execute(LS.General.PathPrefix() + "FeatureError.aspx?feature=" + 12);
                }
                @__w.Write("\r\n\r\n            <br />\r\n            <div class=\"configbartab\" id=\"scanme" +
                        "thods\">Scanning Exclusions\r\n                <a href=\"https://community.lansw" +
                        "eeper.com/t5/scanning-your-network/excluding-assets-from-scanning/ta-p/64320\" c" +
                        "lass=\"onlinehelp\" target=\"_blank\">\r\n                    <img src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right: 2px;\" " +
                        "/>Online Help\r\n                </a>\r\n            </div>\r\n            <div c" +
                        "lass=\"configblock\">\r\n                <br />\r\n                ");
                // Info block of type 2, using the given element id.
                base.Server.Execute(LS.General.PathPrefix() + "InfoBlock.aspx?type=" + 2 + "&id=scanningEx" +
                        "clusionsInfoBlock");
                @__w.Write("\r\n\r\n                <a title=\"Add Scanning Exclusion\" id=\"addScanningExclu" +
                        "sionBtn\"  class=\"btn AddForm\" style=\"cursor: pointer;\" href=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=acteditexclusion&" +
                        "Servername=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                @__w.Write("\">\r\n                    <img src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px\" />&nbs" +
                        "p;Add Exclusion\r\n                </a><br />\r\n\r\n                <div style=\"float" +
                        ": left; margin-top: 5px;\">\r\n                    <a class=\"prevexclusionspage n" +
                        "otshown prevbtn\" href=\"#\" style=\"float: left; font-weight: bold; margin-right: 7" +
                        "px; margin-top: 7px;\">\r\n                        <img width=\"12\" height=\"12\" a" +
                        "lign=\"middle\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("css/images/back_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"" +
                        " />\r\n                        Previous\r\n                    </a>\r\n              " +
                        "      <p class=\"exclusionsshown\" style=\"font-weight: bold; float: left;\"></p>\r\n" +
                        "                    <a class=\"nextexclusionspage nextbtn notshown\" style=\"float: " +
                        "left; font-weight: bold; margin-left: 7px; margin-top: 7px;\" href=\"#\">Next\r\n   " +
                        "                     <img width=\"12\" height=\"12\" align=\"middle\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("css/images/forward_enabled.png\" style=\"margin-right: -1px; margin-left: 5p" +
                        "x;\" />\r\n                    </a>\r\n                </div>\r\n                <br" +
                        " class=\"clear\" />\r\n                <div id=\"exclusionsWrapper\">\r\n             " +
                        "       ");
                // Initial exclusions table; ReloadExclusions later replaces the content of
                // #exclusionsWrapper.
                base.Server.Execute(LS.General.PathPrefix() + "Scanning/ScanningMethods/ScanningExclusions" +
                        ".aspx?Server=" + System.Web.HttpUtility.UrlEncode(this.Scanserver));
                @__w.Write("\r\n                </div>\r\n                <br class=\"clear\" />\r\n            " +
                        "    <div style=\"float: left; margin-top: 5px;\">\r\n                    <a class=\"" +
                        "prevexclusionspage notshown prevbtn\" href=\"#\" style=\"float: left; font-weight: b" +
                        "old; margin-right: 7px; margin-top: 7px;\">\r\n                        <img width=" +
                        "\"12\" height=\"12\" align=\"middle\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("css/images/back_enabled.png\" style=\"margin-left: -1px; margin-right: 5px;\"" +
                        " />\r\n                        Previous\r\n                    </a>\r\n              " +
                        "      <p class=\"exclusionsshown\" style=\"font-weight: bold; float: left;\"></p>\r\n" +
                        "                    <a class=\"nextexclusionspage nextbtn notshown\" style=\"float: " +
                        "left; font-weight: bold; margin-left: 7px; margin-top: 7px;\" href=\"#\">Next\r\n   " +
                        "                     <img width=\"12\" height=\"12\" align=\"middle\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("css/images/forward_enabled.png\" style=\"margin-right: -1px; margin-left: 5p" +
                        "x;\" />\r\n                    </a>\r\n                </div>\r\n                <br" +
                        " class=\"clear\" />\r\n            </div>\r\n\r\n            <div class=\"configblock" +
                        "\">\r\n                <div class=\"configbar\">On-Premises Active Directory Scan" +
                        "ning Options</div>\r\n            </div>\r\n\r\n            <div class=\"configbloc" +
                        "k\" style=\"margin-top: 5px;\">\r\n                <strong>LDAP(S)</strong>\r\n       " +
                        "         &nbsp;\r\n                <img class=\"popup\" style=\"cursor: help;\" src" +
                        "=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/unknown16.png\" width=\"14\" height=\"14\" align=\"absmiddle\" rel=\"hpt" +
                        "||");
                // Integer written into the popup's rel after 'hpt||'.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(7));
                @__w.Write("\" />\r\n                <div class=\"settingsseparator\"></div>\r\n               " +
                        " <a href=\"#\" title=\"Add Domain LDAP(S) Config\" class=\"btn AddForm\" id=\"addLdap" +
                        "Config\">\r\n                    <img src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;A" +
                        "dd Domain LDAP(S) Config\r\n                </a>\r\n                <br class=\"c" +
                        "lear\"/>\r\n                <div id=\"ldapconfigurationsdiv\" style=\"margin-top: 15" +
                        "px;\">");
                // Initial LDAP table; ReloadLdapConfigurations replaces it every 30 seconds and
                // whenever a filter or the sort changes.
                base.Server.Execute(LS.General.PathPrefix() + "Scanning/ScanningMethods/LdapConfiguration" +
                        "s.aspx?Server=" + System.Web.HttpUtility.UrlEncode(this.Scanserver));
                @__w.Write("</div>        \r\n                <br class=\"clear\"/>\r\n            </div>\r" +
                        "\n\r\n            <br class=\"clear\"/>\r\n            <div class=\"configblock\" style=" +
                        "\"margin-top: 15px;\">\r\n                <strong>Preferred Domain Controllers</str" +
                        "ong>\r\n                &nbsp;\r\n                <img align=\"absmiddle\" class=\"info" +
                        "ImageBalloon\" style=\"cursor: help;\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1To increase Lansweepe" +
                        "r\'s performance, you can specify a preferred domain controller for each domain" +
                        ". In this way, Ralvorix knows which domain controller to contact first when r" +
                        "equesting information from a specific domain.\"/>\r\n                <div class=\"se" +
                        "ttingsseparator\"></div>\r\n                \r\n                <a href=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=AddPreferredDomai" +
                        "nController&Servername=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(this.Scanserver)));
                @__w.Write("\" title=\"Add Preferred Domain Controller\" rel=\"preferedDomainControllers\" cl" +
                        "ass=\"btn AddForm\" style=\"margin-bottom: 15px\">\r\n                    <img src=\"" +
                        "");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\" />&nbs" +
                        "p;Add Preferred Domain Controller\r\n                </a>\r\n                <tab" +
                        "le id=\"preferedDomainControllers\" cellspacing=\"0\" cellpadding=\"0\" class=\"config" +
                        "table\">\r\n                    <thead>\r\n                        <tr>\r\n         " +
                        "                   <th></th>\r\n                            <th class=\"dummy\">" +
                        "</th>\r\n                            <th>Domain Controller DNS Name</th>\r\n         " +
                        "                   <th>Domain NetBIOS</th>\r\n                            <th></th>" +
                        "\r\n                            <th></th>\r\n                        </tr>\r\n     " +
                        "               </thead>\r\n                    <tbody>\r\n                       " +
                        " ");
                // Each domain controller row gets a hidden id cell (class dummy, axis 'id') and
                // dns and netbios cells. The edit handler finds and updates these cells by their
                // axis values.
                foreach (System.Data.DataRow row in DomainControllers.Rows) {
                    @__w.Write("\r\n                            <tr>\r\n                                <td><im" +
                            "g src=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                    @__w.Write("images/domain.gif\" /></td>\r\n                                <td class=\"" +
                            "dummy\" axis=\"id\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["DomainControllerID"]));
                    @__w.Write("</td>\r\n                                <td class=\"lock\" axis=\"dns\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["DomainControllerDns"]));
                    @__w.Write("</td>\r\n                                <td class=\"lock\" axis=\"netbios\">");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["DomainNetbios"]));
                    @__w.Write("</td>\r\n                                <td><a href=\"#\" class=\"editPrefDo" +
                            "mainController\"><img src=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                    @__w.Write("images/edit.png\" width=\"16\" height=\"16\" /></a></td>\r\n  " +
                            "                              <td><a href=\"#\" rel=\"delPrefDomainController" +
                            "\" class=\"table-action-deletelink\"><img src=\"");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                    @__w.Write("images/delete16.png\" width=\"16\" height=\"16\" /></a></td>\r\n    " +
                            "                        </tr>\r\n                        ");
                }
                // An empty row with the same cells, hidden by the .dummy style and skipped by the
                // handlers that check for dummy rows.
                @__w.Write("\r\n                        <tr class=\"dummy\">\r\n                            " +
                        "<td><img src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/domain.gif\" /></td>\r\n                            <td class=\"dumm" +
                        "y\" axis=\"id\"></td>\r\n                            <td class=\"lock\" axis=\"dns\"><" +
                        "/td>\r\n                            <td class=\"lock\" axis=\"netbios\"></td>\r\n    " +
                        "                        <td></td>\r\n                            <td></td>\r\n " +
                        "                       </tr>\r\n                    </tbody>\r\n                </" +
                        "table>\r\n            </div>\r\n\r\n            <br class=\"clear\"/>\r\n            ");
                // Scanning scope block from ScanningScope.aspx, executed into the response here.
                base.Server.Execute(LS.General.PathPrefix() + "Scanning/ScanningMethods/ScanningScope.asp" +
                        "x?Server=" + System.Web.HttpUtility.UrlEncode(this.Scanserver));
                // Batch scanning form. The links are handled by the batchScanning, addScanningText
                // and clearScanningText handlers, and the form itself is never submitted here.
                @__w.Write("\r\n\r\n            <div class=\"configblock\">\r\n                <div class=\"confi" +
                        "gbar\">Batch Scanning</div>\r\n                <form action=\"#\" id=\"frmTextBasedS" +
                        "canning\" name=\"frmTextBasedScanning\" enctype=\"multipart/form-data\">\r\n       " +
                        "             <a href=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("Scanning/ScanningMethods/ScanningServerActions.aspx?action=addscanningtext\"" +
                        " id=\"addScanningText\" class=\"btn\" value=\"Upload scanning text\">\r\n            " +
                        "            <img width=\"16\" height=\"16\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/108.png\" border=\"0\" style=\"margin-left: -3px;\" />&nbsp;Upload file" +
                        "\r\n                    </a>\r\n                    &nbsp;\r\n           \r\n        " +
                        "            <a href=\"#\" id=\"batchScanning\" class=\"btn\" value=\"Execute scanning" +
                        " text\">\r\n                        <img style=\"padding-top: 2px\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                @__w.Write("images/scannow.png\" width=\"10\" height=\"10\" align=\"absbottom\" />&nbsp;Sca" +
                        "n now\r\n                    </a>\r\n                    &nbsp;\r\n           \r\n" +
                        "                    <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor" +
                        ": help;\" src=\"");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
                // The tooltip text is stored entity-encoded in rel, so once decoded from the
                // attribute it reads as HTML with tags.
                @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1&lt;b&gt;Separate by " +
                        "newline, comma or point-comma.&lt;/b&gt; &lt;br/&gt;&lt;b&gt;Possible input val" +
                        "ues are IP ranges, IP addresses and DNS names.&lt;/b&gt;&lt;br/&gt;&lt;b&gt;Exam" +
                        "ples:&lt;/b&gt;&lt;br/&gt; 192.168.1.1-192.168.1.25,192.168.1.30&lt;br/&gt;192.16" +
                        "8.2.1/24;ralvorix.com\" />\r\n                    &nbsp;\r\n           \r\n        " +
                        "            <a href=\"#\" id=\"clearScanningText\" class=\"btn\" value=\"Clear text\">" +
                        "Clear text</a>\r\n                    <span style=\"margin-left: 215px;\" id=\"texts" +
                        "canningresult\"></span>\r\n                    <br />\r\n                    <br" +
                        " />\r\n                    <label>\r\n                        <input type=\"checkbo" +
                        "x\" id=\"pingbatch\" name=\"pingbatch\" checked=\"checked\" />&nbsp; Ping targets\r\n  " +
                        "                  </label>\r\n                    <br />\r\n                    <" +
                        "br />\r\n                    <textarea name=\"scanningtext\" rows=\"10\" id=\"scannin" +
                        "gtext\" style=\"width: 450px;\"></textarea>\r\n\r\n                    <div id=\"frfil" +
                        "eupload\">\r\n                        <iframe marginheight=\"0\" marginwidth=\"0\" fr" +
                        "ameborder=\"0\"></iframe>\r\n                    </div>\r\n                </form>\r\n" +
                        "            </div>\r\n            ");
            }
            // Written outside the postback check, so the agent section appears on every request.
            @__w.Write("\r\n\r\n            <div class=\"configblock\">\r\n                <div class=\"configbar" +
                    "\">Agent Based Scanning <a href=\"https://www.ralvorix.com/knowledgebase/lspush-vs" +
                    "-lsagent-scanning-agent\" class=\"onlinehelp\" target=\"_blank\">\r\n                  " +
                    "  <img src=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/linkext.png\" width=\"15\" height=\"10\" style=\"padding-right: 2px;\" />On" +
                    "line Help</a>\r\n                </div>\r\n                <div class=\"scanblockconten" +
                    "t\">\r\n                    <p>\r\n                        Ralvorix includes several" +
                    " agentless scanning methods to scan the assets in your network. Optionally, you can" +
                    " scan your Windows, Linux and Mac computers with a scanning agent instead. Lansweep" +
                    "er includes two scanning agents, <strong>LsPush</strong> and the newer <strong>LsAge" +
                    "nt</strong>.<br />\r\n                        <br />\r\n                        Scanning age" +
                    "nts largely scan the same data as agentless scanning methods. Because agents scan lo" +
                    "cally, they have several advantages over agentless scanning, however. Agents allow y" +
                    "ou to:<br />\r\n                        <br />\r\n                    </p>\r\n              " +
                    "      <ul>\r\n                        <li>Scan remote computers over the Internet, wherev" +
                    "er they are.</li>\r\n                        <li>Scan computers without having to submit sc" +
                    "anning credentials.<br /></li>\r\n                        <li>Scan computers without having to " +
                    "have administrative permissions on them.<br /></li>\r\n                        <li>Scan comput" +
                    "ers without having to reconfigure inbound firewall rules.</li>\r\n                        <l" +
                    "i>Scan Home editions of Windows that cannot be scanned remotely.</li>\r\n                   " +
                    "     <li>Fully automate scanning, just like with agentless scanning.</li>\r\n             " +
                    "           <li>Easily resolve any errors encountered during agentless scanning, including" +
                    " access denied and firewall errors.</li>\r\n                        <li>Generate less traf" +
                    "fic while scanning, only 40KB for one full Windows computer scan.</li>\r\n               " +
                    "     </ul>\r\n                    <img src=\"");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.PathPrefix()));
            @__w.Write("images/hand.png\" width=\"16\" height=\"16\" align=\"absbottom\" />\r\n              " +
                    "      <a href=\"https://www.ralvorix.com/knowledgebase/lspush-vs-lsagent-scanning-age" +
                    "nt\" target=\"_blank\">Click here for more info on LsPush and LsAgent.</a>\r\n         " +
                    "       </div>\r\n            </div>\r\n\r\n        </div>\r\n    </div>\r\n\r\n    \r\n   " +
                    " <div id=\"fastactionsbar\"></div>\r\n");
        }
        
        /// <summary>
        /// Sets the master page and the UTF-8 response encoding and turns off view state and event
        /// validation before the content templates are registered. The names 'HeadContent' and
        /// 'MainContent' must match ContentPlaceHolder ids in the master chain for the templates to
        /// be placed.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(scanning_scanningmethods_default_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/Scanning/Scanning.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Templates are only registered here; __BuildControlContent1 and
            // __BuildControlContent2 run when the master page instantiates them.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Two line-break literals become the page's own direct children outside the content
            // templates.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// Runs during request processing, after the constructor, so the static dependency field
        /// built there is already set when it is passed on. It builds the control tree after the
        /// base initialization and then registers the shared dependency list.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.scanning_scanningmethods_default_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed number for this page type that does not depend on instance state.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 29332372;
        }
        
        /// <summary>
        /// Hands the request straight to the page base, which runs the page life cycle, including
        /// FrameworkInitialize and rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
