/*
 * Builds the AWS asset master page, which nests inside ~/asset.master and fills both of that
 * page's content regions. The constructor records the page path and the region name.
 * FrameworkInitialize then builds the tree: a newline for "assethead" and, for "assetdetail", a
 * container that holds the AwsContent placeholder and whose rendering is taken over by
 * __RenderContent2. That render method writes a table that runs HardwareConfigMenu.aspx in place,
 * adds a row of AWS section links when the showAws query value is "1", and then renders the
 * content page's AwsContent material below it. The query values assetid, vm and showAws, plus win
 * and lin when they equal "1", are carried into every link.
 */
#pragma warning disable 1591

namespace ASP {
    using System;
    using System.Diagnostics;
    using System.Web;
    using System.Linq;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Derives from the code-behind class Asset_Aws_Aws, so its Page_Load read-permission check
    /// runs for every page that uses this master.
    /// </summary>
    public class asset_aws_aws_master : global::Asset_Aws_Aws {
        
        /// <summary>
        /// Holds the content page's template for the AwsContent region; it stays null when no
        /// content page supplies one, and the placeholder is then left empty.
        /// </summary>
        private System.Web.UI.ITemplate __Template_AwsContent;
        
        private static bool @__initialized;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_aws_aws_master() {
            this.AppRelativeVirtualPath = "~/Asset/Aws/Aws.master";
            if ((@__initialized == false)) {
                @__initialized = true;
            }
            // Declares the region name that content pages may fill with an asp:Content control.
            ContentPlaceHolders.Add(@"awscontent");
        }
        
