/*
 * Serves the stylesheet for the first-run administrator-credentials screen through an ASP.NET page
 * whose whole response body is CSS text. The first instance built stores this page's own .aspx
 * path as a dependency in static fields. FrameworkInitialize then sets encoding, view state, event
 * validation and culture, registers __Render__control1 as the render delegate, and attaches the
 * stored dependencies. At render time that method sets a text/css content type and a seven-day
 * expiry. It then writes fixed rules, placing LS.General.PathPrefix() in front of the two
 * list-marker image paths so they resolve against the site's base path.
 */
namespace ASP {
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    using System;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    using System.Web.Profile;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    using System.Web.UI.WebControls.WebParts;
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    
    #line default
    #line hidden
    
    #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    using LS.Web.UI;
    
    #line default
    #line hidden
    
    
    #line 4 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
    
    #line default
    #line hidden
    
    
    /// <summary>
    /// Runs through the normal Page lifecycle. IReadOnlySessionState gives the handler read-only
    /// session access, and nothing on the render path reads the session at all.
    /// </summary>
    public class css_firstrun_admincredentials_css_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, 
        System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true once the first instance has filled __fileDependencies, so later instances
        /// reuse that object instead of rebuilding it.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list for ~/css/firstrun-admincredentials.css.aspx. It is
        /// shared by every instance and passed to AddWrappedFileDependencies in
        /// FrameworkInitialize, and it is null until the first constructor has run.
        /// </summary>
        private static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public css_firstrun_admincredentials_css_aspx() {
            string[] dependencies;
            // Tells the page framework where this handler's .aspx lives. The dependency entry
            // below names the same path, so the two strings must change together.
            this.AppRelativeVirtualPath = "~/css/firstrun-admincredentials.css.aspx";
            // Only an instance that finds the flag still false builds the dependency list; every
            // later instance skips straight past.
            if ((css_firstrun_admincredentials_css_aspx.__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/css/firstrun-admincredentials.css.aspx";
                // Wraps the one-entry virtual-path array into the form that
                // AddWrappedFileDependencies takes later, registering the source .aspx file as
                // something this page depends on.
                css_firstrun_admincredentials_css_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                css_firstrun_admincredentials_css_aspx.__initialized = true;
            }
        }
        
        #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
        /// <summary>
        /// Returns the request's profile typed as DefaultProfile; the cast throws if
        /// Context.Profile holds another type. The stylesheet output never reads it.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile {
            get {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        #line default
        #line hidden

        #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
        /// <summary>
        /// False means handlers such as Page_Load are not bound by name, so the output comes only
        /// from the render delegate set in __BuildControlTree.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        #line default
        #line hidden

        /// <summary>
        /// Auto-generated property.
        /// </summary>
        #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
protected global_asax ApplicationInstance {
            // Casts the running HttpApplication to global_asax so page code can reach its members.
            // An application object of any other type makes the cast throw.
            get {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }

        #line default
#line hidden

        
        /// <summary>
        /// FrameworkInitialize calls this with the page itself as __ctrl, so every setting below
        /// lands on this instance before any rendering.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(css_firstrun_admincredentials_css_aspx @__ctrl) {
            
            #line 3 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
            // Writes the response as UTF-8. The next two lines turn off view state and event
            // validation, because the page renders no form or controls for either of them to act
            // on.
            __ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 4 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
            __ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 5 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
            __ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            
            #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
            // Runs culture setup before the render delegate is registered, so any culture chosen
            // for the request is already set when the text is written.
            this.InitializeCulture();
            
            #line default
            #line hidden
            
            #line 1 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
            // Replaces child-control rendering: when the page renders, the framework calls
            // __Render__control1 with the response writer, and that call alone produces the body.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Writes the complete stylesheet, setting headers before any body text; parameterContainer
        /// is not read.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 6 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
 
    // A text/css Content-Type makes browsers accept the body as a stylesheet even though it comes
    // from an .aspx handler.
    HttpContext.Current.Response.AddHeader("Content-Type", "text/css");
    // Expires counts minutes: 10080 is 7 × 24 × 60, so clients may reuse a fetched copy for seven
    // days, and edits to these rules may not reach them before then.
    Response.Expires = 10080;

            
            #line default
            #line hidden
            
            #line 13 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
 
  
            
            #line default
            #line hidden
            
            #line 15 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
               
             
            
            #line default
            #line hidden
            
            #line 17 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 19 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 21 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 23 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 25 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 27 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 29 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 31 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
               
             
            
            #line default
            #line hidden
            
            #line 33 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 35 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 37 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 39 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 41 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 43 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
   
             
            
            #line default
            #line hidden
            
            #line 320 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
  
 

#line default
#line hidden
            
            #line 322 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
  
 

#line default
#line hidden
            // Fixed rules for the overlay, modal, buttons, inputs, password-requirement icons and
            // error text. In this verbatim string a doubled quote writes one quote, so
            // [type=""checkbox""] is emitted as [type="checkbox"]. The string stops inside url('
            // so that the next write supplies the path prefix.
            __w.Write(@"
#builtInCredentialsOverlay {
    background: rgb(0,0,0,0.7);
    position: fixed;
    top: 0;
    left: 0;
    height: 100%;
    width: 100%;
    display: flex;
    align-items: center;
    justify-content: center;
    z-index: 999999;
    color: #555555;
    font-weight: 200;
    line-height: normal;
    font-size: 16px;
}

#builtInCredentialsModal {
    background: #f4f4f4;
    border-radius: 4px;
    width: 830px;
    height: 715px;
    font-family: 'Segoe UI', Tahoma, Geneva, Verdana, sans-serif;
    padding: 30px;
    box-sizing: border-box;
    position: relative;
}

    #builtInCredentialsModal input,
    #builtInCredentialsModal textarea {
        outline: 0;
    }

.builtInCredentialsHeader {
    display: flex;
    justify-content: center;
}

    .builtInCredentialsHeader span {
        font-size: 24px;
        font-weight: normal;
    }

#builtInCredentialsModal_screen1 fieldset {
    border: 1px solid #d5d7d7;
    border-radius: 4px;
    width: 100%;
    font-size: 0.8em;
    padding: 15px;
}

#builtInCredentialsModal_screen2 fieldset,
#btnAdminCredentialSubmitKey_update fieldset {
    border: 1px solid #d5d7d7;
    border-radius: 4px;
    font-size: 0.8em;
    padding: 0px;
}

