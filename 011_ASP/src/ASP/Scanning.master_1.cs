/*
 * Builds a nested master page for the scanning section. It plugs its own head and body markup into
 * the parent master's "HeadContent" and "MainContent" slots, and exposes two slots of the same
 * names for content pages. The control tree is built once in FrameworkInitialize. Each slot gets a
 * placeholder child, and a render delegate then writes static markup around that child. The head
 * part emits no-cache headers, versioned stylesheet and script links, and inline CSS and script.
 * The body part draws a permission-driven left navigation menu with per-server popups, followed by
 * the content page's main area.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS.CustomControls;
using LS.Enums;
using LS.WS;

namespace ASP {
    /// <summary>
    /// Derives from Scanning_Scanning and reads state from it: HeadContent, MainContent,
    /// IsAssetRadar and url. It also reads from the parent master cast to main: ScanServers and
    /// reportamounts.
    /// </summary>
    public class scanning_scanning_master : global::Scanning_Scanning {
        /// <summary>
        /// Set on the first construction and read nowhere else in this class, so it only marks that
        /// an instance was created once.
        /// </summary>
        private static bool __initialized;

        /// <summary>
        /// Registers the two slot names that content pages may fill. The lookup in the builder
        /// methods below uses "HeadContent" and "MainContent", so ContentTemplates must match keys
        /// case-insensitively for a page's templates to be found.
        /// </summary>
        public scanning_scanning_master() {
            this.AppRelativeVirtualPath = "~/Scanning/Scanning.master";
            if (!__initialized) {
                __initialized = true;
            }
            this.ContentPlaceHolders.Add("headcontent");
            this.ContentPlaceHolders.Add("maincontent");
        }

        /// <summary>
        /// The base call must run first, so the page's framework state is ready before
        /// __BuildControlTree attaches templates and children.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            __BuildControlTree(this);
        }
        
        /// <summary>
        /// Setting MasterPageFile makes this page itself a content page of the main master. The two
        /// AddContentTemplate calls fill that parent's slots. Each name must match a placeholder ID
        /// in the parent master, or the registered markup has nowhere to go.
        /// </summary>
        private void __BuildControlTree(scanning_scanning_master __ctrl) {
            this.MasterPageFile = "~/main.master";
            this.AddContentTemplate(@"HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            this.AddContentTemplate(@"MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // These literals are only the whitespace around the Content blocks. Because a master
            // with its own master renders through the parent, they add no visible output.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n"));
        }
        
        /// <summary>
        /// Holds whichever template a content page supplied for the head slot. It is overwritten
        /// each time __BuildControlHeadContent runs.
        /// </summary>
        private System.Web.UI.ITemplate __Template_HeadContent;
        
        /// <summary>
        /// TemplateInstance.Single tells the page parser there is one instance of this template, so
        /// controls declared in it can be reached directly as page members.
        /// </summary>
        [System.Web.UI.TemplateContainer(typeof(System.Web.UI.MasterPage))]
        [System.Web.UI.TemplateInstanceAttribute(System.Web.UI.TemplateInstance.Single)]
        public virtual System.Web.UI.ITemplate Template_HeadContent {
            get {
                return this.__Template_HeadContent;
            }
            set {
                this.__Template_HeadContent = value;
            }
        }
        
        /// <summary>
        /// Creates the inner head placeholder and fills it. If the content page supplied a
        /// "HeadContent" template, that template is instantiated into it. Otherwise the placeholder
        /// only gets default whitespace.
        /// </summary>
        private System.Web.UI.WebControls.ContentPlaceHolder __BuildControlHeadContent() {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            
            // Storing the placeholder in the inherited HeadContent member lets code in the base
            // class reach it.
            this.HeadContent = @__ctrl;
            
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "HeadContent";
            if ((this.ContentTemplates != null)) {
                // The indexer yields null when the page has no "HeadContent" entry. That null
                // replaces any value set through the property, which sends control to the default
                // branch below.
                __Template_HeadContent = ((System.Web.UI.ITemplate)(this.ContentTemplates["HeadContent"]));
            }
            if ((this.__Template_HeadContent != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_HeadContent);
            }
            else {
                System.Web.UI.IParserAccessor __parser3 = ((System.Web.UI.IParserAccessor)(@__ctrl));
                __parser3.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    "));
            }
            return @__ctrl;
        }
        
        /// <summary>
        /// Runs when the parent master instantiates its HeadContent slot. __ctrl is the container
        /// the parent provides.
        /// </summary>
        private void __BuildControlContent1(System.Web.UI.Control __ctrl)
		{
		    System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1 = this.__BuildControlHeadContent();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The placeholder becomes the container's first child, which is what Controls[0] in
            // __RenderContent1 relies on.
            __parser.AddParsedSubObject(@__ctrl1);
            // Once the delegate is set, the container no longer renders its children itself.
            // __RenderContent1 writes all the markup and decides where the placeholder appears.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    ");
            // These headers are set while the head markup is being written. They only take effect
            // if the response has not yet flushed its headers; otherwise AddHeader raises an
            // exception.
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            // Expires is given in minutes, so -1 marks the response as already expired and tells
            // browsers not to reuse it.
            this.Response.Expires = -1;
            __w.Write("\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            // PathPrefix is prepended to every asset URL. The HTML-encoded web version is appended
            // as a query string, so a change of version changes the URL and forces browsers to
            // fetch the file again.
            __w.Write(LS.General.PathPrefix());
            __w.Write("css/Navigation.css.aspx?");
            __w.Write(HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" />\n    <style type=\"text/css\">\n                body {\n             \n                font-family: Arial, sans-serif;\n" +
                    "                font-size: 12px;\n                margin: 1px 0px 20px 0px;\n                color: #333333;\n" +
                    "                min-width: 1000px;\n                padding: 0;\n                margin: 0;\n        }\n" +
                    "        html {\n             padding: 0;\n             margin: 0;\n        }\n        \n        /* SITE CONTENT */\n" +
                    "        #contentSite {\n            position: static;\n            left: auto;\n            top: auto;\n" +
                    "            padding: 0px;\n            margin: 0px;\n                  \n            margin-left: ");
            // The left margin of the content area is the navigation width plus 10 pixels. With a
            // width of 200 it becomes margin-left: 210px, which keeps the content clear of the
            // fixed left menu.
            __w.Write(HttpUtility.HtmlEncode(LS.General.GetNavigationLeftWidth() + 10));
            __w.Write("px;\n            margin-bottom: 10px;\n            border-top: none;\n            min-height: 575px;\n" +
                    "                         /*EDITTED*/\n            padding-left: 10px;\n            padding-bottom: 10px;\n" +
                    "            float: none;\n            width: auto;\n        }\n\n       h3{ \n    \n          \n" +
                    "            color: black;          \n            font-size: 12px;\n            font-weight: bold;\n" +
                    "            margin-left: -10px; \n\t\t\tpadding-left: 10px;     \n            text-align: left;\n" +
                    "            width: 100%;\n        }\n       \n\n        \n        /* PAGE TEST */\n        .content \n        {\n" +
                    "             float: left;\n            width: 100%;\n        }\n\n        .yourlicensetable {\n" +
                    "            float: left;\n        }\n\n        \n        .configcell {\n            background-color: white;\n" +
                    "           border-bottom: 1px dotted #E1E1E1;\n        }\n        .configblock {\n                width: 100%;\n" +
                    "            float: left;\n            padding: 0px;\n            margin-top: -13px;\n            padding-bottom: 10px;\n" +
                    "        \n}\n\n.btn img {\n    float: left;\n}\n.showdetails img {\n    float: left;\n}\na.scannow {\n    width: 75px;\n}\n" +
                    "\n\n\n/* UI SPINNER TIME */\n\n\n\n.ui-spinner {\n    display: inline-block;\n    overflow: hidden;\n    padding: 0;\n" +
                    "    position: relative;\n    vertical-align: middle; \n}\n\n.ui-spinner-input {\n" +
                    "    background: none repeat scroll 0 0 transparent;\n    border: medium none;\n    margin: 0.2em 22px 0.2em 0.4em;\n" +
                    "    padding: 0;\n    vertical-align: middle;\n}\n.ui-spinner-button {\n    cursor: default;\n    display: block;\n" +
                    "    font-size: 0.5em;\n    height: 50%;\n    margin: 0;\n    overflow: hidden;\n    padding: 0;\n    position: absolute;\n" +
                    "    right: 0;\n    text-align: center;\n    width: 16px;\n    z-index: 100;\n}\n.ui-spinner a.ui-spinner-button {\n" +
                    "    border-bottom: medium none;\n    border-right: medium none;\n    border-top: medium none;\n}\n.ui-spinner .ui-icon {\n" +
                    "    margin-top: -8px;\n    position: absolute;\n    top: 50%;\n}\n.ui-spinner-up {\n    top: 0;\n}\n.ui-spinner-down {\n" +
                    "    bottom: 0;\n}\nspan.ui-spinner {\n    background: none repeat scroll 0 0 transparent;\n}\n" +
                    ".ui-spinner .ui-icon-triangle-1-s {\n    background-position: -65px -16px;\n}    \n\n#actworkscan h5\n{\n" +
                    "    margin-top: 5px;    \n}\n\n</style>\n    <script src=\"");
            // Each script tag below follows the same pattern: path prefix, file name, then the
            // encoded version query string. The inline script that follows them relies on jQuery
            // being loaded by the parent master.
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/globalize.js?");
            __w.Write(HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/jquery.jeditable.js?");
            __w.Write(HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/ConfigTable.js.aspx?");
            __w.Write(HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/jquery.dataTables.Tomextensions.js?");
            __w.Write(HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/JSON2.js?");
            __w.Write(HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            // The inline script disables AJAX caching and keeps .configheader aligned while
            // scrolling sideways. If a config table is wider than the content area minus 50, it
            // floats the content area left. It then fires resize once so the menu height is set on
            // load.
            __w.Write("\" type=\"text/javascript\"></script>\n    <script type=\"text/javascript\">\n\n        $(document).ready(function () {\n" +
                    "            $.ajaxSetup({ cache: false });\n            var confhleft = parseInt($('.configheader').css('left'));\n\n" +
                    "            $(window).scroll(function () {\n                $('.configheader').css({ 'left': confhleft - $(this).scrollLeft() });\n" +
                    "            });\n\n            var w = $(\"#contentSite\").width() - 50;\n" +
                    "            var w2 = Math.max($(\".configtable\").width());\n" +
                    "            if (w < w2) $(\"#contentSite\").css(\"float\", \"left\"); //panic! let's float...\n\n" +
                    "            $(window).trigger('resize');\n        });\n\n        $(window).resize(function () {\n" +
                    "            $('#navigationLeft').css('height', parseInt($(window).height()) - parseInt('");
            // The menu height is inserted into a quoted parseInt call in the script. On resize the
            // left menu becomes window height minus menu height minus 16; with a window of 900 and
            // a menu of 100 that gives 784px.
            __w.Write(HttpUtility.HtmlEncode(LS.General.GetMenuHeight()));
            __w.Write("') - 16 + 'px');\n        });\n    </script>\n    ");
            // The content page's head markup is written last, after all the links and scripts. Its
            // own styles and scripts can therefore override or use them.
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\n    \n\n    \n\n");
        }
        
        /// <summary>
        /// Holds the content page's template for the main slot and, like the head template, is
        /// replaced on every build.
        /// </summary>
        private System.Web.UI.ITemplate __Template_MainContent;
        
        [System.Web.UI.TemplateContainer(typeof(System.Web.UI.MasterPage))]
        [System.Web.UI.TemplateInstanceAttribute(System.Web.UI.TemplateInstance.Single)]
        public virtual System.Web.UI.ITemplate Template_MainContent {
            get {
                return this.__Template_MainContent;
            }
            set {
                this.__Template_MainContent = value;
            }
        }
        
        /// <summary>
        /// Mirrors __BuildControlHeadContent, except that with no "MainContent" template the
        /// placeholder is left empty instead of getting default whitespace.
        /// </summary>
        private System.Web.UI.WebControls.ContentPlaceHolder __BuildControlMainContent() {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            
            // Exposes the main placeholder to the base class through its MainContent member.
            this.MainContent = @__ctrl;
            
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "MainContent";
            if ((this.ContentTemplates != null)) {
                __Template_MainContent = ((System.Web.UI.ITemplate)(this.ContentTemplates["MainContent"]));
            }
            if ((this.__Template_MainContent != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_MainContent);
            }
            return @__ctrl;
        }
        
        /// <summary>
        /// Called for the parent's MainContent slot. It makes the placeholder child number zero and
        /// hands rendering to __RenderContent2.
        /// </summary>
        private void __BuildControlContent2(System.Web.UI.Control __ctrl)
		{
		    System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1 = this.__BuildControlMainContent();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(@__ctrl1);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        
        /// <summary>
        /// Writes the left navigation menu and the popups for each server, then places the content
        /// page's main markup inside the contentSite div.
        /// </summary>
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    \n    <div id=\"navigationLeft\">\n            ");
            // The test is a case-sensitive substring match on the whole URL, query string
            // included. Any URL that contains "report.aspx" anywhere gets the report menu.
            if (this.Request.Url.ToString().Contains("report.aspx")) {
                // The report menu always gets report options from Reportaspx. The extra Actions
                // frame, with its queue and delete links, is added only when IsAssetRadar is true.
                if (IsAssetRadar) {
                    __w.Write(new LS.CustomControls.NavigationFrameControl() {Text = "Actions", Links = new LS.CustomControls.NavigationLinkControl[] {new LS.CustomControls.NavigationLinkControl() {ID = "assetRadarAddToQueue", CssClass= "clicklink", Image = "fullscan.png", Text = "Add to scanning queue", Link = "#"}, new LS.CustomControls.NavigationLinkControl() {ID = "assetRadarDelete", CssClass = "clicklink", Image = "delete16.png", Text = "Delete logs", Link = "#"}, new LS.CustomControls.NavigationLinkControl() { ID="assetRadarDeleteAll", Image="sweep.png", Text="Delete all logs", Link="#" } }});
                    __w.Write("\n                ");
                }
                __w.Write(LS.WS.Reportaspx.LeftMenuReportOptions(url, IsAssetRadar));
                __w.Write("\n            ");
            }
            
            // The frame is shown if the user holds either of the two edit permissions. Each link
            // inside also carries its own Permission, so a user with only one of them may see only
            // one link.
            if (LS.User.Current().IsInRole(LS.Enums.Permission.ScanningConfigurationEdit) || LS.User.Current().IsInRole(LS.Enums.Permission.ScanningCredentialsEdit)) {
                // PopupId is only non-empty when there is more than one scan server. This matches
                // the condition under which the "scanningtargetstblleft" popup is written further
                // down, so a link never points at a popup that was not rendered.
                __w.Write(new LS.CustomControls.NavigationFrameControl() {Text = "Scanning options", Links = new LS.CustomControls.NavigationLinkControl[] { new LS.CustomControls.NavigationLinkControl() {ID = "scanningtargets", Image = "setup.png", Text = "Scanning targets", Link = LS.General.PathPrefix() + "Scanning/ScanningMethods/", Permission = LS.Enums.Permission.ScanningConfigurationEdit, PopupId = ((main)Master).ScanServers.Rows.Count > 1 ? "scanningtargetstblleft" : string.Empty, PopupBottomDrop = true}, new LS.CustomControls.NavigationLinkControl() {ID = "credentials", Image = "key.png", Text = "Scanning credentials", Link = LS.General.PathPrefix() + "Scanning/Credentials/", Permission = LS.Enums.Permission.ScanningCredentialsEdit}}});
                __w.Write("\n            ");
            }
            
            // This frame and the following ones pass a Permission to NavigationFrameControl. How
            // that permission affects output is decided inside the control, not here.
            __w.Write(new LS.CustomControls.NavigationFrameControl() {Text = "Data selection", Permission = Permission.ScanningEdit, Links = new LS.CustomControls.NavigationLinkControl[] {
                new LS.CustomControls.NavigationLinkControl() {ID = "customscan", Image = "magnifier_zoom_in.png", Text = "File & registry scanning", Link = LS.General.PathPrefix() + "Scanning/CustomScanning", CypressAttribute = "scanning-fileandregistryscanning"}, 
                new LS.CustomControls.NavigationLinkControl() {ID = "waittime", Image = "lastseen.png", Text = "Scanned item interval", Link = LS.General.PathPrefix() + "Scanning/Itemwaittime", CypressAttribute = "scanning-scannediteminterval"},
                new LS.CustomControls.NavigationLinkControl() {ID = "PerformanceScanning", Image = "performance.png", Text = "Performance scanning", Link = LS.General.PathPrefix() + "Scanning/PerformanceScanning", CypressAttribute = "scanning-performancescanning"}
            }});
            __w.Write("\n\n            ");
            
            __w.Write(new LS.CustomControls.NavigationFrameControl() {Text = "Custom OID scanning", Permission = Permission.ScanningEdit, Links = new LS.CustomControls.NavigationLinkControl[] {
                new LS.CustomControls.NavigationLinkControl() {ID = "CustomOidScanning", Image = "node-design.png", Text = "OID scanning targets", Link = LS.General.PathPrefix() + "Scanning/CustomOidScanning/"},
                new LS.CustomControls.NavigationLinkControl() {ID = "MibBrowser", Image = "node.png", Text = "MIB importer", Link = LS.General.PathPrefix() + "Scanning/CustomOidScanning/MibBrowser.aspx/"},
                new LS.CustomControls.NavigationLinkControl() {ID = "OidExplorer", Image = "nodes.png", Text = "MIB library", Link = LS.General.PathPrefix() + "Scanning/CustomOidScanning/OidExplorer.aspx"}
            }});
            __w.Write("\n\n            ");
            
            // With several servers, the logs link targets the all-servers report and opens the
            // "assetradarlogtblleft" popup. With one server, the link names that server. For a
            // single server S1 it ends in title=Asset+Radar+log+for+server+S1+&@server=S1.
            __w.Write(new LS.CustomControls.NavigationFrameControl() {Text = "Asset Radar", Permission = Permission.ScanningConfigurationEdit, Links = new LS.CustomControls.NavigationLinkControl[] {
                new LS.CustomControls.NavigationLinkControl() {ID = "assetradar", Image = "magnifier.png", Text = "Compatibility & settings", Link = LS.General.PathPrefix() + "Scanning/AssetRadar/", PopupId = ((main)Master).ScanServers.Rows.Count > 1 ? "assetradartblleft" : string.Empty, CypressAttribute = "scanning-compatibilityandsettings"}, 
                new LS.CustomControls.NavigationLinkControl() {ID = "assetradarlogs", Image = "report.png", Text = "Asset Radar logs", Link = LS.General.PathPrefix() + "Scanning/report.aspx?det=web50AssetRadarLogFor" + (((main)Master).ScanServers.Rows.Count > 1 ? "AllServers" : "Server") + "&title=Asset+Radar+log+for+" + (((main)Master).ScanServers.Rows.Count > 1 ? "all+servers" : "server+" + HttpUtility.UrlEncode(((main)Master).ScanServers.Rows[0]["Servername"].ToString()) + "+") + "&@server=" + (((main)Master).ScanServers.Rows.Count > 1 ? "All+Scanservers" : HttpUtility.UrlEncode(((main)Master).ScanServers.Rows[0]["Servername"].ToString())), PopupId = ((main)Master).ScanServers.Rows.Count > 1 ? "assetradarlogtblleft" : string.Empty, CypressAttribute = "scanning-assetradarlogs"}}});
            __w.Write("\n\n            ");
            
            __w.Write(new LS.CustomControls.NavigationFrameControl() {Text = "LsAgent", Permission = Permission.LsAgentEdit, Links = new LS.CustomControls.NavigationLinkControl[] {
                new LS.CustomControls.NavigationLinkControl() {ID = "echogroups", Image = "lsagent16.png", Text = "LsAgent scanning", Link = LS.General.PathPrefix() + "Scanning/Echo"},
                new LS.CustomControls.NavigationLinkControl() {ID = "echoremoteconfig", Image = "lsagent_gear16.png", Text = "Relay configuration", Link = LS.General.PathPrefix() + "Scanning/Echo/RelayConfiguration.aspx", CypressAttribute = "scanning-cloudrelayconfiguration"}, }});
            __w.Write("\n\n            ");
            
            // The scanned-in-7-days link shows reportamounts[0] and the 24-hours link shows
            // reportamounts[1]. The issues frame below uses indexes 2 to 6 in the order its links
            // appear, so reportamounts needs at least seven entries.
            __w.Write(new LS.CustomControls.NavigationFrameControl() {Text = "Scanning status", Links = new LS.CustomControls.NavigationLinkControl[] {new LS.CustomControls.NavigationLinkControl() {ID = "scanqueue", Image = "queue.png", Text = "Scanning queue", Link = LS.General.PathPrefix() + "Scanning/ScanningQueue", Permission = Permission.ScanningConfigurationEdit}, new LS.CustomControls.NavigationLinkControl() {CssClass = "scannedin7days", Image = "report.png", Text = "Scanned in last 7 days", Link = LS.General.PathPrefix() + "Scanning/report.aspx?det=web50scannedinlast7days&title=Scanned+in+last+7+days", AmountOfRowsInReport = ((main)Master).reportamounts[0], CypressAttribute = "scanning-scannedinlastxdays"}, new LS.CustomControls.NavigationLinkControl() {CssClass = "scannedin24hours", Image = "report.png", Text = "Scanned in last 24 hours", Link = LS.General.PathPrefix() + "Scanning/report.aspx?det=web50scannedinlast24hours&title=Scanned+in+last+24+hours", AmountOfRowsInReport = ((main)Master).reportamounts[1], CypressAttribute = "scanning-scannedinlastxhours"}}});
            __w.Write("\n\n            ");
            
            __w.Write(new LS.CustomControls.NavigationFrameControl() {Text = "Scanning issues", Links = new LS.CustomControls.NavigationLinkControl[] {new LS.CustomControls.NavigationLinkControl() {CssClass="neverscannedos", Image="bugsmall.png", Text="Never scanned OS", Link=LS.General.PathPrefix() + "Scanning/report.aspx?det=web50neverscannedOS&title=Never+scanned+OS", AmountOfRowsInReport = ((main)Master).reportamounts[2]}, new LS.CustomControls.NavigationLinkControl() {CssClass="dnserrors", Image="bugsmall.png", Text="DNS errors", Link=LS.General.PathPrefix() + "Scanning/report.aspx?det=web50dnserrors&title=DNS+errors", AmountOfRowsInReport = ((main)Master).reportamounts[3]}, new LS.CustomControls.NavigationLinkControl() {CssClass="accessdeniederrors", Image = "bugsmall.png", Text= "Access denied issues", Link=LS.General.PathPrefix() + "Scanning/report.aspx?det=web50accessdeniederrors&title=Access+denied+issues", AmountOfRowsInReport = ((main)Master).reportamounts[4]}, new LS.CustomControls.NavigationLinkControl() {CssClass="offlineerrors", Image="bugsmall.png", Text="Offline or firewall issues", Link=LS.General.PathPrefix() + "Scanning/report.aspx?det=web50offlineorfirewalled&title=Offline+or+firewall+issues", AmountOfRowsInReport = ((main)Master).reportamounts[5]}, new LS.CustomControls.NavigationLinkControl() {CssClass="otherscanningerrors", Image="bugsmall.png", Text="Other scanning issues", Link=LS.General.PathPrefix() + "Scanning/report.aspx?det=web50otherscanningerrors&title=Other+scanning+issues", AmountOfRowsInReport = ((main)Master).reportamounts[6]}}});
            __w.Write("\n        </div>\n        \n        ");
            
            // The popups are written outside the navigationLeft div, and only when there are two
            // or more servers, matching the PopupId choice above. With a single server, every link
            // goes straight to its target instead.
            if (((main)Master).ScanServers.Rows.Count > 1) {
                // Maps each server name to its scanning-methods page, with the name URL-encoded in
                // the query string. ToDictionary throws if two rows share a server name or a name
                // is null, so server names must be unique and present.
                __w.Write(new LS.CustomControls.NavigationPopupControl() { ID="scanningtargetstblleft", Image="magnifier.png", Links = ((main)Master).ScanServers.AsEnumerable().ToDictionary(x => x.Field<string>("Servername"), x => LS.General.PathPrefix() + "Scanning/ScanningMethods/Default.aspx?server=" + HttpUtility.UrlEncode(x.Field<string>("Servername"))) });
                __w.Write("\n\n            ");
                
                // Puts a fixed "All scanservers" entry ahead of one entry per server. The fixed
                // entry points under Configuration, while the per-server entries point under
                // Scanning. A server actually named "All scanservers" would collide with that key
                // and make ToDictionary throw.
                __w.Write(new LS.CustomControls.NavigationPopupControl() { ID="assetradartblleft", Image="magnifier.png", Links = (new List<KeyValuePair<string, string>>() {new KeyValuePair<string, string>("All scanservers", LS.General.PathPrefix() + "Configuration/AssetRadar/Default.aspx")}).Concat(((main)Master).ScanServers.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Field<string>("Servername"), LS.General.PathPrefix() + "Scanning/AssetRadar/Default.aspx?server=" + HttpUtility.UrlEncode(x.Field<string>("Servername"))))).ToList().ToDictionary(x => x.Key, x => x.Value) });
                __w.Write("\n\n            ");
                
                // Built the same way as the previous popup, but each entry is a log report URL.
                // The server name is URL-encoded both in the title and in the @server parameter;
                // the all-servers entry uses the all-servers report with @server=All+Scanservers.
                __w.Write(new LS.CustomControls.NavigationPopupControl() { ID="assetradarlogtblleft", Image="report.png", Links = (new List<KeyValuePair<string, string>>() {new KeyValuePair<string, string>("All scanservers", LS.General.PathPrefix() + "Scanning/report.aspx?det=web50AssetRadarLogForAllServers&title=Asset+Radar%3a+Log+For+All+Servers&@server=All+Scanservers")}).Concat(((main)Master).ScanServers.AsEnumerable().Select(x => new KeyValuePair<string, string>(x.Field<string>("Servername"), LS.General.PathPrefix() + "Scanning/report.aspx?det=web50AssetRadarLogForServer&title=Asset+Radar%3a+Log+For+Server+" + HttpUtility.UrlEncode(x.Field<string>("Servername")) + "&@server=" + HttpUtility.UrlEncode(x.Field<string>("Servername"))))).ToList().ToDictionary(x => x.Key, x => x.Value) });
                __w.Write("\n        ");
            }
            
            __w.Write("\n\n        <div id=\"contentSite\" data-cy=\"scanning-content\">\n            ");
            // The main placeholder is rendered inside contentSite. Its margin-left comes from the
            // head CSS, which keeps it beside the fixed-width menu.
            parameterContainer.Controls[0].RenderControl(__w);
            // The clear div closes the floats used by the content's inner blocks, so contentSite
            // stretches to enclose them.
            __w.Write("\n         <div class=\"clear\"></div>    \n         </div>\n\n");
        }
    }
}
