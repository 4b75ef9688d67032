/*
 * Renders the ~/Cache/AutoClosingRule.aspx page inside ~/Cache/Cache.master and prints automatic
 * closing rules from AutomaticClosingRuleController as HTML-encoded text. The constructor fills a
 * shared file dependency list once per type. FrameworkInitialize then builds the control tree,
 * attaches that list and enables request validation. Output comes from a render delegate on the
 * ContentPlaceHolder1 content control, which reads id from the request. A missing or zero id lists
 * every rule, and any other value shows that one rule or "Item not found".
 */
#pragma warning disable 1591

namespace ASP {
    using System;

    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using LS;
    using LS.Controllers;
    using System.Collections.Generic;
    using LS.Models.Helpdesk;

    
    public class cache_autoclosingrule_aspx : global::Cache_AutoClosingRule, System.Web.IHttpHandler {

        private static bool @__initialized;

        /// <summary>
        /// Shared by all instances of this page type; FrameworkInitialize reads it after a
        /// constructor has filled it.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public cache_autoclosingrule_aspx() {
            this.AppRelativeVirtualPath = "~/Cache/AutoClosingRule.aspx";
            if ((global::ASP.cache_autoclosingrule_aspx.@__initialized == false)) {
                string[] fileDependencies = new string[4];
                fileDependencies[0] = "~/Cache/AutoClosingRule.aspx";
                fileDependencies[1] = "~/Cache/Cache.master";
                fileDependencies[2] = "~/Cache/Cache.master.cs";
                fileDependencies[3] = "~/Cache/AutoClosingRule.aspx.cs";
                global::ASP.cache_autoclosingrule_aspx.@__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                // Set last, so if building the list throws, the flag stays false and the next
                // construction tries again.
                global::ASP.cache_autoclosingrule_aspx.@__initialized = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            // The content control gets a render delegate instead of child controls, so
            // __RenderContent1 writes its output whenever that control renders.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }

        /// <summary>
        ///__BuildControlContent1 的呈現方法
        ///</summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {

            #line 4 "c:\LS\Web\Cache\AutoClosingRule.aspx"

            @__w.Write("\n    ");

            // A missing id becomes "0". Non-numeric text throws FormatException, and values beyond
            // the Int32 range throw OverflowException. Example: ?id=12 yields 12.
            int id = int.Parse(Request["id"] ?? "0");
            Dictionary<int, AutomaticClosingRule> list = AutomaticClosingRuleController.GetClonedCachedAutomaticClosingRules();
            // Zero always means all rules, so a rule stored under key 0 only appears in the full
            // list.
            if (id == 0)
            {
                foreach (AutomaticClosingRule rule in list.Values)
                {
                    // Encoding runs before the newline swap, so the added tags stay markup while
                    // the rule text is escaped: "A<B\nX" becomes "A&lt;B</br>X".
                    Response.Write(HttpUtility.HtmlEncode(rule.ToString()).Replace("\n", "</br>"));
                    // Each rule is followed by an underscore separator and two breaks; an empty
                    // dictionary writes nothing in this loop.
                    Response.Write("__________________________________");
                    Response.Write("</br></br>");
                }
            }
            else if (list.ContainsKey(id))
                Response.Write(HttpUtility.HtmlEncode(list[id].ToString()).Replace("\n", "</br>"));
            else
                Response.Write("Item not found");

            }

        /// <summary>
        ///BuildTree - 建置控制項結構。
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.cache_autoclosingrule_aspx @__ctrl) {
            
            #line 1 "c:\LS\Web\Cache\AutoClosingRule.aspx"
            
            #line default
            #line hidden
            
            #line 3 "c:\LS\Web\Cache\AutoClosingRule.aspx"
            @__ctrl.Title = "";
            
            #line default
            #line hidden
            
            #line 3 "c:\LS\Web\Cache\AutoClosingRule.aspx"
            @__ctrl.MasterPageFile = "~/Cache/Cache.master";
            
            #line default
            #line hidden
            
            #line 4 "c:\LS\Web\Cache\AutoClosingRule.aspx"
            @__ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 2 "c:\LS\Web\Cache\AutoClosingRule.aspx"

        this.InitializeCulture();
        
            
            #line default
            #line hidden
            
            #line 2 "c:\LS\Web\Cache\AutoClosingRule.aspx"
            // The builder runs later, when the master page instantiates ContentPlaceHolder1, and
            // it then calls __BuildControlContent1 on the new control.
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            
            #line default
            #line hidden
            
            #line 6 "c:\LS\Web\Cache\AutoClosingRule.aspx"
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n"));

            
            #line default
            #line hidden
        }
        
        /// <summary>
        ///FrameworkInitialize 方法的常式程式碼
        ///</summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Order matters: base setup comes first, then the tree and dependencies, then
            // validation before render code reads request data.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.cache_autoclosingrule_aspx.@__fileDependencies);
            // Later reads such as Request["id"] are checked for markup and throw
            // HttpRequestValidationException on a dangerous value.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant, the same one used by each page class here.
            return -1005266328;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
