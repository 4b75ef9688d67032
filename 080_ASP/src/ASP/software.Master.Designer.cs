namespace ASP {
    using System.Linq;
    using LS;
    using LS.CustomControls;
    using LS.Enums;
    
    
    public class software_software_master : global::Software_Software
    {
        private static bool @__initialized;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public software_software_master() {
            this.AppRelativeVirtualPath = "~/Software/Software.master";
            if ((software_software_master.@__initialized == false)) {
                software_software_master.@__initialized = true;
            }
            this.ContentPlaceHolders.Add("headcontent");
            this.ContentPlaceHolders.Add("maincontent");
        }
        
        #region Template Instantiation
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ContentPlaceHolder __BuildControlHeadContent() {
            System.Web.UI.WebControls.ContentPlaceHolder CP = new System.Web.UI.WebControls.ContentPlaceHolder();
            this.HeadContent = CP;
            CP.TemplateControl = this;
            CP.ID = "HeadContent";
            if ((this.ContentTemplates != null)) {
                this.__Template_HeadContent = ((System.Web.UI.ITemplate)(this.ContentTemplates["HeadContent"]));
            }
            if ((this.__Template_HeadContent != null)) {
                this.InstantiateInContentPlaceHolder(CP, this.__Template_HeadContent);
            }
            else {
                System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(CP));
                __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n    "));
            }
            return CP;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(System.Web.UI.Control __ctrl) {
            System.Web.UI.WebControls.ContentPlaceHolder __ctrl1;
            __ctrl1 = this.__BuildControlHeadContent();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ContentPlaceHolder __BuildControlMainContent() {
            System.Web.UI.WebControls.ContentPlaceHolder CP = new System.Web.UI.WebControls.ContentPlaceHolder();
            this.MainContent = CP;
            CP.TemplateControl = this;
            CP.ID = "MainContent";
            if ((this.ContentTemplates != null)) {
                this.__Template_MainContent = ((System.Web.UI.ITemplate)(this.ContentTemplates["MainContent"]));
            }
            if ((this.__Template_MainContent != null)) {
                this.InstantiateInContentPlaceHolder(CP, this.__Template_MainContent);
            }
            return CP;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl) {
            System.Web.UI.WebControls.ContentPlaceHolder __ctrl1;
            __ctrl1 = this.__BuildControlMainContent();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        #endregion
        
        #region Control Rendering
        private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    ");
 this.Response.CacheControl = "no-cache"; 
 this.Response.AddHeader("Pragma", "no-cache"); 
 this.Response.Expires = -1; 
            __w.Write("\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("css/Navigation.css.aspx?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" />\n    <style type=\"text/css\">\n        body {\n            font-family: Arial, sans-se" +
                    "rif;\n            font-size: 12px;\n            margin: 1px 0px 20px 0px;\n      " +
                    "      color: #333333;\n            min-width: 1000px;\n            padding: 0;\n " +
                    "           margin: 0;\n        }\n        html {\n             padding: 0;\n       " +
                    "      margin: 0;\n        }\n        \n        /* SITE CONTENT */\n        #co" +
                    "ntentSite {\n            position: static;\n            left: auto;\n            " +
                    "top: auto;\n            padding: 0px;\n            margin: 0px;\n               " +
                    "   \n            margin-left: ");
            __w.Write(System.Web.HttpUtility.HtmlEncode((LS.General.GetNavigationLeftWidth() + 10)));
            __w.Write("px;\n            margin-bottom: 10px;\n            border-top: none;\n            " +
                    "min-height: 575px;\n                         /*EDITTED*/\n            padding-left" +
                    ": 10px;\n            padding-bottom: 10px;\n            float: none;\n           " +
                    " width: auto;\n        }\n\n       h3{ \n            color: black;          " +
                    "\n            font-size: 12px;\n            font-weight: bold;\n            marg" +
                    "in-left: -10px; \n\t\t\tpadding-left: 10px;     \n            text-align: left;\n  " +
                    "          width: 100%;\n        }\n\n        /* PAGE TEST */\n        .content \n " +
                    "       {\n             float: left;\n            width: 100%;\n        }\n\n        " +
                    ".yourlicensetable {\n            float: left;\n        }\n\n        \n        " +
                    ".configcell {\n            background-color: white;\n           border-bottom: 1px" +
                    " dotted #E1E1E1;\n        }\n        .configblock {\n                width: 100%;\n" +
                    "            float: left;\n            padding: 0px;\n            margin-top: -13" +
                    "px;\n            padding-bottom: 10px;\n        }\n\n        .btn img {\n          " +
                    "  float: left;\n        }\n        .showdetails img {\n            float: left;" +
                    "\n        }\n        a.scannow {\n            width: 75px;\n        }\n\n        /*" +
                    " UI SPINNER TIME */\n        .ui-spinner {\n            display: inline-block;\n   " +
                    "         overflow: hidden;\n            padding: 0;\n            position: relative" +
                    ";\n            vertical-align: middle; \n        }\n\n        .ui-spinner-input {" +
                    "\n            background: none repeat scroll 0 0 transparent;\n            border" +
                    ": medium none;\n            margin: 0.2em 22px 0.2em 0.4em;\n            padding: " +
                    "0;\n            vertical-align: middle;\n        }\n        .ui-spinner-button {\n " +
                    "           cursor: default;\n            display: block;\n            font-size: 0" +
                    ".5em;\n            height: 50%;\n            margin: 0;\n            overflow: hidde" +
                    "n;\n            padding: 0;\n            position: absolute;\n            right: 0;" +
                    "\n            text-align: center;\n            width: 16px;\n            z-index: 10" +
                    "0;\n        }\n        .ui-spinner a.ui-spinner-button {\n            border-bottom: m" +
                    "edium none;\n            border-right: medium none;\n            border-top: medium" +
                    " none;\n        }\n        .ui-spinner .ui-icon {\n            left: 0;\n        " +
                    "    margin-top: -8px;\n            position: absolute;\n            top: 50%;\n     " +
                    "   }\n        .ui-spinner-up {\n            top: 0;\n        }\n        .ui-spinner-" +
                    "down {\n            bottom: 0;\n        }\n        span.ui-spinner {\n           " +
                    "background: none repeat scroll 0 0 transparent;\n        }\n        .ui-spinner .ui" +
                    "-icon-triangle-1-s {\n            background-position: -65px -16px;\n        }    \n" +
                    "\n        #actworkscan h5\n        {\n            margin-top: 5px;    \n       " +
                    " }\n    </style>\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/globalize.js?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/jquery.jeditable.js?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/ConfigTable.js.aspx?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/jquery.dataTables.Tomextensions.js?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\n    <script src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("js/JSON2.js?");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\n    <script type=\"text/javascript\">\n\n    " +
                    "    $(document).ready(function () {\n            $.ajaxSetup({ cache: false });" +
                    "\n            var confhleft = parseInt($(\'.configheader\').css(\'left\'));\n\n       " +
                    "     $(window).scroll(function () {\n                $(\'.configheader\').css({ \'lef" +
                    "t\': confhleft - $(this).scrollLeft() });\n            });\n\n            var w =" +
                    " $(\"#contentSite\").width() - 50;\n            var w2 = Math.max($(\".configtable\")." +
                    "width());\n            if (w < w2) $(\"#contentSite\").css(\"float\", \"left\"); //panic" +
                    "! let\'s float...\n\n            $(window).trigger(\'resize\');\n        });\n      " +
                    "\n        $(window).resize(function () {\n            $(\'#navigationLeft\').css(\'" +
                    "height\', parseInt($(window).height()) - parseInt(\'");
            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.General.GetMenuHeight()));
            __w.Write("\') - 16 + \'px\');\n        });\n\n    </script>\n    ");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\n    \n\n    \n\n");
        }
        
        private void __RenderContent2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    \n    <div id=\"navigationLeft\">\n        ");
 __w.Write(LS.WS.Reportaspx.LeftMenuReportOptions(url, false)); 
            __w.Write("\n\n        ");
 __w.Write(new NavigationFrameControl
        {
            Text = "Windows",
            Links = new NavigationLinkControl[]
                {
                    new NavigationLinkControl
                    {
                        CssClass = "windowsreport",
                        Image = "software.png",
                        Text = "Windows software",
                        Link = General.PathPrefix() + "Software/report.aspx?det=web50windowssoftware&title=Windows%20software",
                    },
                    new NavigationLinkControl
                    {
                        CssClass = "licensetrackSoftware",
                        Image = "editlicense.png",
                        Text = "Edit purchased licenses",
                        Link = General.PathPrefix() + "Software/licenses/SoftwareLicenses.aspx",
                        Permission = Permission.PermissionManageOwnBuyingInfo,
                    },

                    new NavigationLinkControl
                    {
                        ID = "licenseRegular",
                        Image = "license.png",
                        Text = "License compliance",
                        Link = General.PathPrefix() + "Software/licenses/licensecalc.aspx",
                        Permission = Permission.PermissionViewSoftwareOverview,
                    },
                    new NavigationLinkControl
                    {
                        ID = "author",
                        Image = "activexsoft.png",
                        Text = "Authorization",
                        Link = General.PathPrefix() + "Software/Authorization",
                        Permission = Permission.PermissionExecuteUninstall,
                    }
                }
        }); 
 __w.Write("\n\n        ");
 __w.Write(new NavigationFrameControl
        {
            Text = "Linux",
            Links = new NavigationLinkControl[]
                {
                    new NavigationLinkControl
                    {
                        CssClass = "linuxreport",
                        Image = "disc-blue-linux.png",
                        Text = "Linux software",
                        Link = General.PathPrefix() + "Software/report.aspx?det=web50linuxsoftwaretotal&title=Linux%20software",
                        CypressAttribute = "software-linux"
                    },
                }
        }); 
 __w.Write("\n\n        ");
 __w.Write(new NavigationFrameControl
        {
            Text = "Apple Mac",
            Links = new NavigationLinkControl[]
                {
                    new NavigationLinkControl
                    {
                        CssClass = "macreport",
                        Image = "disc-blue-mac.png",
                        Text = "Apple Mac software",
                        Link = General.PathPrefix() + "Software/report.aspx?det=web50macsoftwaretotal&title=Apple%20Mac%20software",
                        CypressAttribute = "software-mac"
                    },
                }
        }); 
 __w.Write("\n\n        ");
 if(User.Current().IsInRole(Permission.PermissionManageLicenseKeys) || User.Current().IsInRole(Permission.PermissionViewOwnBuyingInfo)) { 
 __w.Write(new NavigationFrameControl
        {
            Text = "License keys",
            Links = new NavigationLinkControl[]
                {
                    new NavigationLinkControl
                    {
                        CssClass = "licensereport",
                        Image = "key.png",
                        Text = "Scanned license keys",
                        Link = General.PathPrefix() + "Software/report.aspx?det=web50scannedlicensekeys&title=License%3a+software+licensekey+summary",
                        Permission = Permission.PermissionManageLicenseKeys,
                        CypressAttribute = "software-scannedlicensekeys"
                    },
                    new NavigationLinkControl
                    {
                        ID = "productkeys",
                        Image = "application_key.png",
                        Text = "License key settings",
                        Link = General.PathPrefix() + "Software/ProductKeys",
                        Permission = Permission.PermissionViewOwnBuyingInfo,
                    }
                }
        }); 
 __w.Write("\n        ");
 } 
 __w.Write(new NavigationFrameControl
        {
            Text = "Anti-virus",
            Links = new NavigationLinkControl[]
                {
                    new NavigationLinkControl
                    {
                        CssClass = "antivirusreport",
                        Image = "tick-shield.png",
                        Text = "Scanned anti-virus",
                        Link = General.PathPrefix() + "Software/report.aspx?det=web50scannedantivirus&title=Scanned anti-virus",
                        CypressAttribute = "software-scannedantivirus"
                    },
                    new NavigationLinkControl
                    {
                        ID = "antivir",
                        Image = "shield.png",
                        Text = "Anti-virus settings",
                        Link = General.PathPrefix() + "Software/Antivirus",
                        Permission = Permission.PermissionExecuteUninstall,
                    }
                }
        }); 
 __w.Write("\n\n        ");
 __w.Write(new NavigationFrameControl
        {
            Text = "Operating systems",
            Links = new NavigationLinkControl[]
                {
                    new NavigationLinkControl
                    {
                        CssClass = "osreport",
                        Image = "Windows16.png",
                        Text = "Scanned OS",
                        Link = General.PathPrefix() + "Software/report.aspx?det=web50scannedos&title=Scanned%20OS",
                        CypressAttribute = "software-scannedos"
                    },
                    new NavigationLinkControl
                    {
                        CssClass = "licensetrackOS",
                        Image = "editlicense.png",
                        Text = "Edit purchased licenses",
                        Link = General.PathPrefix() + "Software/licenses/WindowsLicenses.aspx",
                        Permission = Permission.PermissionManageOwnBuyingInfo,
                    },
                    new NavigationLinkControl
                    {
                        ID = "licenseOS",
                        Image = "license.png",
                        Text = "License compliance",
                        Link = General.PathPrefix() + "Software/licenses/licensecalcOS.aspx",
                        Permission = Permission.PermissionViewSoftwareOverview,
                    }
                }
        }); 
 __w.Write("\n\n        ");
 __w.Write(new NavigationFrameControl
        {
            Text = "SQL servers",
            Links = new NavigationLinkControl[]
                {
                    new NavigationLinkControl
                    {
                        CssClass = "sqlreport",
                        Image = "sqlserver16.png",
                        Text = "Scanned SQL servers",
                        Link = General.PathPrefix() + "Software/report.aspx?det=web50scannedqlservers&title=Scanned%20SQL%20servers",
                        CypressAttribute = "software-scannedsqlservers"
                    },
                    new NavigationLinkControl
                    {
                        CssClass = "licensetrackSQL",
                        Image = "editlicense.png",
                        Text = "Edit purchased Licenses",
                        Link = General.PathPrefix() + "Software/licenses/SQLLicenses.aspx",
                        Permission = Permission.PermissionManageOwnBuyingInfo,
                    },
                    new NavigationLinkControl
                    {
                        ID = "licenseSQL",
                        Image = "license.png",
                        Text = "License compliance",
                        Link = General.PathPrefix() + "Software/licenses/licensecalcSQL.aspx",
                        Permission = Permission.PermissionViewSoftwareOverview,
                    },
                }
        }); 
 __w.Write("\n\n        ");
 if (Master.Office365Organizations.Count > 0) {                                 __w.Write(new NavigationFrameControl
        {
            Text = "Microsoft 365 Organizations",
            Links = Master.Office365Organizations.Select(x => new NavigationLinkControl
            {
                ID = "office365organization" + x.TenantId,
                Image = "office365_16.png",
                Text = x.Displayname,
                Link = General.PathPrefix() + "Software/OrganizationOffice365.aspx?tenantid=" + System.Web.HttpUtility.UrlEncode(x.TenantId.ToString())
            }).ToArray()
        }); 
 __w.Write("\n        ");
 } if (Master.ExchangeServers.Count > 0) {                                 __w.Write(new NavigationFrameControl
        {
            Text = "Exchange servers",
            Links = Master.ExchangeServers.Select(x => new NavigationLinkControl
            {
                Image = "exchange16.png",
                Text = x.Name,
                Link = General.PathPrefix() + "AssetExchange.aspx?assetid=" + x.AssetId + "&maindet=exchange&subdet=server",
            }).ToArray()
        }); 
 __w.Write("\n        ");
 } 
 __w.Write("\n    </div>\n\n        <div id=\"contentSite\">\n            ");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\n         <div class=\"clear\"></div>    \n         </div>\n\n");
        }
        #endregion
        
        #region Template Properties
        
        private System.Web.UI.ITemplate __Template_HeadContent;
        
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
        #endregion
        
        #region Control Tree Construction
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(software_software_master __ctrl) {
            __ctrl.MasterPageFile = "~/main.master";
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        #endregion
        
        #region Build Methods
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
        }
        #endregion
    }
}
