/*
 * Renders the scan server's status as a small HTML fragment: an "unavailable" notice, an
 * in-progress or queued animation, or an idle icon. Serverdown, Inprogress and Placeinqueue come
 * from the scanstatus base class. Rendering checks website access first and sends no-cache
 * headers. It then tests those values in a fixed order and stops at the first match, marking the
 * element rel="1" while work is running or queued and rel="0" otherwise.
 */
namespace ASP
{
    #line 1 "scanstatus.aspx"
    
    #line default
    #line hidden
    
    /// <summary>
    /// Requires session state and inherits from scanstatus the status members it renders.
    /// </summary>
    public class scanstatus_aspx : global::scanstatus, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public scanstatus_aspx()
        {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/scanstatus.aspx";
            if ((ASP.scanstatus_aspx.@__initialized == false))
            {
                // Both the markup and scanstatus.aspx.cs are registered, so a change to either
                // file is tracked against this page.
                dependencies = new string[2];
                dependencies[0] = "~/scanstatus.aspx";
                dependencies[1] = "~/scanstatus.aspx.cs";
                ASP.scanstatus_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.scanstatus_aspx.@__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(ASP.scanstatus_aspx @__ctrl)
        {
            // Sets UTF-8 as the response encoding and turns off view state and event validation,
            // since the fragment has no postback fields.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
#line 5 "scanstatus.aspx"
            // Access is checked before any header or markup is written.
            LS.General.CheckWebsiteAccess();

#line default
#line hidden
            
#line 6 "scanstatus.aspx"
                     
this.Response.CacheControl = "no-cache";
this.Response.AddHeader("Pragma", "no-cache");
this.Response.Expires = -1;

 // When Serverdown is true, only the red unavailable span is written.
 if(!Serverdown)
 {

 // In-progress takes priority over any queue position, and the early return stops all further
 // output.
 if(Inprogress == true)
 {

 
#line default
#line hidden
            @__w.Write("\n<img src=\"");
            
#line 16 "scanstatus.aspx"
 @__w.Write(LS.General.PathPrefix()); 
            
#line default
#line hidden
            @__w.Write("images/scanning.gif\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"1\"/> Scan i" +
                    "n progress\n  \n   ");
            
#line 18 "scanstatus.aspx"
 

 return;}

 // Any queue value whose text is not "0" counts as queued, so 3 renders "Queued: 3", while 0 falls
 // through to the idle icon.
 if(Placeinqueue.ToString() != "0")
 {

 
#line default
#line hidden
            @__w.Write("\n  <img src=\"");
            
#line 23 "scanstatus.aspx"
 @__w.Write(LS.General.PathPrefix()); 
            
#line default
#line hidden
            @__w.Write("images/scanning.gif\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"1\"/> Queued" +
                    ": ");
            
#line 23 "scanstatus.aspx"
                                                                                              @__w.Write(System.Web.HttpUtility.HtmlEncode(Placeinqueue)); 
            
#line default
#line hidden
            @__w.Write("\n      ");
            
#line 24 "scanstatus.aspx"
 

 return;}

 

 
#line default
#line hidden
            @__w.Write("\n      <img src=\"");
            
#line 29 "scanstatus.aspx"
 @__w.Write(LS.General.PathPrefix()); 
            
#line default
#line hidden
            // The idle icon with rel="0" appears only when the server is up, not scanning and not
            // queued.
            @__w.Write("images/idle.png\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"0\"/>");
            
#line 29 "scanstatus.aspx"
                                                                                            
}

 else
 { 
            
#line default
#line hidden
            // Marked rel="0" like the idle state, so an unavailable server is not shown as busy.
            @__w.Write("<span class=\"rred\" rel=\"0\">Scanserver unavailable</span>");
            
#line 33 "scanstatus.aspx"
 } 
            
#line default
#line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.scanstatus_aspx.@__fileDependencies);
            // Turns on request validation, so later reads of the query string, form or cookies
            // throw HttpRequestValidationException if they hold potentially dangerous markup.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            return 2103191765;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
