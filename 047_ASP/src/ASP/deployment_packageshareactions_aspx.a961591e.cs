namespace ASP {
    using ASP;
    using System;
    using System.Diagnostics;
    using System.Resources;
    using System.Security.Permissions;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.UI.PageParserFilter", "4.0.0.0")]
    public class deployment_packageshareactions_aspx : global::deployment_PackageShareActions, System.Web.IHttpHandler {
        
        private static bool __initialized;
        
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public deployment_packageshareactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/deployment/PackageShareActions.aspx";
            if ((ASP.deployment_packageshareactions_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/deployment/PackageShareActions.aspx";
                dependencies[1] = "~/deployment/PackageShareActions.aspx.cs";
                ASP.deployment_packageshareactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.deployment_packageshareactions_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlpackagesharefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.packagesharefrm = @__ctrl;
            @__ctrl.ID = "packagesharefrm";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderpackagesharefrm));
            return @__ctrl;
        }
        
        private void __Renderpackagesharefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n        <table>\n            <tr>\n                <td><label>Default package share</label></td>" +
                    "\n                <td><input id=\"packageShareTxt\" name=\"share\" style=\"width:2" +
                    "50px\" class=\"smallLeftMargin stylish nospecialsigns\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlAttributeEncode(this.PackageShare["DefaultPackageShare"].ToString())));
            __w.Write("\" spellcheck=\"false\" required data-cy=\"deployments-securityoptions-defaultpackages" +
                    "hare-folder\"/></td>\n                <td>&nbsp;</td>\n            </tr>\n            <" +
                    "tr>\n                <td><label>Share username</label></td>" +
                    "\n                <td><input id=\"txtshareusername\" name=\"name\" style=\"width:2" +
                    "50px\" class=\"smallLeftMargin stylish nospecialsigns\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlAttributeEncode(this.PackageShare["DefaultShareUsername"].ToString())));
            __w.Write("\" spellcheck=\"false\" required data-cy=\"deployments-securityoptions-defaultpackages" +
                    "hare-username\"/></td>\n                <td>&nbsp;</td>\n            </tr>\n      " +
                    "      <tr>\n                <td><label>Share password</label></td>" +
                    "\n                \n                <td><input style=\"display: none\"/><input type" +
                    "=\"password\" id=\"sharePasswordTxt\" name=\"password\" style=\"width:250px\" class=\"smallLeft" +
                    "Margin stylish\" value=\"");
            if ((this.PasswordEmpty != true)) {
                base.Response.Write("*****");
            }
            __w.Write("\" spellcheck=\"false\" autocomplete=\"off\" required data-cy=\"deployments-security" +
                    "options-defaultpackageshare-password\"/></td>\n                <td class=\"frmerrorcon" +
                    "tainer\">\n                    <input type=\"checkbox\" class=\"togglePasswordMode\" id=" +
                    "\"togglepassword\"/>\n                    <label for=\"togglepassword\">Show password</label>" +
                    "\n                </td>\n            </tr>\n        </table>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControleditPackageShare() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.editPackageShare = @__ctrl;
            @__ctrl.ID = "editPackageShare";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RendereditPackageShare));
            return @__ctrl;
        }
        
        private void __RendereditPackageShare(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n        <table>\n            <tr>\n                <td><label>Package Share<" +
                    "/label></td>\n                <td><input id=\"sharePackage\" name=\"sharePackage\" st" +
                    "yle=\"width:250px\" class=\"smallLeftMargin stylish nospecialsigns\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlAttributeEncode(this.CurrentIPLocation["packageShare"].ToString())));
            __w.Write("\" spellcheck=\"false\" required /></td>\n                <td>&nbsp;</td>\n       " +
                    "     </tr>\n            <tr>\n                <td><label>Share Username</label></td>" +
                    "\n                <td><input id=\"shareUsername\" name=\"shareUsername\" style=" +
                    "\"width:250px\" class=\"smallLeftMargin stylish nospecialsigns\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlAttributeEncode(this.CurrentIPLocation["shareUsername"].ToString())));
            __w.Write("\" spellcheck=\"false\" required /></td>\n                <td>&nbsp;</td>\n      " +
                    "      </tr>\n            <tr>\n                <td><label>Share Password</label></td>" +
                    "\n                \n                <td><input style=\"display: none\"/><input t" +
                    "ype=\"password\" id=\"sharePassword\" name=\"sharePassword\" style=\"width:250px\" class=" +
                    "\"smallLeftMargin stylish\" value=\"");
            if ((this.PasswordEmpty != true)) {
                base.Response.Write("*****");
            }
            __w.Write("\" spellcheck=\"false\" autocomplete=\"off\" required/></td>\n                <td" +
                    " class=\"frmerrorcontainer\">\n                    <input type=\"checkbox\" class=\"to" +
                    "gglePasswordMode\" id=\"togglepassword\"/>\n                    <label for=\"togglepassw" +
                    "ord\">Show password</label>\n                </td>\n            </tr>\n        </table>\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(ASP.deployment_packageshareactions_aspx @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.__BuildControlpackagesharefrm();
            @__parser = (System.Web.UI.IParserAccessor)(@__ctrl);
            @__parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            __ctrl2 = this.__BuildControleditPackageShare();
            @__parser.AddParsedSubObject(__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            if (((base.Request["action"] == "editshare") 
                        && (base.IsPostBack != true))) {
                __w.Write("\n<script type=\"text/javascript\">\n    $(\"#packagesharefrm .togglePasswordM" +
                        "ode\").change(function (event) {\n        var id = \"sharePasswordTxt\";\n       " +
                        " var text = $(\"#\" + id).val().replace(/\\'/g, '&#39;');\n        if ($(\"#\" + id)" +
                        ".prop(\"type\") == \"password\") {\n            if (text == \"*****\") text = \"\";" +
                        "\n            $(\"#\" + id).after('<input type=\"text\"  id=\"sharePasswordTxt\" nam" +
                        "e=\"password\" style=\"width:250px\" class=\"smallLeftMargin stylish\" value=\"' + te" +
                        "xt + '\" spellcheck=\"false\" autocomplete=\"off\" required/>');\n            $(\"#" +
                        "\" + id).remove();\n        } else if ($(\"#\" + id).prop(\"type\") == \"text\") {\n " +
                        "           $(\"#\" + id).after('<input type=\"password\"  id=\"sharePasswordTxt\" n" +
                        "ame=\"password\" style=\"width:250px\" class=\"smallLeftMargin stylish\" value=\"' +" +
                        " text + '\" spellcheck=\"false\" autocomplete=\"off\" required/>');\n            $" +
                        "(\"#\" + id).remove();\n        } else {\n            CustomAlert(\"error sho" +
                        "wing/hiding password\", \"Error\", \"error\");\n        }\n    });\n</script>" +
                        "\n");
                parameterContainer.Controls[0].RenderControl(__w);
                __w.Write("\n");
            }
            else {
                if ((((base.Request["action"] ?? string.Empty).ToLowerInvariant() == "editsharelocation") 
                            && (base.IsPostBack != true))) {
                    __w.Write("\n    <script type=\"text/javascript\">\n        $(\"#editPackageShare .togg" +
                            "lePasswordMode\").change(function (event) {\n            var id = \"sharePa" +
                            "ssword\";\n            var text = $(\"#\" + id).val().replace(/\\'/g, '&#39;'" +
                            ");\n            if ($(\"#\" + id).prop(\"type\") == \"password\") {\n              " +
                            "  if (text == \"*****\") text = \"\";\n                $(\"#\" + id).after('<in" +
                            "put type=\"text\"  id=\"sharePassword\" name=\"sharePassword\" style=\"width:250px" +
                            "\" class=\"smallLeftMargin stylish\" value=\"' + text + '\" spellcheck=\"false\"" +
                            " autocomplete=\"off\" required/>');\n                $(\"#\" + id).remove();" +
                            "\n            } else if ($(\"#\" + id).prop(\"type\") == \"text\") {\n             " +
                            "   $(\"#\" + id).after('<input type=\"password\"  id=\"sharePassword\" name=\"shar" +
                            "ePassword\" style=\"width:250px\" class=\"smallLeftMargin stylish\" value=\"' + t" +
                            "ext + '\" spellcheck=\"false\" autocomplete=\"off\" required/>');\n            " +
                            "    $(\"#\" + id).remove();\n            } else {\n                CustomAler" +
                            "t(\"error showing/hiding password\", \"Error\", \"error\");\n            }\n " +
                            "       });\n    </script>\n\n    ");
                    parameterContainer.Controls[1].RenderControl(__w);
                    __w.Write("\n");
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.deployment_packageshareactions_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 2054755767;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
