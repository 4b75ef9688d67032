namespace ASP {
    
    
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using LS;
    
    
    public class asset_sccm_sccm_master : global::Asset_SCCM_Sccm {
        
        private global::System.Web.UI.ITemplate __Template_SccmContent;

        private static bool __initialized;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_sccm_sccm_master() {
            this.AppRelativeVirtualPath = "~/Asset/SCCM/Sccm.master";
            if ((global::ASP.asset_sccm_sccm_master.__initialized == false)) {
                global::ASP.asset_sccm_sccm_master.__initialized = true;
            }
            this.ContentPlaceHolders.Add("sccmcontent");
        }

        [global::System.Web.UI.TemplateContainerAttribute(typeof(global::System.Web.UI.MasterPage))]
        [global::System.Web.UI.TemplateInstanceAttribute(global::System.Web.UI.TemplateInstance.Single)]
        public virtual global::System.Web.UI.ITemplate Template_SccmContent {
            get {
                return this.__Template_SccmContent;
            }
            set {
                this.__Template_SccmContent = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent1(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ContentPlaceHolder @__BuildControlSccmContent() {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            SccmContent = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "SccmContent";
            if ((this.ContentTemplates != null)) {
                this.__Template_SccmContent = ((System.Web.UI.ITemplate)(this.ContentTemplates["SccmContent"]));
            }
            if ((this.__Template_SccmContent != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_SccmContent);
            }
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlContent2(global::System.Web.UI.Control __ctrl) {
            global::System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1 = @__BuildControlSccmContent();
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        
        private void __RenderContent2(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
            __w.Write("\n    ");
            
                string _mac = Request["mac"];
                string _onlysccm = String.IsNullOrEmpty(Request["onlySCCM"]) ? "" : "&onlySCCM=1";

                Server.Execute(General.PathPrefix() + "HardwareConfigMenu.aspx?assetId=" + Request["AssetID"] + "&win=" + Request["win"] + "&lin=" + Request["lin"] + "&maindet=sccm&mac=" + _mac + _onlysccm);

                var _configPage = General.PathPrefix() + "Asset/SCCM/SccmConfig.aspx?AssetID=" + HttpUtility.UrlEncode(Request["assetid"]) + "&maindet=" + Request["maindet"] + "&win=" + Request["win"] + "&lin=" + Request["lin"] + "&mac=" + _mac + _onlysccm;
                var _sccmcontroller = new LS.Controllers.Sccm.SccmController(new LS.DAL.SccmRepository());
                var _sccmserver = _sccmcontroller.GetSccmServerByAssetId(int.Parse(Request["assetid"]));
            
            __w.Write("\n\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\n        " +
                    "<tr>\n            <td align=\"left\" valign=\"top\">\n                <table bor" +
                    "der=\"0\" cellpadding=\"1\" cellspacing=\"2\">\n                    <tr>\n          " +
                    "              <td><span class=\"small\">\n                            <img src=" +
                    "\"");
            
            __w.Write(General.PathPrefix());
            
            __w.Write("images/sccm16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></span>" +
                    "<a href=\"");
            
            __w.Write(System.Web.HttpUtility.HtmlEncode(_configPage));

            __w.Write("&amp;subdet=generalSccmInfo&amp;Title=SCCM : General Info\" class=\"");

__w.Write(General.getSubclass("generalsccminfo"));

            __w.Write("\">General info</a></td>\n                        ");

if (_sccmserver != null){
            
            __w.Write("\n                        <td><span class=\"small\">\n                            <" +
                    "img src=\"");

__w.Write(General.PathPrefix());

            __w.Write("images/sccm16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></sp" +
                    "an><a href=\"");

__w.Write(System.Web.HttpUtility.HtmlEncode(_configPage));

            __w.Write("&amp;subdet=sccmSites&amp;Title=SCCM : Sites\" class=\"");

__w.Write(General.getSubclass("sccmsites"));

            __w.Write("\">Sites</a></td>\n                        ");

}
            
            __w.Write("\n                        <td><span class=\"small\">\n                            <i" +
                    "mg src=\"");

__w.Write(General.PathPrefix());

            __w.Write("images/software.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /></sp" +
                    "an><a href=\"");

__w.Write(System.Web.HttpUtility.HtmlEncode(_configPage));

            __w.Write("&amp;subdet=sccmSoftware&amp;Title=SCCM : Software\" class=\"");

__w.Write(General.getSubclass("sccmsoftware"));

            __w.Write("\">Software</a></td>\n                        <td><span class=\"small\">\n       " +
                    "                     <img src=\"");

__w.Write(General.PathPrefix());

            __w.Write("images/networkclient.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /" +
                    "></span><a href=\"");

__w.Write(System.Web.HttpUtility.HtmlEncode(_configPage));

            __w.Write("&amp;subdet=sccmNetworkAdapterInfo&amp;Title=SCCM : Network adapter info\" class=\"");

__w.Write(General.getSubclass("sccmnetworkadapterinfo"));

            __w.Write("\">Network adapter info</a></td>\n                    </tr>\n                " +
                    "</table>\n            </td>\n        </tr>\n    </table>\n    ");

parameterContainer.Controls[0].RenderControl(__w);

            __w.Write("\n");

        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.asset_sccm_sccm_master @__ctrl) {
            @__ctrl.MasterPageFile = "~/asset.master";
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }
    }
}
