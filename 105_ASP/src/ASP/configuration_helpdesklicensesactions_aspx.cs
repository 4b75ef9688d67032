/*
 * Serves a configuration popup that shows one of four small forms, chosen by the request's
 * "action" value: enter an agent license key, edit one with the current key filled in, add an API
 * key, or edit an API key whose description and key are read from the database by the request's
 * "id" value. FrameworkInitialize builds the control tree: the four HtmlForm children are added to
 * the page in a fixed order, and the page's render delegate picks one child by index. The order in
 * __BuildControlTree must therefore match the indices 0–3 used in __Render__control1. Forms 1 and
 * 3 hold fixed markup, while forms 2 and 4 write theirs at render time so they can insert values.
 * On a postback none of the branches match, so the page writes no markup.
 */
namespace ASP {
    using System;
    using System.Web.Profile;
    
    
    /// <summary>
    /// Form1 through Form4 and agentKey are not declared here, so they come from the base class;
    /// the builders below assign the forms to them.
    /// </summary>
    public class configuration_helpdesklicensesactions_aspx : global::hdconfig_HelpdeskLicenses_HelpdeskLicensesActions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first instance constructed, so the dependency list is built once and later
        /// instances reuse the stored result.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped form of the .aspx and .aspx.cs paths, which FrameworkInitialize passes
        /// to AddWrappedFileDependencies on every request.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public configuration_helpdesklicensesactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/HelpdeskLicensesActions.aspx";
            if ((global::ASP.configuration_helpdesklicensesactions_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/configuration/HelpdeskLicensesActions.aspx";
                dependencies[1] = "~/configuration/HelpdeskLicensesActions.aspx.cs";
                global::ASP.configuration_helpdesklicensesactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_helpdesklicensesactions_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n" +
                        "        <table>\n" +
                        "            <tr>\n" +
                        "                <td valign=\"top\"><label>Key: </label></td>\n" +
                        "                <td><textarea id=\"licensekey\" name=\"licensekey\" spellcheck=\"false\" cols=\"70\" rows=\"10\" class=\"required\"></textarea></td>\n" +
                        "            </tr>\n" +
                        "        </table>\n" +
                        "   "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form2 = @__ctrl;
            @__ctrl.ID = "Form2";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderForm2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the edit form directly rather than from child controls, so agentKey can be placed
        /// inside the textarea.
        /// </summary>
        private void @__RenderForm2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n" +
                    "        <table>\n" +
                    "            <tr>\n" +
                    "                <td valign=\"top\"><label>Key: </label></td>\n" +
                    "                <td><textarea id=\"licensekey\" name=\"licensekey\" cols=\"70\" rows=\"10\" class=\"required\" spellcheck=\"false\">");
            // HTML-encoding keeps the key inside the textarea: "a<b&c" is written as
            // "a&lt;b&amp;c", so characters in the key cannot close the element or add markup.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(agentKey));
            @__w.Write("</textarea></td>\n" +
                    "            </tr>\n" +
                    "        </table>\n" +
                    "   ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm3() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form3 = @__ctrl;
            @__ctrl.ID = "Form3";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n" +
                        "        <table>\n" +
                        "            <tr>\n" +
                        "                <td><label>Description: </label></td>\n" +
                        "                <td><input type=\"text\" id=\"description\" name=\"description\" style=\"width: 360px;\" class=\"required\"/></td>\n" +
                        "            </tr>\n" +
                        "            <tr>\n" +
                        "                <td><label>Key: </label></td>\n" +
                        "                <td><input type=\"password\" id=\"apikey\" name=\"apikey\" class=\"required\" spellcheck=\"false\" autocomplete=\"off\"/></td>\n" +
                        "            </tr>\n" +
                        "        </table>\n" +
                        "   "));
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm4() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form4 = @__ctrl;
            @__ctrl.ID = "Form4";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderForm4));
            return @__ctrl;
        }
        
        /// <summary>
        /// Reads the API key row while rendering, so the query runs only when the editapikey branch
        /// renders this form.
        /// </summary>
        private void @__RenderForm4(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\n" +
                    "        ");

    // The id is bound as the named parameter @p1, not spliced into the SQL text. The id must match
    // a row: only the first returned row is used, and an empty result makes Rows[0] throw.
    System.Data.DataRow row = LS.DB.ExecuteDataset("SELECT * FROM tsysApiKeys WHERE [keyid] = @p1", LS.DB.NewDBParameter("@p1", Request["id"])).Rows[0];

            @__w.Write("\n" +
                    "        <table>\n" +
                    "            <tr>\n" +
                    "                <td><label>Description: </label></td>\n" +
                    "                <td><input type=\"text\" id=\"description\" name=\"description\" style=\"width: 360px;\" class=\"required\" value=\"");
            // Convert.ToString turns a DBNull description into an empty string. Attribute encoding
            // escapes quotes, so a description such as 5" screen cannot end the value attribute
            // early.
            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(Convert.ToString(row["description"])));
            @__w.Write("\"/></td>\n" +
                    "            </tr>\n" +
                    "            <tr>\n" +
                    "                <td><label>Key: </label></td>\n" +
                    "                <td><input type=\"password\" id=\"apikey\" name=\"apikey\" class=\"required\" spellcheck=\"false\" autocomplete=\"off\" value=\"");
            // The stored key is written into a password input with the same attribute encoding, so
            // it is present in the page source while being masked on screen.
            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(Convert.ToString(row["key"])));
            @__w.Write("\"/></td>\n" +
                    "            </tr>\n" +
                    "        </table>\n" +
                    "   ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(configuration_helpdesklicensesactions_aspx @__ctrl) {
            // View state is off, so nothing is carried between posts. Rendering depends only on
            // the current request's action and id values.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Culture is set up before any form is built, so the culture is already in place when
            // the forms are built and rendered.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1 = this.@__BuildControlForm1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The first child added becomes Controls[0], so this order fixes which index each
            // action renders.
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2 = this.@__BuildControlForm2();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3 = this.@__BuildControlForm3();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlForm @__ctrl4 = this.@__BuildControlForm4();
            @__parser.AddParsedSubObject(@__ctrl4);
            // From here on the page renders through __Render__control1, which chooses a form
            // itself instead of rendering all four children in turn.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The comparisons are exact and case-sensitive. When action is missing, Request
            // returns null and no branch matches. For example, action=editapikey on a first
            // request skips the first three tests and renders Controls[3], which is Form4.
            if (((Request["action"] == "addagentlicense") 
                        && (IsPostBack == false))) {
                // Only the add-agent-license branch emits this script, ahead of Form1, and it
                // targets the #licensekey textarea that Form1 contains.
                @__w.Write("\n" +
                        "    <script type=\"text/javascript\">\n" +
                        "        validateLicenseOnChange(\"#licensekey\");\n" +
                        "    </script>\n" +
                        "    ");
                // parameterContainer is the page itself, so Controls[0] is the form added first in
                // __BuildControlTree.
                parameterContainer.Controls[0].RenderControl(@__w);
                @__w.Write("    \n");
                // Each branch returns after rendering, so a request renders at most one form.
                return;
            }
            else {
                if (((Request["action"] == "editagentlicense") 
                            && (IsPostBack == false))) {
                    parameterContainer.Controls[1].RenderControl(@__w);
                    @__w.Write("    \n");
                    return;
                }
                else {
                    if (((Request["action"] == "addapikey") 
                                && (IsPostBack == false))) {
                        parameterContainer.Controls[2].RenderControl(@__w);
                        @__w.Write("    \n");
                        return;
                    }
                    else {
                        if (((Request["action"] == "editapikey") 
                                    && (IsPostBack == false))) {
                            // This is the last branch, so falling out of the if chain ends
                            // rendering with no output when nothing matched.
                            parameterContainer.Controls[3].RenderControl(@__w);
                            @__w.Write("    \n");
                        }
                    }
                }
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // The base setup runs first, then the control tree is built and the stored
            // dependencies are attached to this instance.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_helpdesklicensesactions_aspx.@__fileDependencies);
            // ValidateInput turns on request validation, so later reads of values such as
            // Request["action"] and Request["id"] are checked by ASP.NET.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // A fixed value that the framework uses to identify this page type.
            return 1652923420;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
