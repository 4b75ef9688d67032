/*
 * Builds the shared layout for the asset pages as a nested master under ~/main.master. The tree
 * builder registers two content templates, HeadContent and MainContent. Each template's builder
 * creates one ContentPlaceHolder (assethead or assetdetail), fills it from the content page's
 * matching template and hands rendering to a delegate. __RenderContent1 writes versioned links and
 * an inline jQuery script block. __RenderContent2 writes the navigation frames, asset header, tab
 * menu, footer and a status-polling script, rendering its placeholder at a fixed point through
 * Controls[0]. All printed data comes from assetmaster base members, which must be loaded before
 * render.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Inherits every data member it prints from assetmaster and adds only the two template slots
    /// plus the tree-building and rendering methods. The base must already hold DsAsset, location,
    /// DsHost, MenuItems, PowershellDefinitions, OIDKeys, the counters and the page flags before
    /// render, because nothing in this class loads or recomputes them.
    /// </summary>
    public class asset_master : global::assetmaster {
        
        /// <summary>
        /// Holds the content page's template for the head placeholder. It is overwritten from
        /// ContentTemplates["assethead"] whenever that collection exists, so a value assigned
        /// through the property only survives when no content templates were supplied.
        /// </summary>
        private global::System.Web.UI.ITemplate __Template_assethead;
        
        /// <summary>
        /// Same role as the head slot but for the assetdetail placeholder inside the main layout
        /// table; it is replaced from ContentTemplates["assetdetail"] during
        /// __BuildControlassetdetail.
        /// </summary>
        private global::System.Web.UI.ITemplate __Template_assetdetail;
        
        private static bool @__initialized;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_master() {
            // Sets the app-relative path ASP.NET uses to identify this master and to resolve the
            // ~/ paths declared for it.
            this.AppRelativeVirtualPath = "~/asset.master";
            if ((global::ASP.asset_master.@__initialized == false)) {
                global::ASP.asset_master.@__initialized = true;
            }
            // Declares the two placeholder IDs a content page may fill. These strings must stay
            // identical to the IDs assigned in the two __BuildControl methods and to the keys
            // looked up in ContentTemplates. ASP.NET rejects a Content control whose placeholder
            // ID is not listed in this collection.
            this.ContentPlaceHolders.Add("assethead");
            this.ContentPlaceHolders.Add("assetdetail");
        }
        
        /// <summary>
        /// TemplateInstance.Single tells the page parser that this template is instantiated once,
        /// so controls declared inside it can be reached as fields of the content page.
        /// TemplateContainer names MasterPage as the container type for binding expressions inside
        /// the template.
        /// </summary>
        [global::System.Web.UI.TemplateContainer(typeof(System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual global::System.Web.UI.ITemplate Template_assethead {
            get {
                return this.@__Template_assethead;
            }
            set {
                this.@__Template_assethead = value;
            }
        }
        
        /// <summary>
        /// Property twin of Template_assethead for the detail slot. Reading it before
        /// __BuildControlassetdetail has run returns whatever was assigned directly, or null.
        /// </summary>
        [global::System.Web.UI.TemplateContainer(typeof(System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual global::System.Web.UI.ITemplate Template_assetdetail {
            get {
                return this.@__Template_assetdetail;
            }
            set {
                this.@__Template_assetdetail = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder @__BuildControlassethead() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            // Assigning the new placeholder to the base's assethead field gives code in
            // assetmaster a direct reference to the instance that is rendered.
            this.assethead = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "assethead";
            // ContentTemplates is null when no content page registered templates. In that case the
            // field keeps any value previously assigned through Template_assethead.
            if ((this.ContentTemplates != null)) {
                this.@__Template_assethead = ((global::System.Web.UI.ITemplate)(this.ContentTemplates["assethead"]));
            }
            if ((this.@__Template_assethead != null)) {
                // The template's controls are built as children of the placeholder only when a
                // template exists; with a null template the placeholder stays childless.
                this.InstantiateInContentPlaceHolder(@__ctrl, this.@__Template_assethead);
            }
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1 = this.@__BuildControlassethead();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Once a render delegate is set, the container no longer renders its children by
            // itself. __RenderContent1 becomes responsible for emitting the placeholder, which it
            // does after its script block.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head section: versioned script and stylesheet links, a favicon taken from
        /// assetimage, then one inline script block whose handlers are assembled on the server. The
        /// Request["new"] test decides whether the QR code, add-to-location and remove-location
        /// handlers are emitted. The DsAsset row count gates the deploy and print handlers, and the
        /// license check chooses between an alert and askrescan for .rescan clicks. The content
        /// page's own head markup comes last, after the closing script tag.
        /// </summary>
        private void @__RenderContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\n        <script src=\"");
            // PathPrefix is printed before every URL in this block, so all links resolve against
            // whatever base it returns rather than the current request path. The same call recurs
            // throughout both render methods.
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("js/ConfigTable.js.aspx?");
            // The HtmlEncoded web version is appended as a query string to each script and
            // stylesheet URL. The URL therefore changes whenever the version value changes, and
            // browsers then request a fresh copy instead of reusing a cached one.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            @__w.Write("\" type=\"text/javascript\"></script>\n\t    <link href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/");
            @__w.Write(this.assetimage);
            @__w.Write("\" rel=\"icon\" type=\"image/png\" />\n        <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("css/Navigation.css.aspx?");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            @__w.Write("\" />\n        <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("css/asset.master.css?");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            @__w.Write("\" />\n        <script src=\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("js/JSON2.js?");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            // From this point a single script element is assembled. The server-side branches below
            // only decide which JavaScript fragments land inside it, so every branch must leave
            // the script balanced by closing each handler it opens.
            @__w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\n        <script type=\"text/javascript\">\n\n            ");
            // Declared at method scope because all of the rendering is one flat method. iscount is
            // only assigned inside the Request["new"] branch and is read right after the try
            // block.
            int iscount;
            string dvc;
            // The Request indexer searches the query string, form, cookies and server variables,
            // so these handlers are emitted only when no "new" value arrives from any of them. A
            // request with new=0 also skips them. In contrast, the != "1" tests in
            // __RenderContent2 treat only the exact value 1 as a new asset.
            if ((this.Request["new"] == null)) {
                @__w.Write("\n            $(document).on('click', '#qrcode', function (e) {\n                e.preventDefault();\n                var tmprow = new Array();\n                tmprow.push('");
                // The current AssetID becomes the single entry of the array passed to the dialog.
                // It is HtmlEncoded, which turns quotes and angle brackets into entities before
                // they land inside the single-quoted JavaScript string.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["AssetID"]));
                // The dialog callback expects a JSON reply. An object with Error set shows Emsg in
                // an error alert; anything else is read as a positional array. For a reply of
                // ["a","b","c","d"] the browser navigates to
                // QRCodes.aspx?single=1&type=a&color=b&size=c&showname=d, so the dialog page must
                // keep that element order.
                @__w.Write("');\n                StandardDialog(this.href, \"Generate QR code (JPG)\", function (data) {\n                    var dat = JSON.parse(data);\n                    if(dat.Error) {\n                        CustomAlert(dat.Emsg, 'Error', 'error');\n                    }\n                    else {\n                        window.location.href = '");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("QRCodes.aspx?single=1&type=' + dat[0] + '&color=' + dat[1] + '&size=' + dat[2] + '&showname=' + dat[3];\n                    }\n                }, \"Ok\", tmprow);\n            });\n            $(document).on('click', '#qrcodepdf', function (e) {\n                e.preventDefault();\n                var tmprow = new Array();\n                tmprow.push('");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["AssetID"]));
                @__w.Write("');\n                StandardDialog(this.href, 'Generate QR code (PDF)', function (data) {\n                    var dat = JSON.parse(data);\n                    if(dat.Error) {\n                        CustomAlert(dat.Emsg, 'Error', 'error');\n                    }\n                    else {\n                        window.location.href = '");
                @__w.Write(LS.General.PathPrefix());
                // The PDF variant reads eight positional values instead of four and omits
                // single=1. Index 0 is type, followed in order by orientation, document, color,
                // papertype, url, textalign and titleposition.
                @__w.Write("QRCodes.aspx?type=' + dat[0] + '&orientation=' + dat[1] + '&document=' + dat[2] +\n                            '&color=' + dat[3] + '&papertype=' + dat[4] + '&url=' + dat[5] + '&textalign=' + dat[6] + '&titleposition=' + dat[7];\n                    }\n                }, \"Ok\", tmprow);\n            });\n\n            $(document).on('click', '#addtolocation', function(e) {\n                e.preventDefault();\n                ");
                // Starting from 0 makes every failure below fall back to the direct-redirect
                // branch, because the empty catch leaves the value untouched.
                iscount = 0;
                try {
                    if ((this.Request["assetid"] != null)) {
                        // Counts assets of type 66 other than the current one, passing the id as a
                        // query parameter rather than inlining it. The lookup is skipped when no
                        // assetid arrives, which leaves iscount at 0. Any exception from the
                        // query, from calling ToString on a null result, or from int.Parse is
                        // swallowed by the empty catch with the same outcome.
                        dvc = LS.DB.ExecuteScalar("SELECT count(AssetID) FROM tblAssets WHERE Assettype=66 AND AssetID <> @thisid", new System.Data.IDbDataParameter[] { LS.DB.NewDBParameter("@thisid", this.Request["assetid"]) }).ToString();
                        if ((dvc != null)) {
                            iscount = int.Parse(dvc);
                        }
                    }
                }
                catch (Exception) {
                }
                // With no other type-66 asset, the add-to-location click goes straight to
                // Map.aspx?new=1 with this asset's id as aid, the page the New location navigation
                // link also opens. With one or more, a dialog from AssetActions.aspx opens
                // instead. For example, a count of 3 selects the dialog, while a count of 0 or a
                // failed query selects the redirect.
                if ((iscount == 0)) {
                    @__w.Write("                window.location = '");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("Map.aspx?new=1&aid=");
                    // Reads DsAsset.Rows[0] without a row check, so this branch relies on the base
                    // having loaded the asset whenever no "new" value is present.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["Assetid"]));
                    @__w.Write("';\n                ");
                }
                else {
                    @__w.Write("\n                StandardDialog('");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("AssetActions.aspx?action=addtolocation&assetid=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["Assetid"]));
                    // After a successful dialog the browser moves to location.aspx for this asset.
                    // An Error in the JSON reply only shows an alert and keeps the current page.
                    @__w.Write("', 'Add to location', function(data) {\n                    var dat = JSON.parse(data);\n                    if(dat.Error) {\n                        CustomAlert(dat.Emsg, 'Error', 'error');\n                    }\n                    else {\n                        window.location = '");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("location.aspx?AssetID=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["Assetid"]));
                    @__w.Write("';\n                    }\n                });\n                ");
                }
                // The remove-location handler asks for confirmation, posts to AssetActions.aspx
                // with action removelocation, and on completion either redirects or patches the
                // menu in place, depending on the page being rendered.
                @__w.Write("\n            });\n\n            $(document).on('click', '#removelocation', function(e) {\n                e.preventDefault();\n                CustomConfirmdialog('Are you sure you want to remove this asset from its location?', function (data) {\n                    if (data) {\n                        $.post('");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("AssetActions.aspx?action=removelocation&assetid=' + ");
                @__w.Write(this.DsAsset.Rows[0]["Assetid"]);
                @__w.Write(",'', function() {\n                            ");
                // On the location page the completion callback redirects to asset.aspx for the
                // request's AssetID; on other pages no redirect is written. In both cases the
                // statements after it are emitted too. They show the add-to-location row, replace
                // #assetlocation with an Undefined link plus a pin icon, hide .haslocation rows
                // and show .hasnolocation rows. These are the classes __RenderContent2 puts on the
                // location popup rows.
                if ((this.Currentpage == "asp.location_aspx")) {
                    @__w.Write("\n                            window.location = '");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("asset.aspx?AssetID=");
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["AssetID"]));
                    @__w.Write("';\n                            ");
                }
                @__w.Write("\n                            $('#addtolocation').parent().parent().show();\n                            $('#assetlocation').html('<a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Report/report.aspx?det=web50nolocation&title=Assets%20without%20a%20location\">Undefined</a>&nbsp;<a id=\"addtolocation\" href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("AssetActions.aspx?action=addtolocation&assetid=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["Assetid"]));
                @__w.Write("&icon=");
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["AssetTypeIcon16"]));
                @__w.Write("\"><img class=\"addlocation\" src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/gpin16.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\" align=\"absbottom\"/></a>');\n                            $('.haslocation').hide();\n                            $('.hasnolocation').show();\n                        });\n                    }\n                    else return false;\n                });\n            });\n            ");
            }
            // Emitted for every request. The page background is forced to white, and on each
            // window resize the left navigation column is set to the window height minus the menu
            // height minus 16 pixels. For a 900-pixel window and a menu height of 60 that gives
            // 824px. The document-ready handler triggers one resize, so the height is also set on
            // first load.
            @__w.Write("\n\n            $('html').css({'background-color':'white'});\n\n            $(window).resize(function () {\n                $('#navigationLeft').css('height', parseInt($(window).height()) - parseInt('");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetMenuHeight()));
            // Among the always-emitted handlers, the slider spans 25 to 200, starts at 100 and
            // forwards each move to doSliderSlide. The mouse wheel over #mapparent moves it by 2
            // per notch, so three upward notches from 100 give 106. #restslider resets the slider,
            // the zoom and transform of #map, its data-zoom attribute and the label to 100
            // percent. #rescanwarranty posts to its own href and reports failure or queueing
            // according to the error flag in the JSON reply.
            @__w.Write("') - 16 + 'px');\n            });\n\n            $(document).on('click', '#goback', function(e) {\n                e.preventDefault();\n                if($(this).attr('href') == '#') parent.history.back();\n                else window.location = $(this).attr('href');\n            });\n\n            $(document).ready(function() {\n                $(\"#slider-range\").slider({\n                    range: \"min\",\n                    min: 25,\n                    max: 200,\n                    start: 100,\n                    values: 0,\n                    slide: function (event, ui) {\n                        doSliderSlide(ui.value);\n                    }\n                });\n                $(\"#slider-range\").slider('value', 100);\n                $(window).resize();\n            });\n\n            $(document).on('mousewheel DOMMouseScroll', '#mapparent', function(e) {\n                var o = e.originalEvent;\n                var delta = o && (o.wheelDelta || (o.detail && -o.detail));\n                if (delta > 0) $(\"#slider-range\").slider('value', $(\"#slider-range\").slider('value') + 2);\n                else $(\"#slider-range\").slider('value', $(\"#slider-range\").slider('value') - 2);\n                doSliderSlide($(\"#slider-range\").slider('value'));\n                e.stopPropagation();\n                e.preventDefault();\n            });\n\n            $(document).on('click', '#restslider', function(e) {\n                e.preventDefault();\n                $(\"#slider-range\").slider(\"value\", $(\"#slider-range\").slider(\"option\", \"start\") );\n                imgpercent = 100;\n                var scale = 'scale(1)';\n                $('#map').css({ 'zoom': 1, '-moz-transform': scale, '-webkit-transform': scale});\n                $('#map').attr('data-zoom', 1);\n                $('#sliderdata').html('100%');\n                $(window).resize();\n            });\n\n            $(document).on('click', '#rescanwarranty', function(e) {\n                e.preventDefault();\n                $.post(this.href, function(data) {\n                    if(JSON.parse(data).error) CustomAlert('An error occurred while trying to add this to the warranty scanning queue.', 'Error', 'error');\n                    else {\n                        CustomAlert('Asset has been added to the warranty scanning queue.', 'Info', 'info');\n                    }\n                });\n            });\n            ");
            // The deploy handler reads DsAsset.Rows[0], so it is only emitted when the asset table
            // has at least one row. The .executeNow link it binds to comes from the Deploy package
            // entry in the navigation frame.
            if ((this.DsAsset.Rows.Count != 0)) {
                @__w.Write("\n\n            $(document).on('click', '.executeNow', function(event) {\n                event.preventDefault();\n                if(!$(this).is(\".disabledBtn\")) {\n                    if (\"");
                // The server value is printed inside a JavaScript string and compared lowercased
                // with "true". A boolean printed as True therefore passes, while any other text,
                // including an empty one, takes the warning branch.
                @__w.Write(LS.CF.DeploymentActions.IsShareFilledIn());
                @__w.Write("\".toLowerCase() == \"true\") {\n                        StandardDialog(\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("deployment/ScheduleActions.aspx?action=addConfig&source=asset&AssetID=");
                @__w.Write(this.DsAsset.Rows[0]["Assetid"]);
                // The dialog callback's return value controls the dialog. On an Error reply it
                // replaces any earlier .verror message in the button pane and returns false;
                // otherwise it returns true. When the share check fails, a warning alert linking
                // to the package shares page is shown instead of any dialog.
                @__w.Write("\", \"Deploy\", function (data) {\n                            var r = $.parseJSON(data);\n                            if (r.Error) {\n                                $(\".ui-dialog-buttonpane .verror\").remove();\n                                $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror' data-cy='errormessage'>  <span class='rred'>Error while saving:<br /> \" + r.Emsg + \"</span><br></div>\");\n\n                                return false;\n                            } else {\n                                return true;\n                            }\n                        },undefined, undefined, \"Are you sure you want to deploy this package?\");\n                    } else {\n                        CustomAlert(\"Provide an account with read-execute rights only on the shared folder.<br/>Using an administrator account is a severe security risk!<br/>This password will be accessible to all users. Click <a href='");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("deployment/packageshares.aspx'>here</a> to enter the details.\", \"Warning\", \"warning\");\n                    }\n                }\n            });\n\n            ");
            }
            @__w.Write("\n\n\n\n            $(document).on('click', '.rescan', function (event) {\n                ");
            // The cached license object supplies only the asset limit printed in the alert. The
            // decision itself uses the base's license member together with licensedAssets.
            LS.License license = ((LS.License)(LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License)));
            @__w.Write("\n\n                event.preventDefault();\n                ");
            // The branch is chosen once at render time, not per click. When scanning is not
            // allowed, every .rescan click shows the limit alert; otherwise the handler returns
            // whatever askrescan returns for the clicked element.
            if ((this.license.IsAssetScanningAllowed(this.licensedAssets) == false)) {
                @__w.Write("\n                CustomAlert(\"<div style='display:block;float:right;'>This installation's licensed asset limit has been reached. Your Ralvorix license is limited to ");
                @__w.Write(license.Assets);
                @__w.Write(" assets.<br>To resume scanning assets, please upgrade your license.<br>You can request an upgrade via <a href=\\'https://www.vendor.example/pricing'>this page</a> or contact our sales team directly via <a href='https://www.vendor.example/contact-sales/' target = '_blank' >sales</a><br>We advise you to select ''I want to add assets or helpdesk agents to my license'' in the ''How can we help you today'' section.</div>\", 'Licensed asset limit reached', '');\n                ");
            }
            else {
                @__w.Write("\n                return askrescan($(this));\n                ");
            }
            // The three hover pairs drive the nested menu popups written in __RenderContent2.
            // Mouseover hides every popup of that level, sets the level's flag and shows the
            // hovered item's popup. Mouseout clears the flag and hides the popup after 500 ms only
            // if the flag is still false, so moving into the popup within half a second keeps it
            // open. Each level has its own flag. The #removeDisconnected handler that follows
            // posts after confirmation and then reloads the page.
            @__w.Write("\n\n            });\n\n            var menuelementm = false;\n            $(document).on('mouseover', '.lef2', function(e) {\n                $('.lef2 > table').hide();\n                menuelementm = true;\n                $(this).find('> table').show();\n            });\n            $(document).on('mouseout', '.lef2', function(e) {\n                var currmenuelement = $(this).find('> table');\n                menuelementm = false;\n                setTimeout(function() { if(!menuelementm) currmenuelement.hide(); }, 500);\n            });\n\n            var menuelementm2 = false;\n            $(document).on('mouseover', '.menupopuptbl tr', function(e) {\n                $('.menupopuptbl2').hide();\n                menuelementm2 = true;\n                $(this).find('.menupopuptbl2').show();\n            });\n            $(document).on('mouseout', '.menupopuptbl tr', function(e) {\n                var currmenuelement2 = $(this).find('.menupopuptbl2');\n                menuelementm2 = false;\n                setTimeout(function() { if(!menuelementm2) {currmenuelement2.hide();} }, 500);\n            });\n\n            var menuelementm3 = false;\n            $(document).on('mouseover', '.menupopuptbl2 tr', function (e) {\n                $('.menupopuptbl3').hide();\n                menuelementm3 = true;\n                $(this).find('table').show();\n            });\n            $(document).on('mouseout', '.menupopuptbl2 tr', function (e) {\n                var currmenuelement3 = $(this).find('.menupopuptbl3');\n                menuelementm3 = false;\n                setTimeout(function () { if (!menuelementm3) { currmenuelement3.hide(); } }, 500);\n            });\n\n            $(document).on(\"click\", \"#removeDisconnected\", function(e) {\n                e.preventDefault();\n                CustomConfirmdialog('All assets which were disconnected during last scan will be removed from the switch. <br> Are you sure you want to proceed?', function (data) {\n                    if (data) {\n                        $.post(\"");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("AssetActions.aspx?action=removeDisconnected&assetid=");
            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["AssetID"]));
            @__w.Write("\", function() {\n                            location.reload();\n                        });\n                    }\n                });\n            });\n\n            ");
            // The print handler reads DsAsset.Rows[0], so it is emitted only when a row exists.
            // Without a row, .printlocation clicks are not intercepted at all.
            if ((this.DsAsset.Rows.Count > 0)) {
                @__w.Write("\n            $(document).on('click', '.printlocation', function(e)\n            {\n                e.preventDefault();\n                    ");
                // Chooses which name titles the print window. A type-66 asset viewed outside the
                // location page uses its own AssetName; every other case uses the first row of
                // location. When location is empty in that case, the handler only cancels the
                // default click and opens nothing.
                if (((this.DsAsset.Rows[0]["assettype"].ToString() == "66") 
                            && (this.Currentpage != "asp.location_aspx"))) {
                    @__w.Write("\n                window.open($(this).attr('href'), 'Location&nbsp;-&nbsp;");
                    // The name is JavaScript-string-encoded, spaces are replaced with &nbsp; and
                    // the result is HtmlEncoded. For a name of Floor 2 the steps give Floor 2,
                    // then Floor&nbsp;2, and finally Floor&amp;nbsp;2, which is the text written
                    // into the window name.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(this.DsAsset.Rows[0]["AssetName"].ToString()).Replace(" ", "&nbsp;")));
                    @__w.Write("', \"toolbar=yes, scrollbars=yes, resizable=yes,height=768,width=1024\");\n                    ");
                }
                else {
                    if ((this.location.Rows.Count > 0)) {
                        @__w.Write("\n                window.open($(this).attr('href'), 'Location&nbsp;-&nbsp;");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(this.location.Rows[0]["AssetName"].ToString()).Replace(" ", "&nbsp;")));
                        @__w.Write("', \"toolbar=yes, scrollbars=yes, resizable=yes,height=768,width=1024\");\n                    ");
                    }
                }
                @__w.Write("\n            });\n            ");
            }
            @__w.Write("\n\n            $(document).on('click', '.bactionlink', function(e) {\n                e.preventDefault();\n                var element = $(this);\n                var confirmMessage = element.attr('data-confirm') === '1' ? ('Do you want to follow this link: \\' ' + element.attr('href') + '\\'?') : '';\n                CustomConfirmdialog(confirmMessage, function (data) {\n                    if (data) {\n                        var link = $.trim(element.attr('href'));\n                        if(link.substring(0, 3) === 'www') link = 'http://' + link;\n                        window.open(link, '_blank');\n                    }\n                });\n            });\n\n            $(document).on('click', '.toggleBtn', function () {\n                var collapseableRow = $(this).parents('tr').first().next();\n                if($(this).attr('data-expanded') === '0') {\n                    collapseableRow.show();\n                    $(this).attr('data-expanded', '1');\n                    $(this).attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/collapse.gif');  \n                } else {\n                    collapseableRow.hide();\n                    $(this).attr('data-expanded', '0');\n                    $(this).attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            // The .toggleAllBtn handler expands or collapses the row following every
            // .collapsableRow in the nearest enclosing table. It then sets each per-row .toggleBtn
            // and every .toggleAllBtn in that table to the same data-expanded value, image and
            // Show all or Hide all label, so the single toggles and the toggle-all buttons agree.
            @__w.Write("images/expand.gif');\n                }\n            });\n\n            $(document).on('click', '.toggleAllBtn', function(e) {\n                e.preventDefault();\n                var collapsableRows = $(this).parents(\"table\").first().find(\".collapsableRow\");\n                var toggleButtons = $(this).parents(\"table\").first().find(\".toggleAllBtn\");\n\n                if($(this).attr('data-expanded') === '0') {\n                    collapsableRows.next().show();\n                    $(this).attr('data-expanded', '1');\n                    $(this).find('img').attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/collapse.gif');\n                    $(this).find('span').html('Hide all');  \n\n                    $.each(collapsableRows, function() {\n                        collapsableRows.find('.toggleBtn').attr('data-expanded', '1');\n                        collapsableRows.find('.toggleBtn').attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/collapse.gif');                       \n                    });\n\n                    $.each(toggleButtons, function () {\n                        toggleButtons.attr('data-expanded', '1');\n                        toggleButtons.find('img').attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/collapse.gif');\n                        toggleButtons.find('span').html('Hide all');                         \n                    });\n                } else {\n                    collapsableRows.next().hide();\n                    $(this).attr('data-expanded', '0');\n                    $(this).find('img').attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/expand.gif');\n                    $(this).find('span').html('Show all');\n\n                    $.each(collapsableRows, function() {\n                        collapsableRows.find('.toggleBtn').attr('data-expanded', '0');\n                        collapsableRows.find('.toggleBtn').attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/expand.gif');\n                    });\n                    \n                    $.each(toggleButtons, function () {\n                        toggleButtons.attr('data-expanded', '0');\n                        toggleButtons.find('img').attr('src', '");
            @__w.Write(LS.General.PathPrefix());
            @__w.Write("images/expand.gif');\n                        toggleButtons.find('span').html('Show all');                         \n                    });\n                }\n            });\n\n            $(document).on('click', '.exportlink', function (e) {\n               e.preventDefault();\n\n               $.post('");
            @__w.Write(LS.General.PathPrefix());
            // The export handler first posts checkIsAllowed. On an Error it shows an alert, and
            // when ReturnValues.IsAllowed is false it shows the returned message; only otherwise
            // does it navigate. The target is the href of the clicked element's parent, so the
            // click is expected to land on an element nested directly inside the export anchor.
            @__w.Write("Export.aspx?action=checkIsAllowed', function (data) {\n                   data = JSON.parse(data);\n                   if (data.Error) {\n                       CustomAlert(data.Emsg, 'Error', 'error');\n                   }\n                   else {\n                       if (!data.ReturnValues.IsAllowed) {\n                           CustomAlert(data.ReturnValues.Message, 'Exporting not allowed', 'warning');\n                       }\n                       else {\n                           \n                           window.location = e.target.parentElement.href;\n                       }\n                   }\n               });\n           });\n        </script>\n        ");
            // The head placeholder is the only child added in __BuildControlContent1, so
            // Controls[0] refers to it. Rendering it after the closing script tag places the
            // content page's head markup after every script and stylesheet written above.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n    ");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder @__BuildControlassetdetail() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ContentPlaceHolder();
            this.assetdetail = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "assetdetail";
            if ((this.ContentTemplates != null)) {
                this.@__Template_assetdetail = ((global::System.Web.UI.ITemplate)(this.ContentTemplates["assetdetail"]));
            }
            if ((this.@__Template_assetdetail != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.@__Template_assetdetail);
            }
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1 = this.@__BuildControlassetdetail();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the main layout table. The left column holds navigation frames chosen by Editing,
        /// Currentpage and asset type. The content column holds the asset header, the tab menu, the
        /// content page's placeholder, an optional last-scanned footer and the scan status script.
        /// The header and menu are skipped when DsAsset is empty, but the navigation branches index
        /// DsAsset.Rows[0] directly, so rendering expects at least one asset row.
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\n        <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n            <tr>\n            <td style=\"vertical-align: top;\">\n                <div id=\"navigationLeft\">\n                    ");
            // Locals for the whole method, each assigned only inside the branch that uses it: the
            // rescan URL, the dot position in the FQDN, the status-poll URL and the grouped
            // Powershell menu data.
            string rescanLink;
            int dvo;
            string pingURL;
            List<LS.Models.Powershell.PowershellCategory> powershellCategories;
            List<LS.Models.Powershell.PowershellDefinition> powershellDefs;
            // In view mode the Asset options frame lists rescan, create, edit, Wake on LAN,
            // warranty, QR, ticket, deploy and cleanup links. Each link's SpecialRequirements is a
            // condition computed here for the current asset, while Permission names the right
            // attached to that link.
            if ((this.Editing == false)) {
                // MakeRescanLink receives the asset's id, IP, type, host type, scan server, host
                // list, three last-scan times and the host asset of a guest. The rescan entry's
                // SpecialRequirements is true only when it returns a non-empty string.
                rescanLink = LS.WS.AssetMaster.MakeRescanLink(LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["Assetid"]), this.DsAsset.Rows[0]["ipaddress"].ToString(), ((LS.Enums.AssetType)(LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["assettype"]))), ((LS.Enums.HostType)(LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["HostTypeId"]))), this.DsAsset.Rows[0]["scanserver"].ToString(), this.DsHost, LS.Utils.FixDbNull<Nullable<DateTime>>(this.DsAsset.Rows[0]["lastAssetRadarScan"]), LS.Utils.FixDbNull<Nullable<DateTime>>(this.DsAsset.Rows[0]["lastIpScan"]), LS.Utils.FixDbNull<Nullable<DateTime>>(this.DsAsset.Rows[0]["lastWorkgroupScan"]), LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["hostAssetIdFromCurrentGuest"]));
                // The frame object is passed to the writer, which prints its string form. Edit
                // location and Edit asset are mutually exclusive on whether assettype equals
                // AssetType.Location. Wake on LAN excludes types 66 and 296, and Refresh warranty
                // needs a serial number plus a manufacturer accepted by ValidManufacturer. Both QR
                // entries exclude type 66 and carry the ids the head handlers bind to. Deploy
                // package needs AssetType.Windows and an OSCode not listed in
                // NonDeployableOsCodes. Remove disconnected devices appears only for type 6.
                @__w.Write(new LS.CustomControls.NavigationFrameControl {
                                Text = "Asset options",
                                Links = new LS.CustomControls.NavigationLinkControl[] {
                                new LS.CustomControls.NavigationLinkControl { CssClass = "rescan", Image = "scanning-sm-w.png", Text = "Rescan asset", Link = rescanLink, IsButton = true, Permission = ((LS.Enums.Permission)(11)), SpecialRequirements = !String.IsNullOrEmpty(rescanLink) },
                                new LS.CustomControls.NavigationLinkControl { CssClass = "clicklink", Image = "addtab.png", Text = "New asset", Link = LS.General.PathPrefix() + "editasset.aspx?new=1", Permission = LS.Enums.Permission.assetedit },
                                new LS.CustomControls.NavigationLinkControl { CssClass = "clicklink", Image = "addloc.png", Text = "New location", Link = LS.General.PathPrefix() + "Map.aspx?new=1", Permission = LS.Enums.Permission.assetedit },
                                new LS.CustomControls.NavigationLinkControl { CssClass = "clicklink", Image = "edit.png", Text = "Edit location", Link = LS.General.PathPrefix() + "Map.aspx?assetid=" + this.DsAsset.Rows[0]["Assetid"].ToString(), Permission = LS.Enums.Permission.assetedit, SpecialRequirements = this.DsAsset.Rows.Count != 0 && LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["assettype"]) == (int)LS.Enums.AssetType.Location },
                                new LS.CustomControls.NavigationLinkControl { CssClass = "clicklink", Image = "edit.png", Text = "Edit asset", Link = LS.General.PathPrefix() + "editasset.aspx?assetid=" + this.DsAsset.Rows[0]["Assetid"].ToString(), Permission = LS.Enums.Permission.assetedit, SpecialRequirements = this.DsAsset.Rows.Count != 0 && LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["assettype"]) != (int)LS.Enums.AssetType.Location },
                                new LS.CustomControls.NavigationLinkControl { ID = "wolcode", CssClass = "clicklink", Image = "action.png", Text = "Wake on LAN", Link = LS.General.PathPrefix() + "rescan.aspx?type=5&scantarget=" + this.DsAsset.Rows[0]["Assetid"] + "&scanserver=" + System.Web.HttpUtility.UrlEncode(this.DsAsset.Rows[0]["scanserver"].ToString()), Permission = ((LS.Enums.Permission)(10)), SpecialRequirements = LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["assettype"]) != 66 && LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["assettype"]) != 296, ExtraAttributes = new Dictionary<string, string>{
                                    {"onclick", "return askwol(this);"}
                                } },
                                new LS.CustomControls.NavigationLinkControl { ID = "rescanwarranty", CssClass = "clicklink", Image = "warranty.png", Text = "Refresh warranty", Link = LS.General.PathPrefix() + "AssetActions.aspx?action=rescanwarranty&id=" + System.Web.HttpUtility.UrlEncode(this.DsAsset.Rows[0]["AssetID"].ToString()), Permission = ((LS.Enums.Permission)(11)), SpecialRequirements = this.DsAsset.Rows[0]["Serialnumber"].ToString() != "" && LS.General.ValidManufacturer(this.DsAsset.Rows[0]["Manufacturer"].ToString()) },
                                new LS.CustomControls.NavigationLinkControl { ID = "qrcode", CssClass = "clicklink qrprevent", Image = "qrcode.png", Text = "QR code (JPG)", Link = LS.General.PathPrefix() + "AssetActions.aspx?action=qrcodesingle", SpecialRequirements = LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["assettype"]) != 66 },
                                new LS.CustomControls.NavigationLinkControl { ID = "qrcodepdf", CssClass = "clicklink qrprevent", Image = "qrcode.png", Text = "QR code (PDF)", Link = LS.General.PathPrefix() + "AssetActions.aspx?action=qrcodes", SpecialRequirements = LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["assettype"]) != 66 },
                                new LS.CustomControls.NavigationLinkControl { CssClass = "clicklink", Image = "startnew16.png", Text = "Create new ticket", Link = LS.General.PathPrefix() + "helpdesk/NewTicket.aspx?tid=-10&aid=" + this.DsAsset.Rows[0]["AssetID"].ToString(), SpecialRequirements = LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["assettype"]) != (int)LS.Enums.AssetType.Location && this.createticket == true },
                                new LS.CustomControls.NavigationLinkControl { CssClass = "clicklink executeNow", Image = "package.png", Text = "Deploy package", Link = "#", Permission = LS.Enums.Permission.deploymentexecution, SpecialRequirements = (LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["assettype"]) == (int)LS.Enums.AssetType.Windows && global::assetmaster.NonDeployableOsCodes.All(x => !string.Equals(x, this.DsAsset.Rows[0]["OSCode"].ToString()))) },
                                new LS.CustomControls.NavigationLinkControl { ID = "removeDisconnected", CssClass = "clicklink", Image = "clean.png", Text = "Remove disconnected devices", Link = "#", SpecialRequirements = LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["assettype"]) == 6 }}
                            });
                @__w.Write("\n                    ");
            }
            else {
                // Edit mode shows Save, Delete and Go back. Delete and Go back both require
                // Request["new"] to differ from "1", so a new asset offers only Save. Go back
                // points to asset.aspx with the row's id, or with an empty AssetID when DsAsset
                // has no rows. The #goback head handler navigates to that href, and only an href
                // of "#" triggers history back.
                @__w.Write(new LS.CustomControls.NavigationFrameControl {
                                Text = "Asset options",
                                Links = new LS.CustomControls.NavigationLinkControl[] {
                                new LS.CustomControls.NavigationLinkControl { ID = "asaveasset", Image = "save.png", Text = "Save asset", Link = "#" },
                                new LS.CustomControls.NavigationLinkControl { ID = "deleteasset", Image = "delete16.png", Text = "Delete asset", Link = "#", Permission = LS.Enums.Permission.assetedit, SpecialRequirements = (this.Request["new"] != "1") },
                                new LS.CustomControls.NavigationLinkControl { ID = "goback", Image = "return.png", Text = "Go back", Link = (LS.General.PathPrefix() + "asset.aspx?AssetID=" + ((this.DsAsset.Rows.Count > 0) 
                                                    ? this.DsAsset.Rows[0]["Assetid"].ToString()
                                                    : "")), Permission = LS.Enums.Permission.assetedit, SpecialRequirements = (this.Request["new"] != "1") }}
                            });
                @__w.Write("\n                    ");
            }
            // Location actions appear only on the location page and read location.Rows[0] for the
            // print and remove links, so that page needs a loaded location row. The remaining
            // entries carry only ids with an href of "#". locationsaveinfo and savemap start
            // hidden.
            if ((this.Currentpage == "asp.location_aspx")) {
                @__w.Write(new LS.CustomControls.NavigationFrameControl {
                                Text = "Location actions",
                                Links = new LS.CustomControls.NavigationLinkControl[] {
                                new LS.CustomControls.NavigationLinkControl { CssClass = "clicklink printlocation", Image = "printers.png", Text = "Print location", Link = LS.General.PathPrefix() + "PrintPreview.aspx?assetid=" + this.location.Rows[0]["AssetID"].ToString() + "&type=location" },
                                new LS.CustomControls.NavigationLinkControl { CssClass = "clicklink printlocation", Image = "printers.png", Text = "Print location (basic)", Link = LS.General.PathPrefix() + "PrintPreview.aspx?assetid=" + this.location.Rows[0]["AssetID"].ToString() + "&type=location&basic=1" },
                                new LS.CustomControls.NavigationLinkControl { ID = "removelocation", CssClass = "clicklink", Image = "delete16.png", Text = "Remove from location", Link = LS.General.PathPrefix() + "asset.aspx?AssetID=" + this.location.Rows[0]["AssetID"].ToString() + "&rid=" + this.location.Rows[0]["RelationID"].ToString(), Permission = LS.Enums.Permission.assetedit },
                                new LS.CustomControls.NavigationLinkControl { ID = "imgUpload", CssClass = "clicklink", Image = "image.png", Text = "Change image", Link = "#", Permission = LS.Enums.Permission.assetedit },
                                new LS.CustomControls.NavigationLinkControl { ID = "addassets", CssClass = "clicklink", Image = "plusbl.png", Text = "Add assets to location", Link = "#", Permission = LS.Enums.Permission.assetedit },
                                new LS.CustomControls.NavigationLinkControl { ID = "resetassets", CssClass = "clicklink", Image = "reset.png", Text = "Set to default position", Link = "#", Permission = LS.Enums.Permission.assetedit },
                                new LS.CustomControls.NavigationLinkControl { ID = "locationsaveinfo", Image = "tick.png", Text = "Location saved!", Link = string.Empty, DefaultHidden = true, Permission = LS.Enums.Permission.assetedit },
                                new LS.CustomControls.NavigationLinkControl { ID = "savemap", CssClass = "clicklink", Image = "save.png", Text = "Save location", Link = "#", DefaultHidden = true, Permission = LS.Enums.Permission.assetedit },
                                new LS.CustomControls.NavigationLinkControl { ID = "showallnames", CssClass = "clicklink", Image = "eye-red.png", Text = "Toggle asset names", Link = "#" }}
                            });
                @__w.Write("\n                    ");
            }
            // A type-66 asset viewed on the asset page in view mode gets a short Basic actions
            // frame with two print links and the name toggle. Other types get the row-driven
            // frames instead.
            if (((this.Editing == false) 
                        && ((LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["assettype"]) == 66) 
                        && (this.Currentpage == "asp.asset_aspx")))) {
                @__w.Write(new LS.CustomControls.NavigationFrameControl {
                                Text = "Basic actions",
                                Permission = ((LS.Enums.Permission)(8)),
                                Links = new LS.CustomControls.NavigationLinkControl[] {
                                new LS.CustomControls.NavigationLinkControl { CssClass = "clicklink printlocation", Image = "printers.png", Text = "Print location", Link = LS.General.PathPrefix() + "PrintPreview.aspx?assetid=" + this.DsAsset.Rows[0]["AssetID"].ToString() + "&type=location" },
                                new LS.CustomControls.NavigationLinkControl { CssClass = "clicklink printlocation", Image = "printers.png", Text = "Print location (basic)", Link = LS.General.PathPrefix() + "PrintPreview.aspx?assetid=" + this.DsAsset.Rows[0]["AssetID"].ToString() + "&type=location&basic=1" },
                                new LS.CustomControls.NavigationLinkControl { ID = "showallnames", CssClass = "clicklink", Image = "eye-red.png", Text = "Toggle asset names", Link = "#" }}
                            });
                @__w.Write("\n                    ");
            }
            // The zoom control appears on the location page or under the same condition as the
            // previous frame. It works with the #slider-range and #map handlers written in the
            // head script.
            if (((this.Currentpage == "asp.location_aspx") 
                        || ((this.Editing == false) 
                        && ((LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["assettype"]) == 66) 
                        && (this.Currentpage == "asp.asset_aspx"))))) {
                @__w.Write(new LS.CustomControls.NavigationFrameControl {
                                Text = "Location map",
                                Links = new LS.CustomControls.NavigationZoomControl[] {
                                new LS.CustomControls.NavigationZoomControl()}
                            });
                @__w.Write("\n                    ");
            }
            // Plain instruction box shown only on the location page, below the navigation frames.
            if ((this.Currentpage == "asp.location_aspx")) {
                @__w.Write("\n                        <div class=\"navigation-frame\" style=\"width: 200px; margin-top: 16px; line-height: 125%;\">\n                            <table style=\"margin-left: 8px;\">\n                                <tr>\n                                    <td valign=\"top\">");
                @__w.Write(new LS.CustomControls.LsIconControl("hand-raised-sm.png", "margin-top: 1px;", 12, "", "", ""));
                @__w.Write("</td>\n                                    <td valign=\"top\">Add assets and drag them to the appropriate location.</td>\n                                </tr>\n                            </table>\n                        </div>\n                    ");
            }
            // Other asset types in view mode, excluding 66 and 296, get Basic and Advanced action
            // frames with one link per row of DsBasic and DsAdvanced. MakeAssetAction turns each
            // row, Actionpath and the asset row into the href. The Nullable check runs first
            // because Field<bool> throws on a DBNull value. A null confirmation therefore yields
            // an empty data-confirm, and a null ishyperlink yields an empty target.
            if (((this.Editing == false) 
                        && ((LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["assettype"]) != 66) 
                        && (LS.Utils.FixDbNull<int>(this.DsAsset.Rows[0]["assettype"]) != 296)))) {
                @__w.Write(new LS.CustomControls.NavigationFrameControl {
                                Text = "Basic actions",
                                Permission = ((LS.Enums.Permission)(8)),
                                Links = this.DsBasic.AsEnumerable().Select(x => new LS.CustomControls.NavigationLinkControl {
                                CssClass = "clicklink",
                                Image = x.Field<string>("icon"),
                                ImageLocation = "actions",
                                Text = x.Field<string>("Description"),
                                Link = LS.WS.AssetMaster.MakeAssetAction(x, this.Actionpath, this.DsAsset.Rows[0]),
                                ExtraAttributes = new Dictionary<string, string>{
                                    {"data-confirm", ((x.Field<Nullable<bool>>("confirmation") != null 
                                                    && x.Field<bool>("confirmation") == true) 
                                                    ? "1"
                                                    : "")},
                                    {"target", ((x.Field<Nullable<bool>>("ishyperlink") != null 
                                                    && x.Field<bool>("ishyperlink") == true) 
                                                    ? "_blank"
                                                    : string.Empty)},
                                    {"title", x.Field<string>("Description")}
                                }}).ToArray()
                            });
                @__w.Write("\n\n                        ");
                // The Advanced frame mirrors the Basic frame row for row, differing only in its
                // source table and in the frame's Permission value.
                @__w.Write(new LS.CustomControls.NavigationFrameControl {
                                Text = "Advanced actions",
                                Permission = ((LS.Enums.Permission)(9)),
                                Links = this.DsAdvanced.AsEnumerable().Select(x => new LS.CustomControls.NavigationLinkControl {
                                CssClass = "clicklink",
                                Image = x.Field<string>("icon"),
                                ImageLocation = "actions",
                                Text = x.Field<string>("Description"),
                                Link = LS.WS.AssetMaster.MakeAssetAction(x, this.Actionpath, this.DsAsset.Rows[0]),
                                ExtraAttributes = new Dictionary<string, string>{
                                    {"data-confirm", ((x.Field<Nullable<bool>>("confirmation") != null 
                                                    && x.Field<bool>("confirmation") == true) 
                                                    ? "1"
                                                    : "")},
                                    {"target", ((x.Field<Nullable<bool>>("ishyperlink") != null 
                                                    && x.Field<bool>("ishyperlink") == true) 
                                                    ? "_blank"
                                                    : string.Empty)},
                                    {"title", x.Field<string>("Description")}
                                }}).ToArray()
                            });
                @__w.Write("\n                    ");
            }
            @__w.Write(" \n                </div>\n            </td>\n\n                ");
            // Browser.Type is matched as a substring, so any version of the tested browser gets
            // the hidden zero-size plugin embed. Other browsers get nothing here.
            if (this.Request.Browser.Type.Contains("Firefox")) {
                @__w.Write("\n                    <embed type=\"application/ralvorix-shellexec-plugin\" pluginspage=\"https://www.vendor.example/firefox/shellexec.xpi\" width=\"0\" height=\"0\" style=\"visibility: hidden;\" />\n                ");
            }
            @__w.Write("\n                \n            </td>\n            <td id=\"assetcontent\" valign=\"top\" bgcolor=\"#FFFFFF\" style=\"width: 100%; padding-left: ");
            // The content cell is padded by the navigation width plus 11 pixels, so a width of 200
            // gives padding-left: 211px.
            @__w.Write(System.Web.HttpUtility.HtmlEncode((LS.General.GetNavigationLeftWidth() + 11)));
            @__w.Write("px;\">\n                ");
            // The header and tab menu both index DsAsset.Rows[0], so they sit behind this row
            // check. The header is also skipped for new assets, and the menu is skipped in edit
            // mode.
            if ((this.DsAsset.Rows.Count != 0)) {
                if ((this.Request["new"] != "1")) {
                    @__w.Write("\n                        <div class=\"compback\" style=\"border-bottom: 1px solid #B6B6B6; width: 100%;\">\n                            <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" >\n                                <tr>\n                                  <td width=\"52\" >\n                                      <img width=\"48\" height=\"48\" style=\"margin-top: 5px; margin-bottom: 5px;\" src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/");
                    @__w.Write(this.HeaderIcon);
                    @__w.Write("\" alt=\"\" hspace=\"14\" ");
                    // Only assettype -1 omits the vspace attribute on the header icon; every other
                    // numeric value adds it.
                    if ((System.Convert.ToInt32(this.DsAsset.Rows[0]["assettype"]) != -1)) {
                        @__w.Write("vspace=\"3\"");
                    }
                    @__w.Write("/>\n                                  </td>\n                                  <td>\n                                      <table border=\"0\" cellspacing=\"2\" cellpadding=\"0\">\n                                        <tr>\n                                            <td>\n                                                <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"min-width: 300px;\">\n                                                    <tr>\n                                                        <td class=\"lijntje\" style=\"white-space: nowrap;\">\n                                                            <span class=\"bigt\" >\n                                                                ");
                    // The title prefers Assetname. When that is empty, the FQDN is split at the
                    // position InStr returns for a dot: the part from Left goes in the large title
                    // and the part from Mid goes in small grey text. When InStr returns -1, the
                    // whole FQDN is printed as the title.
                    if ((this.DsAsset.Rows[0]["Assetname"].ToString() != "")) {
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["Assetname"].ToString()));
                        @__w.Write("\n                                                                ");
                    }
                    else {
                        dvo = LS.Strings.InStr(this.DsAsset.Rows[0]["fqdn"].ToString(), ".");
                        if ((dvo != -1)) {
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Left(this.DsAsset.Rows[0]["fqdn"].ToString(), dvo)));
                            @__w.Write("<font color=\"#999999\" size=\"1\">");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Mid(this.DsAsset.Rows[0]["fqdn"].ToString(), dvo)));
                            @__w.Write("</font>\n                                                                    ");
                        }
                        else {
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["fqdn"].ToString()));
                            @__w.Write("\n                                                                   ");
                        }
                    }
                    @__w.Write("\n\n                                                            </span>\n                                                            ");
                    // For assettype -1 with a non-empty OS, the OS text has (R), (TM), two further
                    // marker strings and one word in two casings removed, then it is trimmed. A
                    // systemtype starting with x64 in any case adds (64 bit), and SP is added
                    // unless it is 0 or empty. With OS Sample OS 11 (TM), systemtype x64-based PC
                    // and SP 2, the suffix reads Sample OS 11 (64 bit) SP2.
                    if (((this.DsAsset.Rows[0]["Assettype"].ToString() == "-1") 
                                && (string.IsNullOrEmpty(this.DsAsset.Rows[0]["OS"].ToString()) != true))) {
                        @__w.Write("\n                                                                - ");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(LS.Strings.Trim(LS.Strings.Replace(LS.Strings.Replace(LS.Strings.Replace(LS.Strings.Replace(LS.Strings.Replace(LS.Strings.Replace(this.DsAsset.Rows[0]["OS"].ToString(), "(R)", ""), "(TM)", ""), "Â®", ""), "â„¢", ""), "microsoft", ""), "Microsoft", ""))));
                        @__w.Write("\n                                                                ");
                        if ((LS.Strings.LCase(LS.Strings.Left(this.DsAsset.Rows[0]["systemtype"].ToString(), 3)) == "x64")) {
                            @__w.Write("\n                                                                    (64 bit)\n                                                                ");
                        }
                        if (((this.DsAsset.Rows[0]["SP"].ToString() != "0") 
                                    && (string.IsNullOrEmpty(this.DsAsset.Rows[0]["SP"].ToString()) != true))) {
                            @__w.Write("\n                                                                    SP");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["SP"].ToString()));
                            @__w.Write("\n                                                                ");
                        }
                    }
                    // Any state other than "1" appends the red Statename, and that includes a
                    // DBNull state, whose string form is empty.
                    if ((this.DsAsset.Rows[0]["state"].ToString() != "1")) {
                        @__w.Write("\n                                                                - <span style=\"color: red\">");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["Statename"].ToString()));
                        @__w.Write("</span>\n                                                            ");
                    }
                    // IsEnabled is tested twice. A DBNull value prints as an empty string and is
                    // skipped, while any non-empty value that is not a boxed true, such as false,
                    // adds the Disabled in AD note.
                    if (((string.IsNullOrEmpty(this.DsAsset.Rows[0]["IsEnabled"].ToString()) != true) 
                                && (this.DsAsset.Rows[0]["IsEnabled"].Equals(true) == false))) {
                        @__w.Write("\n                                                                - <span style=\"color: red\">Disabled in AD</span>\n                                                            ");
                    }
                    @__w.Write("\n                                                        </td>\n                                                        <td>&nbsp;</td>\n                                                    </tr>\n                                                </table>\n                                            </td>\n                                            <td>\n                                                <div style=\"width: 30px;\">&nbsp;</div>\n                                            </td>\n                                            ");
                    // The scan server cell links to the report of assets linked to that server,
                    // using the HtmlEncoded name in the title and in the @scanserver parameter.
                    // Locations and assets without a scan server get an empty cell instead, so the
                    // row still has three cells.
                    if (((((LS.Enums.AssetType)(this.DsAsset.Rows[0]["Assettype"])) != LS.Enums.AssetType.Location) 
                                && (string.IsNullOrEmpty(this.DsAsset.Rows[0]["scanserver"].ToString()) != true))) {
                        @__w.Write("\n                                                <td valign=\"middle\" class=\"lijntje\" style=\"white-space: nowrap;\">\n                                                    <table border=\"0\" cellspacing=\"2\" cellpadding=\"0\">\n                                                        <tr>\n                                                            <td>\n                                                                <strong>Scan server:</strong>\n                                                                <a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("Report/report.aspx?det=web50serverassets&title=Assets%20linked%20to%20Scanserver%20");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["scanserver"]));
                        @__w.Write("&@scanserver=");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["scanserver"]));
                        @__w.Write("\">");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["scanserver"]));
                        @__w.Write("</a>\n                                                                &nbsp;\n                                                            </td>\n                                                        </tr>\n                                                    </table>\n                                                </td>\n                                            ");
                    }
                    else {
                        @__w.Write("\n                                                <td>&nbsp;</td>\n                                            ");
                    }
                    @__w.Write("\n                                        </tr>\n                                        ");
                    // Non-location assets get two more header rows. The first holds network
                    // details from MakeHeaderNetworkHtml and the last scan attempt; the second
                    // holds the description and any do-not-scan warning.
                    if ((((LS.Enums.AssetType)(this.DsAsset.Rows[0]["Assettype"])) != LS.Enums.AssetType.Location)) {
                        @__w.Write("\n                                            <tr>\n                                                <td valign=\"middle\" style=\"white-space: nowrap; display: flex; flex-direction: row; align-items: center; padding-top: 2px;\">\n                                                    ");
                        @__w.Write(this.MakeHeaderNetworkHtml());
                        @__w.Write("\n                                                </td>\n                                                <td>\n                                                    <div style=\"width: 30px;\">&nbsp;</div>\n                                                </td>\n                                                <td valign=\"middle\" style=\"white-space: nowrap;\">\n                                                    ");
                        // Lasttried is formatted only when its string form is non-empty, which
                        // skips DBNull before the DateTime cast. The format is the user's
                        // DateFormat followed by HH:mm:ss, so dd-MM-yyyy becomes dd-MM-yyyy
                        // HH:mm:ss.
                        if ((this.DsAsset.Rows[0]["Lasttried"].ToString() != "")) {
                            @__w.Write("\n                                                        <strong>Last scan attempt:</strong>\n                                                        <img class=\"infoImageBalloon\" style=\"cursor: help; margin: 1px 0px;\" align=\"absbottom\" src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1This value represents the last time Ralvorix was trying to scan this asset.\">\n                                                        ");
                            @__w.Write(((DateTime)(this.DsAsset.Rows[0]["Lasttried"])).ToString((LS.User.Current().DateFormat.ToString() + " HH:mm:ss")));
                            @__w.Write("\n                                                        ");
                            // A positive ErrorCount adds an orange warning next to the timestamp
                            // that refers to the Scan issues tab, which the menu below shows under
                            // the same condition.
                            if ((this.ErrorCount > 0)) {
                                @__w.Write("\n                                                            &nbsp;\n                                                            <img class=\"infoImageBalloon\" style=\"cursor: help; margin: 1px 0px;\" align=\"absbottom\" src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/warning-orange16.png\" width=\"16\" height=\"16\" rel='1Scan issue found, please check the \"Scan Issues\" tab for the details.'> \n                                                        ");
                            }
                        }
                        @__w.Write("\n                                                    &nbsp;\n                                                </td>\n                                            </tr>\n                                            <tr>\n                                                <td valign=\"middle\" style=\"white-space: nowrap;\">\n                                                    ");
                        // The description is HtmlEncoded separately for the title attribute and
                        // for the visible text. An empty description writes only the spacer.
                        if ((this.DsAsset.Rows[0]["Description"].ToString() != "")) {
                            @__w.Write("\n                                                        <div id=\"assetDescription\" title=\"");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["Description"].ToString()));
                            @__w.Write("\">\n                                                            ");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["Description"].ToString()));
                            @__w.Write("\n                                                        </div>\n                                                    ");
                        }
                        @__w.Write("\n                                                    &nbsp;\n                                                </td>\n                                                <td>\n                                                    <div style=\"width: 30px;\">&nbsp;</div>\n                                                </td>\n                                                <td valign=\"middle\" style=\"white-space: nowrap;\">\n                                                    ");
                        if ((string.IsNullOrEmpty(this.DoNotScanWarning) != true)) {
                            @__w.Write("\n                                                        <span class=\"rred\">");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DoNotScanWarning));
                            @__w.Write("</span>\n                                                    ");
                        }
                        @__w.Write("\n                                                    &nbsp;\n                                                </td>\n                                            </tr>\n                                        ");
                    }
                    @__w.Write("\n                                    </table>\n                                </td>\n                                <td align=\"right\"><img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("vendors/");
                    // The vendor logo name is HtmlEncoded and appended to vendors/. An empty
                    // vendorlogo leaves the src ending in vendors/.
                    @__w.Write(this.Server.HtmlEncode(this.DsAsset.Rows[0]["vendorlogo"].ToString()));
                    @__w.Write("\" alt=\"\"  hspace=\"4\" border=\"0\" align=\"middle\" /></td>\n                            </tr>\n                      </table>\n                    </div>\n            ");
                }
                // The tab menu is written in view mode only. Its first cells come from MenuItems;
                // fixed tabs follow for location, Powershell data, events, report, history,
                // deployments, OIDs, docs, comments, tickets, scan time, scan issues and a custom
                // page. Apart from location and scan time, each of these appears only when its own
                // condition holds.
                if ((this.Editing == false)) {
                    @__w.Write("\n                <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"compmenu\" style=\"border-bottom:1px solid #CCCCCC;padding-left: 0\" data-cy=\"main-asset-menu\">\n                    <tr>\n                        <td>\n                            <table border=\"0\" cellpadding=\"4\" cellspacing=\"0\" style=\"white-space: nowrap;\">\n                                <tr>\n                                    ");
                    // MenuItems is written up to four levels deep. Each item with a non-empty
                    // Items list gets a hidden popup table classed menupopuptbl, menupopuptbl2 or
                    // menupopuptbl3 by depth, the same classes the head script's hover handlers
                    // show and hide. Titles are HtmlEncoded, while Image, Link and Classname are
                    // printed as given. Children of fourth-level items are not written.
                    foreach (LS.Models.Assets.AssetMenuItem asmi in this.MenuItems) {
                        @__w.Write("\n                                        <td class=\"lef2\">\n\t\t\t\t\t                        <img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/");
                        @__w.Write(asmi.Image);
                        @__w.Write("\" width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\"/> \n\t\t\t\t\t                        <a href=\"");
                        @__w.Write(asmi.Link);
                        @__w.Write("\" class=\"");
                        @__w.Write(asmi.Classname);
                        @__w.Write("\">");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(asmi.Title));
                        @__w.Write("</a>&nbsp;\n                                            ");
                        if ((asmi.Items.Count > 0)) {
                            @__w.Write("\n                                                <table border=\"0\" cellpadding=\"3\" cellspacing=\"0\" class=\"menupopuptbl\" style=\"display: none;\">\n                                                ");
                            // Second level: one row per child, with an arrow cell and a nested
                            // menupopuptbl2 table only when that child has children of its own.
                            foreach (LS.Models.Assets.AssetMenuItem asmi2 in asmi.Items) {
                                @__w.Write("\n\t\t\t\t\t\t\t                        <tr>\n\t\t\t\t\t\t\t\t                        <td style=\"padding-left: 5px;\" valign=\"middle\"><img src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/");
                                @__w.Write(asmi2.Image);
                                @__w.Write("\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></td>\n\t\t\t\t\t\t\t\t                        <td><a href=\"");
                                @__w.Write(asmi2.Link);
                                @__w.Write("\" class=\"");
                                @__w.Write(asmi2.Classname);
                                @__w.Write("\">");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(asmi2.Title));
                                @__w.Write("</a></td>\n                                                        ");
                                if ((asmi2.Items.Count > 0)) {
                                    @__w.Write("\n                                                            <td style=\"position: relative;\">\n\t\t\t\t\t\t\t\t\t                            <img style=\"float: right; font-size: 16px; opacity: 0.7;\" width=\"16\" height=\"16\" src=\"");
                                    @__w.Write(LS.General.PathPrefix());
                                    @__w.Write("images/arrow_right.png\" alt=\"\">\n\t\t\t\t\t\t\t\t\t                            <table class=\"menupopuptbl2\" style=\"display: none;\">\n                                                                    ");
                                    // Third-level rows, each optionally carrying a menupopuptbl3
                                    // table for a fourth level whose own Items are never read.
                                    foreach (LS.Models.Assets.AssetMenuItem asmi3 in asmi2.Items) {
                                        @__w.Write("\n                                                                        <tr> \n\t\t\t\t\t\t\t\t\t                                       <td><img src=\"");
                                        @__w.Write(LS.General.PathPrefix());
                                        @__w.Write("images/");
                                        @__w.Write(asmi3.Image);
                                        @__w.Write("\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></td>\n\t\t\t\t\t\t\t\t\t\t\t                                <td><a href=\"");
                                        @__w.Write(asmi3.Link);
                                        @__w.Write("\" class=\"");
                                        @__w.Write(asmi3.Classname);
                                        @__w.Write("\">");
                                        @__w.Write(System.Web.HttpUtility.HtmlEncode(asmi3.Title));
                                        @__w.Write("</a></td>\n                                                                            \n                                                                            ");
                                        if ((asmi3.Items.Count > 0)) {
                                            @__w.Write("\n                                                                                <td style=\"position: relative;\">\n                                                                                    <img style=\"float: right; font-size: 16px; opacity: 0.7;\" width=\"16\" height=\"16\" src=\"");
                                            @__w.Write(LS.General.PathPrefix());
                                            @__w.Write("images/arrow_right.png\" alt=\"\">\n                                                                                    <table class=\"menupopuptbl3\" style=\"display: none;\">\n                                                                                        ");
                                            foreach (LS.Models.Assets.AssetMenuItem asmi4 in asmi3.Items) {
                                                @__w.Write("\n                                                                                            <tr>      \n                                                                                                <td><img src=\"");
                                                @__w.Write(LS.General.PathPrefix());
                                                @__w.Write("images/");
                                                @__w.Write(asmi4.Image);
                                                @__w.Write("\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></td>\n                                                                                                <td><a href=\"");
                                                @__w.Write(asmi4.Link);
                                                @__w.Write("\" class=\"");
                                                @__w.Write(asmi4.Classname);
                                                @__w.Write("\">");
                                                @__w.Write(System.Web.HttpUtility.HtmlEncode(asmi4.Title));
                                                @__w.Write("</a></td>\n                                                                                            </tr>\n                                                                                        ");
                                            }
                                            @__w.Write("\n                                                                                    </table>\n                                                                                </td>\n                                                                            ");
                                        }
                                        @__w.Write("\n\n\t\t\t\t\t\t\t\t\t\t                                </tr>\n                                                                    ");
                                    }
                                    @__w.Write("\n                                                                </table>\n                                                            </td>\n                                                        ");
                                }
                                @__w.Write("\n\t\t\t\t\t\t\t                        </tr>\n                                                ");
                            }
                            @__w.Write("\n                                                </table>\n                                            ");
                        }
                        @__w.Write("\n\t\t\t\t                        </td>\n                                    ");
                    }
                    @__w.Write("\n\n                                    <td class=\"lef2\">&nbsp;\n                                        <img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/map16.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n                                        ");
                    // The Location tab takes one of three forms. With a location row it links to
                    // location.aspx. For users with assetedit it is the #addtolocation link
                    // handled by the head script, and for others it opens the report of assets
                    // without a location. The seltext class marks it on the location page in every
                    // form.
                    if ((this.location.Rows.Count > 0)) {
                        @__w.Write("\n                                            <a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("location.aspx?AssetID=");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["AssetID"]));
                        @__w.Write("\" ");
                        if ((this.Currentpage == "asp.location_aspx")) {
                            @__w.Write("class=\"seltext\"");
                        }
                        @__w.Write(">Location</a>\n                                        ");
                    }
                    else {
                        if (LS.User.Current().IsInRole(LS.Enums.Permission.assetedit)) {
                            @__w.Write("\n                                            <a title=\"Add to location\" id=\"addtolocation\" href=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("AssetActions.aspx?action=addtolocation&assetid=");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["Assetid"]));
                            @__w.Write("&icon=");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["AssetTypeIcon16"]));
                            @__w.Write("\" ");
                            if ((this.Currentpage == "asp.location_aspx")) {
                                @__w.Write("class=\"seltext\"");
                            }
                            @__w.Write(">Location</a>\n                                        ");
                        }
                        else {
                            @__w.Write("\n                                            <a href=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("Report/report.aspx?det=web50nolocation&title=Assets%20without%20a%20location\" ");
                            if ((this.Currentpage == "asp.location_aspx")) {
                                @__w.Write("class=\"seltext\"");
                            }
                            @__w.Write(">Location</a>\n                                        ");
                        }
                    }
                    @__w.Write("\n                                        &nbsp;\n                                        <table border=\"0\" cellpadding=\"3\" cellspacing=\"0\" class=\"menupopuptbl\" style=\"display: none;\">\n                                            ");
                    // The popup starts with haslocation rows (open, print, print basic and, for
                    // editors, remove), written only when a location row exists. The remove row
                    // carries the id #removelocation, which the head script binds its confirmation
                    // handler to.
                    if ((this.location.Rows.Count > 0)) {
                        @__w.Write("\n                                                <tr class=\"haslocation\" ");
                        if ((this.location.Rows.Count == 0)) {
                            @__w.Write("style=\"display: none;\"");
                        }
                        @__w.Write(">\n                                                    <td align=\"left\" valign=\"middle\" style=\"padding-left: 5px;\"><img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/map16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></td>\n                                                    <td><a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("location.aspx?AssetID=");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["AssetID"]));
                        @__w.Write("\" ");
                        if ((this.Currentpage == "asp.location_aspx")) {
                            @__w.Write("class=\"seltext\"");
                        }
                        @__w.Write(">Location</a></td>\n                                                </tr>\n                                                <tr class=\"haslocation\" ");
                        if ((this.location.Rows.Count == 0)) {
                            @__w.Write("style=\"display: none;\"");
                        }
                        @__w.Write(">\n                                                    <td align=\"left\" valign=\"middle\" style=\"padding-left: 5px;\"><img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/printers.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\"/></td>\n                                                    <td><a class=\"printlocation\" href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("PrintPreview.aspx?assetid=");
                        @__w.Write(this.location.Rows[0]["AssetID"]);
                        @__w.Write("&type=location\">Print location</a></td>\n                                                </tr>\n                                                <tr class=\"haslocation\" ");
                        if ((this.location.Rows.Count == 0)) {
                            @__w.Write("style=\"display: none;\"");
                        }
                        @__w.Write(">\n                                                    <td align=\"left\" valign=\"middle\" style=\"padding-left: 5px;\"><img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/printers.png\" alt=\"\" width=\"16\" height=\"16\" hspace=\"1\"/></td>\n                                                    <td><a class=\"printlocation\" href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("PrintPreview.aspx?assetid=");
                        @__w.Write(this.location.Rows[0]["AssetID"]);
                        @__w.Write("&type=location&basic=1\">Print location (basic)</a></td>\n                                                </tr>\n                                                ");
                        if (LS.User.Current().IsInRole(LS.Enums.Permission.assetedit)) {
                            @__w.Write("\n                                                    <tr class=\"haslocation\" ");
                            if ((this.location.Rows.Count == 0)) {
                                @__w.Write("style=\"display: none;\"");
                            }
                            @__w.Write(">\n                                                        <td align=\"left\" valign=\"middle\" style=\"padding-left: 5px;\"><img src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/delete16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></td>\n                                                        <td><a id=\"removelocation\" title=\"remove from location\" href=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("asset.aspx?AssetID=");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.location.Rows[0]["AssetID"]));
                            @__w.Write("&rid=");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(this.location.Rows[0]["RelationID"]));
                            @__w.Write("\">Remove from location</a></td>\n                                                    </tr>\n                                                ");
                        }
                    }
                    // Editors always receive the hasnolocation add row, hidden by an inline style
                    // when a location exists. Keeping it in the page lets the remove-location
                    // script show it without a reload.
                    if (LS.User.Current().IsInRole(LS.Enums.Permission.assetedit)) {
                        @__w.Write("\n                                                <tr class=\"hasnolocation\" ");
                        if ((this.location.Rows.Count > 0)) {
                            @__w.Write("style=\"display: none;\"");
                        }
                        @__w.Write(">\n                                                    <td align=\"left\" valign=\"middle\" style=\"padding-left: 5px;\"><img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/gpin16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></td>\n                                                    <td><a title=\"Add to location\" id=\"addtolocation\" href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("AssetActions.aspx?action=addtolocation&assetid=");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["Assetid"]));
                        @__w.Write("&icon=");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["AssetTypeIcon16"]));
                        @__w.Write("\">Add to location</a> </td>\n                                                </tr> \n                                            ");
                    }
                    @__w.Write("   \n                                        </table>\n                                    </td>\n                                    \n                                    ");
                    // Definitions are grouped by CategoryId, keeping the first category data per
                    // group in order of first appearance. For example, definitions A and C in
                    // category 3 and B in category 5 give categories [3, 5]. The tab links to
                    // category 3 with subdet A; the popup entries use A and B, and their submenus
                    // list A, C and B. The tab link passes the category name as cfgname, while the
                    // popup links pass ExtraData.
                    if ((this.PowershellDefinitions.Count > 0)) {
                        powershellCategories = (from x in this.PowershellDefinitions
                                   select new LS.Models.Powershell.PowershellCategory
                                   {
                                       CategoryId = x.CategoryId,
                                       Icon = x.CategoryIcon,
                                       Name = x.CategoryName
                                   }).GroupBy(x => x.CategoryId).Select(x => x.FirstOrDefault()).ToList();
                        @__w.Write("\n                                        <td class=\"lef2\">\n                                            <img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/powershell.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\"> \n                                            <a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("Extradata.aspx?AssetID=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
                        @__w.Write("&amp;maindet=");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(powershellCategories[0].CategoryId));
                        @__w.Write("&amp;cfgname=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(powershellCategories[0].Name));
                        @__w.Write("&amp;subdet=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(this.PowershellDefinitions[0].Name));
                        @__w.Write("&amp;long=1&amp;Title=Extra%20data:%20");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(this.PowershellDefinitions[0].Name));
                        @__w.Write("\" ");
                        if ((this.Currentpage == "asp.extradata_aspx")) {
                            @__w.Write("class=\"seltext\"");
                        }
                        @__w.Write(">Powershell data</a>&nbsp;\n                                            <table class=\"menupopuptbl\" style=\"display: none;\" cellspacing=\"0\" cellpadding=\"3\" border=\"0\">\n                                                <tbody>\n                                                    ");
                        foreach (LS.Models.Powershell.PowershellCategory cat in powershellCategories) {
                            @__w.Write("\n                                                        <tr>\n\t\t\t\t\t\t\t\t                            <td style=\"padding-left: 5px;\" valign=\"middle\"><img src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/");
                            @__w.Write(cat.Icon);
                            @__w.Write("\" width=\"16\" hspace=\"2\" height=\"16\" align=\"absbottom\"></td>\n\t\t\t\t\t\t\t\t                            <td>\n\t\t\t\t\t\t\t\t                                <a href=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("Extradata.aspx?AssetID=");
                            @__w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
                            @__w.Write("&amp;maindet=");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(cat.CategoryId));
                            @__w.Write("&amp;cfgname=ExtraData&amp;subdet=");
                            // First with this predicate always finds a match, because each
                            // category in the list was built from at least one definition with
                            // that CategoryId.
                            @__w.Write(System.Web.HttpUtility.UrlEncode(this.PowershellDefinitions.First(x => (x.CategoryId == cat.CategoryId)).Name));
                            @__w.Write("&amp;long=1&amp;Title=Extra%20data:%20");
                            @__w.Write(System.Web.HttpUtility.UrlEncode(this.PowershellDefinitions.First(x => (x.CategoryId == cat.CategoryId)).Name));
                            @__w.Write("\" ");
                            // The highlighted category is chosen by comparing the maindet request
                            // text with the ToString of the category id.
                            if ((this.Request["maindet"] == cat.CategoryId.ToString())) {
                                @__w.Write("class=\"seltext\"");
                            }
                            @__w.Write(">");
                            @__w.Write(System.Web.HttpUtility.HtmlEncode(cat.Name));
                            @__w.Write("</a>\n\t\t\t\t\t\t\t\t                            </td>\n                                                            <td style=\"position: relative;\">\n\t\t\t\t\t\t\t\t\t                            <img style=\"float: right; font-size: 16px; opacity: 0.7;\" src=\"");
                            @__w.Write(LS.General.PathPrefix());
                            @__w.Write("images/arrow_right.png\" alt=\"\" width=\"16\" height=\"16\">\n\t\t\t\t\t\t\t\t\t                            <table class=\"menupopuptbl2\" style=\"display: none;\">\n                                                                    <tbody>\n                                                                        ");
                            powershellDefs = (from x in this.PowershellDefinitions
                                          where (x.CategoryId == cat.CategoryId)
                                          select x).ToList();
                            foreach (LS.Models.Powershell.PowershellDefinition def in powershellDefs) {
                                @__w.Write("\n                                                                            <tr> \n\t\t\t\t\t\t\t\t\t                                            <td>\n\t\t\t\t\t\t\t\t\t                                                <img src=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("images/");
                                @__w.Write(def.GetIcon);
                                @__w.Write("\" width=\"16\" hspace=\"2\" height=\"16\" align=\"absbottom\">\n\t\t\t\t\t\t\t\t\t                                            </td>\n\t\t\t\t\t\t\t\t\t\t\t                                    <td>\n\t\t\t\t\t\t\t\t\t\t\t                                        <a href=\"");
                                @__w.Write(LS.General.PathPrefix());
                                @__w.Write("Extradata.aspx?AssetID=");
                                @__w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
                                @__w.Write("&amp;maindet=");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(def.CategoryId));
                                @__w.Write("&amp;cfgname=ExtraData&amp;subdet=");
                                @__w.Write(System.Web.HttpUtility.UrlEncode(def.Name));
                                @__w.Write("&amp;long=1&amp;Title=Extra%20data:%20");
                                @__w.Write(System.Web.HttpUtility.UrlEncode(def.Name));
                                @__w.Write("\" ");
                                // A definition is highlighted by an exact, case-sensitive match of
                                // subdet against its Name.
                                if ((this.Request["subdet"] == def.Name)) {
                                    @__w.Write("class=\"seltext\"");
                                }
                                @__w.Write(">");
                                @__w.Write(System.Web.HttpUtility.HtmlEncode(def.Name));
                                @__w.Write("</a>\n\t\t\t\t\t\t\t\t\t\t\t                                    </td>\n                                                                            </tr>\n                                                                        ");
                            }
                            @__w.Write("\n                                                                    </tbody>\n                                                                </table>\n                                                            </td>\n                                                        </tr>\n                                                    ");
                        }
                        @__w.Write("\n                                                </tbody>\n                                            </table>\n                                        </td>\n                                    ");
                    }
                    // The Event log, Report and History tabs appear only for assettype -1 with a
                    // non-empty OS, the same condition that adds the OS suffix to the header.
                    if (((this.DsAsset.Rows[0]["assettype"].ToString() == "-1") 
                                && (this.DsAsset.Rows[0]["OS"].ToString() != ""))) {
                        @__w.Write("\n                                        <td class=\"lef2\">&nbsp;\n                                            <img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/event.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n                                            <a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("events.aspx?AssetID=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
                        @__w.Write("\" ");
                        if ((this.Currentpage == "asp.events_aspx")) {
                            @__w.Write("class=\"seltext\"");
                        }
                        @__w.Write(">\n                                                Event log\n                                            </a>&nbsp; </td>\n                                        <td class=\"lef2\">&nbsp;\n                                            <img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/report.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n                                            <a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("comprep.aspx?AssetID=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
                        @__w.Write("\" ");
                        if ((this.Currentpage == "asp.comprep_aspx")) {
                            @__w.Write("class=\"seltext\"");
                        }
                        @__w.Write(">\n                                                Report\n                                            </a>&nbsp; \n                                        </td>\n                                        <td class=\"lef2\">&nbsp;\n                                            <img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/history.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n                                            <a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("hist.aspx?AssetID=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
                        @__w.Write("\" ");
                        if ((this.Currentpage == "asp.hist_aspx")) {
                            @__w.Write("class=\"seltext\"");
                        }
                        @__w.Write(">\n                                                History\n                                            </a>&nbsp; \n                                        </td>\n                                    ");
                    }
                    // The Deployments tab needs assettype -1, an OSCode outside the five listed
                    // values, the deploymentexecution role and a non-zero DeploymentCount, which
                    // is also printed in the tab label.
                    if (((this.DsAsset.Rows[0]["assettype"].ToString() == "-1") 
                                && (((((this.DsAsset.Rows[0]["OSCode"].ToString() != "0") 
                                && (this.DsAsset.Rows[0]["OSCode"].ToString() != "4.0.1381")) 
                                && (this.DsAsset.Rows[0]["OSCode"].ToString() != "4.0.1381S")) 
                                && (this.DsAsset.Rows[0]["OSCode"].ToString() != "5.0.2195")) 
                                && (this.DsAsset.Rows[0]["OSCode"].ToString() != "5.0.2195S")) 
                                && (LS.User.Current().IsInRole(LS.Enums.Permission.deploymentexecution) && (this.DeploymentCount != 0)))) {
                        @__w.Write("\n                                    <td class=\"lef2\">&nbsp;\n                                        <img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/package.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n                                        <a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("assetDeployments.aspx?AssetID=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
                        @__w.Write("\" ");
                        if ((this.Currentpage == "asp.assetdeployments_aspx")) {
                            @__w.Write("class=\"seltext\"");
                        }
                        @__w.Write(">\n                                        Deployments(");
                        @__w.Write(this.DeploymentCount);
                        @__w.Write(")\n                                        </a>&nbsp;\n                                    </td>\n                                    ");
                    }
                    // Scanned OIDs appears when OIDKeys has entries or the SnmpOID column is
                    // non-empty. With an SnmpOID but no keys, the label reads (0).
                    if (((this.OIDKeys.Count > 0) 
                                || (string.IsNullOrEmpty(this.DsAsset.Rows[0]["SnmpOID"].ToString()) != true))) {
                        @__w.Write("\n                                        <td class=\"lef2\">&nbsp;\n                                            <img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/node-design.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n                                            <a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("assetOIDs.aspx?AssetID=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
                        @__w.Write("\" ");
                        if ((this.Currentpage == "asp.assetoids_aspx")) {
                            @__w.Write("class=\"seltext\"");
                        }
                        @__w.Write(">\n                                                Scanned OIDs&nbsp;(");
                        @__w.Write(this.OIDKeys.Count);
                        @__w.Write(")\n                                            </a>&nbsp;\n                                        </td>\n                                    ");
                    }
                    // Docs appears for users with the assetdocs role or whenever documents exist.
                    // The count suffix is added only when DocCount is non-zero.
                    if ((LS.User.Current().IsInRole(LS.Enums.Permission.assetdocs) || (this.DocCount > 0))) {
                        @__w.Write("\n                                        <td class=\"lef2\">&nbsp;<img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/page_attach.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n                                            <a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("AssetDocs.aspx?AssetID=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
                        @__w.Write("\" ");
                        if ((this.Currentpage == "asp.assetdocs_aspx")) {
                            @__w.Write("class=\"seltext\"");
                        }
                        @__w.Write(">\n                                            <span id=\"docsTitle\">\n                                                Docs");
                        if ((this.DocCount != 0)) {
                            this.Response.Write(("("
                                            + (this.DocCount + ")")));
                        }
                        @__w.Write("\n                                            </span>\n                                            </a>&nbsp;\n                                        </td>\n                                    ");
                    }
                    // Comments follows the same rule as Docs, using the assetcomments role and
                    // CommentCount.
                    if ((LS.User.Current().IsInRole(LS.Enums.Permission.assetcomments) || (this.CommentCount > 0))) {
                        @__w.Write("\n                                        <td class=\"lef2\">&nbsp;<img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/comments.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n                                            <a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("AssetComments.aspx?AssetID=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
                        @__w.Write("\" ");
                        if ((this.Currentpage == "asp.assetcomments_aspx")) {
                            @__w.Write("class=\"seltext\"");
                        }
                        @__w.Write(">\n                                                <span id=\"commentsTitle\">\n                                                    Comments");
                        if ((this.CommentCount != 0)) {
                            this.Response.Write(("("
                                            + (this.CommentCount + ")")));
                        }
                        @__w.Write("\n                                                </span>\n                                            </a>&nbsp;\n                                        </td>\n                                    ");
                    }
                    // Tickets appears once any ticket exists, and the number in parentheses counts
                    // only unclosed ones. Five tickets with none unclosed read Tickets; with two
                    // unclosed they read Tickets (2).
                    if ((this.tickets > 0)) {
                        @__w.Write("\n                                        <td class=\"lef2\">&nbsp;<img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/layers-stack.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> <a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("AssetTickets.aspx?AssetID=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
                        @__w.Write("\" ");
                        if ((this.Currentpage == "asp.assettickets_aspx")) {
                            @__w.Write("class=\"seltext\"");
                        }
                        @__w.Write(">Tickets");
                        if ((this.unclosedtickets > 0)) {
                            @__w.Write("&nbsp;(");
                            @__w.Write(this.unclosedtickets);
                            @__w.Write(")");
                        }
                        @__w.Write("</a>&nbsp;</td>\n                                    ");
                    }
                    // The scan time tab has no condition and is written for every asset in view
                    // mode.
                    @__w.Write("\n                                    <td class=\"lef2\">&nbsp;\n                                        <img src=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("images/scantime.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n                                        <a href=\"");
                    @__w.Write(LS.General.PathPrefix());
                    @__w.Write("Asset/AssetScanTime.aspx?AssetID=");
                    @__w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
                    @__w.Write("\" ");
                    if ((this.Currentpage == "asp.asset_assetscantime_aspx")) {
                        @__w.Write("class=\"seltext\"");
                    }
                    @__w.Write(">\n                                            Scan time\n                                        </a> &nbsp;\n                                    </td>\n                                    ");
                    // Scan issues uses the warningTab class instead of lef2, so the .lef2 hover
                    // handlers do not apply to it.
                    if ((this.ErrorCount > 0)) {
                        @__w.Write("\n                                        <td class=\"warningTab\">&nbsp;\n                                            <img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/warning-orange16.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n                                            <a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("Asset/errors.aspx?AssetID=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
                        @__w.Write("\" ");
                        if ((this.Currentpage == "asp.asset_errors_aspx")) {
                            @__w.Write("class=\"seltext\"");
                        }
                        @__w.Write(">\n                                                Scan issues (");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.ErrorCount));
                        @__w.Write(")\n                                            </a>&nbsp;\n                                        </td>\n                                    ");
                    }
                    // A non-null CustomAssetPage adds a tab with its HtmlEncoded icon name and
                    // title, linking to CustomAssetPage.aspx.
                    if ((this.CustomAssetPage != null)) {
                        @__w.Write("\n                                        <td class=\"lef2\">&nbsp;\n                                            <img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.CustomAssetPage.Icon));
                        @__w.Write("\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" /> \n                                            <a href=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("CustomAssetPage.aspx?AssetID=");
                        @__w.Write(System.Web.HttpUtility.UrlEncode(this.Request["AssetID"]));
                        @__w.Write("\" ");
                        if ((this.Currentpage == "asp.customassetpage_aspx")) {
                            @__w.Write("class=\"seltext\"");
                        }
                        @__w.Write(">\n                                                ");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.CustomAssetPage.Title));
                        @__w.Write("\n                                            </a>&nbsp;\n                                        </td>\n                                    ");
                    }
                    @__w.Write("\n                                </tr>\n                            </table>\n                        </td>\n                    </tr>\n                </table>\n            ");
                }
            }
            // The detail placeholder is rendered after the header and menu, inside the content
            // cell. It is rendered even when DsAsset is empty, and it is then the only content of
            // that cell.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write(" \n    </td>\n        </tr>\n        ");
            // The footer row needs an asset row, a request that is not new, shouldShowLastseen and
            // a request path containing asset.aspx. The path test is a substring match, so
            // /editasset.aspx also passes it.
            if ((this.DsAsset.Rows.Count != 0)) {
                if (((this.Request["new"] != "1") 
                            && (this.shouldShowLastseen && global::System.Web.HttpContext.Current.Request.Url.AbsolutePath.Contains("asset.aspx")))) {
                    @__w.Write("\n              <tr class=\"compmenu sml\" style=\"width: 100%;\">\n                <td colspan=\"2\" align=\"right\" style=\"width: 100%; border-top:1px solid #CCCCCC;color:#727272;\">\n                    <div style=\"float: right; margin-right: 5px;\">\n                        ");
                    // Casting a DBNull lastseen or lasttried to DateTime throws, and the empty
                    // catch then leaves whatever was already written, such as the scan server name
                    // followed by at.
                    try {
                        @__w.Write("\n                            <img src=\"");
                        @__w.Write(LS.General.PathPrefix());
                        @__w.Write("images/dashboardsm.gif\" width=\"10\" height=\"10\" /> Scanned by ");
                        @__w.Write(System.Web.HttpUtility.HtmlEncode(this.DsAsset.Rows[0]["scanserver"]));
                        @__w.Write(" at \n                            ");
                        // Shows lastseen when no attempt is recorded or when both timestamps print
                        // identically; otherwise shows lasttried.
                        if ((this.DsAsset.Rows[0]["lasttried"].ToString() == "")) {
                            @__w.Write(((DateTime)(this.DsAsset.Rows[0]["lastseen"])).ToString((LS.User.Current().DateFormat + " HH:mm:ss")));
                            @__w.Write("\n                            ");
                        }
                        else {
                            if ((this.DsAsset.Rows[0]["lastseen"].ToString() == this.DsAsset.Rows[0]["lasttried"].ToString())) {
                                @__w.Write(((DateTime)(this.DsAsset.Rows[0]["lastseen"])).ToString((LS.User.Current().DateFormat + " HH:mm:ss")));
                                @__w.Write("\n                                ");
                            }
                            else {
                                @__w.Write(((DateTime)(this.DsAsset.Rows[0]["lasttried"])).ToString((LS.User.Current().DateFormat + " HH:mm:ss")));
                                @__w.Write("\n                                ");
                            }
                        }
                    }
                    catch {
                    }
                    @__w.Write("\n                    </div>\n                </td>\n            </tr>\n            ");
                }
                @__w.Write("\n      </table>\n      ");
                // The scan status script is written for existing assets other than type 66. It
                // reads assettype and scanserver from the first asset row.
                if (((this.Request["new"] != "1") 
                            && (this.DsAsset.Rows[0]["assettype"].ToString() != "66"))) {
                    // Type 71 polls scanstatus.aspx with assettype 11; every other type passes its
                    // own value. A scan server named srv one is UrlEncoded as srv+one, so type 5
                    // gives scanstatus.aspx?assettype=5&scanserver=srv+one&assetunique= after the
                    // prefix.
                    if ((this.DsAsset.Rows[0]["assettype"].ToString() == "71")) {
                        pingURL = (LS.General.PathPrefix() + "scanstatus.aspx?assettype=11&scanserver=" 
                                    + (System.Web.HttpUtility.UrlEncode(this.DsAsset.Rows[0]["scanserver"].ToString()) + "&assetunique="));
                    }
                    else {
                        pingURL = ((LS.General.PathPrefix() + "scanstatus.aspx?assettype=" 
                                    + (this.DsAsset.Rows[0]["assettype"] + ("&scanserver=" 
                                        + (System.Web.HttpUtility.UrlEncode(this.DsAsset.Rows[0]["scanserver"].ToString()) + "&assetunique=")))));
                    }
                    // The assetunique value comes from the assetunique column for type -1, and for
                    // type 71 from the first master host's Address when DsHost has one. Otherwise
                    // it comes from the ip address column. DataTable column lookup falls back to
                    // case-insensitive matching, so ip address and IP Address reach the same
                    // column.
                    if ((this.DsAsset.Rows[0]["assettype"].ToString() == "-1")) {
                        pingURL = (pingURL + System.Web.HttpUtility.UrlEncode(this.DsAsset.Rows[0]["assetunique"].ToString()));
                    }
                    else {
                        if ((this.DsAsset.Rows[0]["assettype"].ToString() == "71")) {
                            // Where is evaluated twice, once to test for a master and once to take
                            // element 0, and both passes yield the same first master host.
                            if (System.Linq.Enumerable.Any(this.DsHost.Where(x => x.IsMaster))) {
                                pingURL = (pingURL + System.Web.HttpUtility.UrlEncode(this.DsHost.Where(x => x.IsMaster).ToList()[0].Address));
                            }
                            else {
                                pingURL = (pingURL + System.Web.HttpUtility.UrlEncode(this.DsAsset.Rows[0]["ip address"].ToString()));
                            }
                        }
                        else {
                            pingURL = (pingURL + System.Web.HttpUtility.UrlEncode(this.DsAsset.Rows[0]["ip address"].ToString()));
                        }
                    }
                    @__w.Write("\n        <script type=\"text/javascript\">\n            $(document).ready(function () {\n                $.ajaxSetup(({ cache: false }));\n                ");
                    // The ping request is issued only when the IP Address column is non-empty.
                    // Status 1, 2 and 3 select the ok, not-ok and orange images, and any other
                    // status selects the neutral one. Turning off jQuery's AJAX cache first keeps
                    // the repeated loads below from being answered from the browser cache.
                    if ((string.IsNullOrEmpty(this.DsAsset.Rows[0]["IP Address"].ToString()) != true)) {
                        @__w.Write("\n                $.getJSON(window.pathPrefix + 'ping.aspx', { assetid: ");
                        @__w.Write(this.DsAsset.Rows[0]["assetid"].ToString());
                        @__w.Write(" }, function(data) {\n                    switch (data.Status) {\n                        case 1: //online\n                            $('#pingimg').attr(\"src\", window.pathPrefix + \"images/ok.png\");\n                            break;\n                        case 2: //offline\n                            $('#pingimg').attr(\"src\", window.pathPrefix + \"images/nok.png\");\n                            break;\n                        case 3: //vproAMT\n                            $('#pingimg').attr(\"src\", window.pathPrefix + \"images/orange.png\");\n                            break;\n                        default: //neutral response\n                            $('#pingimg').attr(\"src\", window.pathPrefix + \"images/neutral.png\");\n                    }\n\n                });\n                ");
                    }
                    // The status fragment is loaded once and then every 10000 ms. The page reloads
                    // only when the rel attribute of #scanimage changes from 1 to 0 between two
                    // loads. Old 1 and new 0 reloads; old 0 and new 1 only stores the new value.
                    // The == comparison lets string and number forms compare equal.
                    @__w.Write("\n\n                var oldstatus;\n\n                $(\"#scanstatus\").load('");
                    @__w.Write(pingURL);
                    @__w.Write("', function() {\n                    oldstatus = $(\"#scanimage\").attr(\"rel\");\n                });\n\n                oldstatus = $(\"#scanimage\").attr(\"rel\");\n                var newstatus = 1;\n\n                setInterval(function() {\n                    $(\"#scanstatus\").load('");
                    @__w.Write(pingURL);
                    @__w.Write("', function() {\n                        //$(\"#frm\").attr(\"src\",\"rescan.aspx\");\t\n                        newstatus = $(\"#scanimage\").attr(\"rel\");\n                        if (newstatus == 0 && oldstatus == 1)\n                        {\n                            location.reload();\n                        }\n                        oldstatus = newstatus;\n                    });\n                }, 10000);\n\n            });\n        </script>\n        ");
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.asset_master @__ctrl) {
            @__ctrl.MasterPageFile = "~/main.master";
            // Disabling view state on this master also disables it for every control beneath it,
            // including the content pages' controls, because a parent with view state off
            // suppresses its children's.
            @__ctrl.EnableViewState = false;
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // CompiledTemplateBuilder defers the callback, so __BuildControlContent1 and
            // __BuildControlContent2 run only when their templates are instantiated, not during
            // this method.
            this.AddContentTemplate("HeadContent", new global::System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new global::System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    "));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }
    }
}