        /// <summary>
        /// These attributes tell the parser that the template is instantiated once, inside a
        /// MasterPage container.
        /// </summary>
        [System.Web.UI.TemplateContainerAttribute(typeof(System.Web.UI.MasterPage))]
        [System.Web.UI.TemplateInstanceAttribute(System.Web.UI.TemplateInstance.Single)]
        public virtual System.Web.UI.ITemplate Template_AwsContent {
            get {
                return this.__Template_AwsContent;
            }
            set {
                this.__Template_AwsContent = value;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            // The assethead region receives only a newline, so this master adds nothing visible to
            // the parent's head area.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ContentPlaceHolder @__BuildControlAwsContent() {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            // Stores the placeholder in the protected field inherited from the base class, so the
            // code-behind can reach it.
            this.AwsContent = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "AwsContent";
            // When the content page has supplied templates, the one keyed AwsContent replaces
            // whatever the property held; if ContentTemplates is null, the property's current
            // value is used instead.
            if ((this.ContentTemplates != null)) {
                this.@__Template_AwsContent = ((System.Web.UI.ITemplate)(this.ContentTemplates[@"AwsContent"]));
            }
            // Without a template, the placeholder is returned with no children.
            if ((this.@__Template_AwsContent != null)) {
                InstantiateInContentPlaceHolder(@__ctrl, @__Template_AwsContent);
            }
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            // The placeholder must be added before the render delegate takes over, because
            // __RenderContent2 reaches it as Controls[0] of this container.
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1 = this.@__BuildControlAwsContent();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // From here on the container is rendered by __RenderContent2 instead of by the default
            // child loop, so its children render only where that method calls them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }

        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n    ");
            // assetid, vm and showAws are always carried, each URL-encoded, and a missing value
            // encodes to nothing. For example, with assetid=42, vm="a b" and no showAws, the
            // string is "&AssetID=42&vm=a+b&showAws=".
            string vars = "&AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) +
                          "&vm=" + HttpUtility.UrlEncode(Request["vm"]) +
                          "&showAws=" + HttpUtility.UrlEncode(Request["showAws"]);
            // win and lin are appended only when they are exactly "1"; any other value, such as
            // "true", leaves them out.
            if (Request["win"] == "1") { vars += "&win=" + HttpUtility.UrlEncode(Request["win"]); }
            if (Request["lin"] == "1") { vars += "&lin=" + HttpUtility.UrlEncode(Request["lin"]); }
            @__w.Write("\n\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" class=" +
                    "\"lijntje\">\n        <tr>\n            <td>\n                ");
            // Runs HardwareConfigMenu.aspx within this request, passing maindet and subdet plus
            // the shared vars so that the menu sees the same asset context.
            Server.Execute(LS.General.PathPrefix() + "HardwareConfigMenu.aspx?maindet=" + HttpUtility.UrlEncode(Request["maindet"]) + "&subdet=" + HttpUtility.UrlEncode(Request["subdet"]) + vars);
            @__w.Write("\n            </td>\n        </tr>\n        ");
            // The AWS section row appears only when showAws is exactly "1". Because vars then
            // already contains "&showAws=1", every link below keeps the row visible on the page it
            // opens.
            if (Request["showAws"] == "1") {
                @__w.Write("\n        <tr>\n            <td align=\"left\" valign=\"top\">\n                <table border=\"0\" cellpadding=\"1\" cellspacing=\"2\">\n                    <tr>\n" +
                        "                        <td>\n                            <span class=\"small\">\n                                " +
                        "<img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/aws_instance16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></sp" +
                        "an>\n                            <a href=\"");
                @__w.Write(LS.General.PathPrefix());
                // Each section link fixes maindet=awsinstance and cfgname=aws and changes only
                // subdet and Title; some of the links also add long=1.
                @__w.Write("Asset/Aws/AwsConfig.aspx?maindet=awsinstance&amp;subdet=awsInstanceInformation&amp;cfgname=" +
                        "aws&amp;Title=Instance&amp;long=1");
                // vars is HTML-encoded so that its & separators become &amp; inside the href
                // attribute, matching the literal parameters before it; the browser turns them
                // back into & when it requests the URL.
                @__w.Write(HttpUtility.HtmlEncode(vars));
                @__w.Write("\" class=\"");
                // The link's CSS class comes from LS.General.getSubclass, which is called with the
                // section name of this link.
                @__w.Write(LS.General.getSubclass("AWSInstanceInformation"));
                @__w.Write("\">Instance</a>\n                        </td>\n                        <td>\n" +
                        "                            <span class=\"small\">\n                                <img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/aws_ami16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></span>" +
                        "\n                            <a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Asset/Aws/AwsConfig.aspx?maindet=awsinstance&amp;subdet=awsAMI&amp;cfgname=aws&amp;Title=A" +
                        "MI&amp;long=1");
                @__w.Write(HttpUtility.HtmlEncode(vars));
                @__w.Write("\" class=\"");
                @__w.Write(LS.General.getSubclass("AWSAMI"));
                @__w.Write("\">AMI</a>\n                        </td>\n                        <td>\n" +
                        "                            <span class=\"small\">\n                                <img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/aws_tags16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></span" +
                        ">\n                            <a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Asset/Aws/AwsConfig.aspx?maindet=awsinstance&amp;subdet=awsTags&amp;cfgname=aws&amp;Title=" +
                        "Tags");
                @__w.Write(HttpUtility.HtmlEncode(vars));
                @__w.Write("\" class=\"");
                @__w.Write(LS.General.getSubclass("AWSTags"));
                @__w.Write("\">Tags</a>\n                        </td>\n                        <td>\n" +
                        "                            <span class=\"small\">\n                                <img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/Host1_16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></span>" +
                        "\n                            <a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Asset/Aws/AwsConfig.aspx?maindet=awsinstance&amp;subdet=awsHost&amp;cfgname=aws&amp;Title=" +
                        "Host&amp;long=1");
                @__w.Write(HttpUtility.HtmlEncode(vars));
                @__w.Write("\" class=\"");
                @__w.Write(LS.General.getSubclass("AWSHost"));
                @__w.Write("\">Host</a>\n                        </td>\n\n                        <td>\n" +
                        "                            <span class=\"small\">\n                                <img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/Network.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></span>" +
                        "\n                            <a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Asset/Aws/AwsConfig.aspx?maindet=awsinstance&amp;subdet=awsNetwork&amp;cfgname=aws&amp;Tit" +
                        "le=Network");
                @__w.Write(HttpUtility.HtmlEncode(vars));
                @__w.Write("\" class=\"");
                @__w.Write(LS.General.getSubclass("AWSNetwork"));
                @__w.Write("\">Network</a>\n                        </td>\n                        <td>\n" +
                        "                            <td>\n                                <span class=\"small\">\n" +
                        "                                    <img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/awsinterfaces.gif\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></sp" +
                        "an>\n                                <a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Asset/Aws/AwsConfig.aspx?maindet=awsinstance&amp;subdet=awsinterfaces&amp;cfgname=aws&amp" +
                        ";Title=Interfaces");
                @__w.Write(HttpUtility.HtmlEncode(vars));
                @__w.Write("\" class=\"");
                @__w.Write(LS.General.getSubclass("AWSinterfaces"));
                @__w.Write("\">Interfaces</a>\n                            </td>\n                            <td>\n" +
                        "                                <span class=\"small\">\n" +
                        "                                    <img src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/awsVolumes.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></span" +
                        ">\n                                <a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Asset/Aws/AwsConfig.aspx?maindet=awsinstance&amp;subdet=awsVolumes&amp;cfgname=aws&amp;Tit" +
                        "le=Volumes");
                @__w.Write(HttpUtility.HtmlEncode(vars));
                @__w.Write("\" class=\"");
                @__w.Write(LS.General.getSubclass("AWSVolumes"));
                @__w.Write("\">Volumes</a>\n                            </td>\n                            <td>\n" +
                        "                                <span class=\"small\">\n                                    <im" +
                        "g src=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("images/awsSecurities.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></s" +
                        "pan>\n                                <a href=\"");
                @__w.Write(LS.General.PathPrefix());
                @__w.Write("Asset/Aws/AwsConfig.aspx?maindet=awsinstance&amp;subdet=awsSecurityGroups&amp;cfgname=aw" +
                        "s&amp;Title=SecurityGroups");
                @__w.Write(HttpUtility.HtmlEncode(vars));
                @__w.Write("\" class=\"");
                @__w.Write(LS.General.getSubclass("AWSSecurityGroups"));
                @__w.Write("\">Security Groups</a>\n                            </td>\n                    </tr>" +
                        "\n                </table>\n            </td>\n        </tr>\n        ");
            }
            @__w.Write("\n    </table>\n    ");
            // Controls[0] is the AwsContent placeholder added in __BuildControlContent2, so the
            // content page's material renders after the menu table. Reordering the container's
            // children would render a different control here.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\n");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(asset_aws_aws_master @__ctrl) {
            // Nests this master inside ~/asset.master; because this runs from FrameworkInitialize,
            // the setting is in place before the page lifecycle events run.
            @__ctrl.MasterPageFile = "~/asset.master";
            // Registers builders for the parent's assethead and assetdetail regions; the parent
            // instantiates each one into its placeholder of that name.
            @__ctrl.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(@__BuildControlContent1)));
            @__ctrl.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Builds the tree right after base initialization, so the parent master and the
            // content templates exist before any lifecycle event.
            @__BuildControlTree(this);
        }
    }
}

#pragma warning restore 1591
