/*
 * Serves the quick search. It reads the search text q, checks a permission and runs the
 * web50fullsearch stored procedure with a starts-with pattern and a contains pattern. It then
 * lists the returned rows as links to goto.aspx inside the main master page. A single hit skips
 * the list and redirects straight to that row's goto.aspx target. All the work happens at render
 * time: __BuildControlTree registers a HeadContent template that writes a script include and a
 * MainContent template whose render delegate runs the query and writes the results table.
 * FrameworkInitialize builds that tree and attaches the shared file-dependency list.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    public class quicksearch_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// The first constructor call sets this flag, so the static dependency list is built once
        /// and shared by every instance.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public quicksearch_aspx() {
            string[] dependencies;
            // There are only three dependencies because the page derives directly from Page and
            // has no code file. All of its logic sits in the render methods below.
            this.AppRelativeVirtualPath = "~/quicksearch.aspx";
            if ((global::ASP.quicksearch_aspx.@__initialized == false)) {
                dependencies = new string[3];
                dependencies[0] = "~/quicksearch.aspx";
                dependencies[1] = "~/main.master";
                dependencies[2] = "~/main.master.cs";
                global::ASP.quicksearch_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.quicksearch_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Gives typed access to the current user's profile by casting Context.Profile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means handler methods such as Page_Load are not wired up by name, so the
        /// page does its work during rendering instead.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Gives a typed view of the running application object. The cast throws if the application
        /// object is not a global_asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTitle1(global::System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderTitle1));
        }
        
        private void @__RenderTitle1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\n    <script src=\"");
            
            #line 17 "..\..\quicksearch.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The version value is HTML-encoded and appended as the script URL's query string, so
            // a new version value produces a new URL for the same JSON2.js file.
            @__w.Write("js/JSON2.js?");
            
            #line 17 "..\..\quicksearch.aspx"
            @__w.Write(HttpUtility.HtmlEncode(LS.General.GetWebversion(false)));
            
            #line default
            #line hidden
            @__w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\n    ");
            
            #line 23 "..\..\quicksearch.aspx"
            // The permission check runs before the search text is read or the database is queried.
            LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Reports_Configurations_View);
            
            #line default
            #line hidden
            @__w.Write("\n    ");
            
            #line 25 "..\..\quicksearch.aspx"
            
                DataTable dt;
                
            // Request["q"] looks in the query string, the form, cookies and server variables in
            // turn. A missing or empty value skips the search and leaves an empty table, so the
            // page shows 0 items found and no rows.
            if (Request["q"] != null && Request["q"] != "")
                    {
                
            // For q=abc, @q gets abc% and @qf gets %abc%.
            string q = Request["q"] + "%";
                        string qf = "%" + Request["q"] + "%";
                        dt = LS.DB.ExecuteObject("web50fullsearch", true, LS.DB.NewDBParameter("@q", q),LS.DB.NewDBParameter("@qf",qf));
                        
                    }
                
            else
                        dt = new DataTable();

                // This row counter starts at 1 and is used only for the alternating row class.
                int i = 1;

                // With exactly one hit, the user goes straight to goto.aspx. Response.Redirect
                // with one argument ends the response, so the results table below is never
                // rendered. The s and l values are URL-encoded, while t is inserted as is. Unlike
                // the links below, this URL has no PathPrefix, so it resolves relative to the
                // current page.
                if (dt.Rows.Count==1)
                {
                    DataRow gookdr = dt.Rows[0];
                    Response.Redirect("goto.aspx?s="+HttpUtility.UrlEncode(gookdr["searchfield"].ToString())+"&t="+gookdr["type"]+"&l="+HttpUtility.UrlEncode(gookdr["line1"].ToString()));
                }
            
            #line default
            #line hidden
            @__w.Write("\n  <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n      <tr>\n        <td height=\"100%\" valign=\"top\" id=\"configcontenttable\"><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n          <tr>\n            <td class=\"tabheader\">Results for search &quot;");
            
            #line 47 "..\..\quicksearch.aspx"
            // The search text is echoed HTML-encoded. When q is absent, nothing is written and the
            // quotes stay empty.
            @__w.Write(HttpUtility.HtmlEncode(Request["q"]));
            
            #line default
            #line hidden
            @__w.Write("&quot; -\n                    ");
            
            #line 48 "..\..\quicksearch.aspx"
            @__w.Write(dt.Rows.Count);
            
            #line default
            #line hidden
            @__w.Write("\n                    items found</td>\n          </tr>\n          <tr>\n            <td><table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n              ");
            
            #line 52 "..\..\quicksearch.aspx"
            foreach (DataRow row in dt.Rows) { 
            
            #line default
            #line hidden
            @__w.Write("\n              <tr ");
            
            #line 53 "..\..\quicksearch.aspx"
            // i is 1 for the first row, so the second, fourth and other even rows get class ne,
            // which gives the rows alternating styles.
            if ((i % 2 == 0)){ 
            
            #line default
            #line hidden
            @__w.Write("class=\"ne\" ");
            
            #line 53 "..\..\quicksearch.aspx"
            } 
            
            #line default
            #line hidden
            @__w.Write(">\n                <td width=\"24\" height=\"24\" align=\"right\" valign=\"top\" class=\"lijntje\"><a href=\"");
            
            #line 54 "..\..\quicksearch.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Each result row repeats the same goto.aspx link three times: on the image, the first
            // line and the second line. The link uses searchfield as s, type as t and line1 as l.
            // s and l are URL-encoded and t is HTML-encoded.
            @__w.Write("goto.aspx?s=");
            
            #line 54 "..\..\quicksearch.aspx"
            @__w.Write(System.Web.HttpUtility.UrlEncode(row["searchfield"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("&amp;t=");
            
            #line 54 "..\..\quicksearch.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["type"]));
            
            #line default
            #line hidden
            @__w.Write("&amp;l=");
            
            #line 54 "..\..\quicksearch.aspx"
            @__w.Write(System.Web.HttpUtility.UrlEncode(row["line1"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\"> <img src=\"");
            
            #line 54 "..\..\quicksearch.aspx"
            // The thumbnail and the numeric type choose the icon. Convert.ToInt32 throws if type
            // is DBNull or not a number, which stops the page from rendering.
            @__w.Write(LS.General.MakeSearchImageOk(row["thumbnail"].ToString(), Convert.ToInt32(row["type"])));
            
            #line default
            #line hidden
            @__w.Write("\" border=\"0\" /></a></td>\n                <td valign=\"top\" class=\"lijntje\"><a href=\"");
            
            #line 55 "..\..\quicksearch.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("goto.aspx?s=");
            
            #line 55 "..\..\quicksearch.aspx"
            @__w.Write(System.Web.HttpUtility.UrlEncode(row["searchfield"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("&amp;t=");
            
            #line 55 "..\..\quicksearch.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["type"]));
            
            #line default
            #line hidden
            @__w.Write("&amp;l=");
            
            #line 55 "..\..\quicksearch.aspx"
            @__w.Write(System.Web.HttpUtility.UrlEncode(row["line1"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\" class=\"clicklink\"> ");
            
            #line 55 "..\..\quicksearch.aspx"
            // The first line's text comes from MakeLineok, which receives both line1 and the raw
            // search text.
            @__w.Write(LS.General.MakeLineok(row["line1"].ToString(), Request["q"]));
            
            #line default
            #line hidden
            @__w.Write("\n                  ");
            
            #line 56 "..\..\quicksearch.aspx"
 // Only for type 4, the Thumbnail value is shown in brackets after the first line, unless it
 // equals line1. The names Type and Thumbnail differ in case from type and thumbnail above.
 // DataRow lookup by column name ignores case here, so both spellings reach the same columns.
 if (row["Type"].ToString() == "4" && row["line1"].ToString() != row["Thumbnail"].ToString()){ 
            
            #line default
            #line hidden
            @__w.Write("&nbsp;<span class=\"sml\">(");
            
            #line 56 "..\..\quicksearch.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Thumbnail"]));
            
            #line default
            #line hidden
            @__w.Write(")</span>");
            
            #line 56 "..\..\quicksearch.aspx"
 } 
            
            #line default
            #line hidden
            @__w.Write("</a>&nbsp;<br />\n                  <span class=\"sml\"><a href=\"");
            
            #line 57 "..\..\quicksearch.aspx"
            @__w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            @__w.Write("goto.aspx?s=");
            
            #line 57 "..\..\quicksearch.aspx"
            @__w.Write(System.Web.HttpUtility.UrlEncode(row["searchfield"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("&amp;t=");
            
            #line 57 "..\..\quicksearch.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["type"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("&amp;l=");
            
            #line 57 "..\..\quicksearch.aspx"
            @__w.Write(System.Web.HttpUtility.UrlEncode(row["line1"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\"> ");
            
            #line 57 "..\..\quicksearch.aspx"
            // line2 is HTML-encoded and shown in small text as the third link.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["line2"]));
            
            #line default
            #line hidden
            @__w.Write("</a>&nbsp;</span></td>\n              </tr>\n              ");
            
            #line 59 "..\..\quicksearch.aspx"
// i advances once per row at the end of the loop body, which keeps the even/odd test above in step
// with the rows.
i++; } 
            
            #line default
            #line hidden
            @__w.Write("\n            </table></td>\n          </tr>\n        </table></td>\n      </tr>\n    </table>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.quicksearch_aspx @__ctrl) {
            // The page title is left empty, and the master path is relative to the application
            // root through ~.
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/main.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;

            #line 3 "..\..\quicksearch.aspx"
            
            this.InitializeCulture();

            #line default
            #line hidden

            #line 17 "..\..\quicksearch.aspx"
            
            // HeadContent gets the script include and MainContent gets the results. Both keys must
            // match ContentPlaceHolder ids in main.master, and the search runs only when the
            // MainContent template renders.
            System.Web.UI.ITemplate __title1_template = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlTitle1));
            @__ctrl.AddContentTemplate("HeadContent", __title1_template);

            #line default
            #line hidden

            #line 23 "..\..\quicksearch.aspx"
            
            System.Web.UI.ITemplate __content2_template = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2));
            @__ctrl.AddContentTemplate("MainContent", __content2_template);

            #line default
            #line hidden
            @__ctrl.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n"));
            @__ctrl.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Base setup runs first, then the control tree with its two templates is built, then
            // the shared dependency list is attached.
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.quicksearch_aspx.@__fileDependencies);

            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -598591119;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