#builtInCredentialsOverlay fieldset legend {
    width: auto;
    margin-left: auto;
    margin-right: auto;
}

#builtInCredentialsOverlay fieldset > span,
#footerContainer_screen1 span {
    text-align: center;
    display: block;
}

#builtInCredentialsOverlay fieldset input:not([type=""checkbox""]),
#builtInCredentialsOverlay fieldset .orangeBtn,
#btnAdminCredentialSubmitKey,
#btnAdminCredentialSubmitKey_update {
    display: block;
    margin: 15px auto;
    text-align: center;
    width: 50%;
}

#btnContinue {
    display: block;
    margin: 15px auto;
    height: 30px;
    text-align: center;
    width: 50%;
}

.stylishbuiltInCredentialsOverlay {
    border: 1px solid rgb(175, 175, 175);
    border-radius: 4px;
    padding: 2px 7px;
    box-sizing: border-box;
}

::placeholder {
    color: #d5d7d7;
    opacity: 1; /* Firefox */
}

::-ms-input-placeholder { /* Microsoft Edge */
    color: #d5d7d7;
}

#submitKey_update fieldset {
    margin-top: 50px;
    margin-bottom: 10px;
    background-color: #ffffff;
}

#btnAdminCredentialSubmitKey,
#btnAdminCredentialSubmitKey_update {
    margin-top: 15px;
}

.orangeBtn {
    background-color: #ff8a00;
    color: #ffffff;
    border-color: #ff8a00;
    cursor: pointer;
    display: inline-block;
    padding: 8px 20px;
    line-height: 14px;
    border: solid 2px #F4F4F4 !important;
}

    .orangeBtn:hover {
        background: #ff9911;
        transition: all .5s;
        text-decoration: none;
    }

.disabledBtn {
    background: #ffad4d;
    border-color: #ffb55d;
}

.invalidInput {
    border: 1px solid #ff937f;
    box-shadow: 1px 1px 2px rgb(249, 161, 161);
}

.errorBlock {
    color: #ff0000;
    text-align: center;
    height: 18px;
    width: 100%;
    font-weight: 300;
}

#adminAccountUsername, #adminAccountPassword, #winUsername {
    border-radius: 4px;
    width: 250px;
    padding: 3px;
    margin-top: 5px;
    position: relative;
}

#showPasswordButton {
    margin-left: -40px;
    font-size: 10px;
    font-weight: bold;
    cursor: pointer;
    position: relative;
}

#passwordError, #usernameError, #winUsernameError, #globalAdminCredsError {
    font-weight: 400;
    color: #ff0000;
}
#winUsernameError {
    display: inline-block;
    max-width: 390px;
}

#globalAdminCredsError {
    max-height: 45px;
    float: left;
    overflow: hidden;
    margin-top: -5px;
}

.titles {
    font-weight: 500;
    color: #555555 !important;
}

.inputError {
    border-color: #ff0000;
    color:#ff0000;
}

#reqUppercaseImg, #reqLowercaseImg, #reqNumberImg, #reqLengthImg {
    width: 16px;
    height: 16px;
    margin-right: 5px;
}

.adminCredentialDiv {
    text-align: left; 
    color: #808080;
    width: 100%
}

li.reqError {
    list-style-image: url('");
            
            #line 241 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
                            // Puts the site path prefix into the li.reqError marker. If
                            // PathPrefix() returned "/hd/", the rule would read
                            // url('/hd/images/cross-circle.png').
                            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Closes the reqError rule and opens li.reqOk up to its own url(', again leaving the
            // path for the next write. In this regular string \' writes a single quote and \r\n a
            // line break.
            __w.Write("images/cross-circle.png\');\r\n    color: #ff0000;\r\n}\r\n\r\nli.reqOk {\r\n    list-" +
                    "style-image: url(\'");
            
            #line 246 "K:\Templates\Helpdesk\helpdesk\css\firstrun-admincredentials.css.aspx"
                            // Uses the same prefix for the check-circle marker, so both
                            // requirement icons resolve against one base.
                            __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            // Ends the stylesheet with the reqOk colour and an hr rule; nothing is written after
            // this.
            __w.Write("images/check-circle.png\');\r\n    color: #008000;\r\n}\r\n\r\nhr {\r\n    color: #eeee" +
                    "ee;\r\n}\r\n");
        }
        
        /// <summary>
        /// Order matters here. The base call comes first, then __BuildControlTree applies settings
        /// and the render delegate, and the shared dependencies are attached last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Attaches the object stored by the first constructor, so every instance registers the
            // same shared dependency list.
            this.AddWrappedFileDependencies(css_firstrun_admincredentials_css_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed value that stays the same for every instance of this type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1252864441;
        }
        
        /// <summary>
        /// Passes the context straight to Page.ProcessRequest, which runs the lifecycle and
        /// finishes in the render delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
