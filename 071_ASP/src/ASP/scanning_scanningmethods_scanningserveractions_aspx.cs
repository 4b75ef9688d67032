/*
 * Builds the server-side control tree for the scanning-target popup form: ping timeout and ping
 * options, Windows and SSH toggles, SSH and SIP ports, seven weekday checkboxes, a recurrence
 * field, a DNS-name option and an enable switch. Each private builder creates one control, stores
 * it in the matching protected field of the partial base page, applies the page's style-sheet skin
 * where the control supports it, and sets defaults. __BuildControladdscanningtargetfrm calls the
 * builders in a fixed sequence and adds each result to the form through IParserAccessor, which
 * sets the order of the form's Controls collection. It then hands rendering to a render delegate.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// scanning_scanningmethods_scanningserveractions_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class scanning_scanningmethods_scanningserveractions_aspx : global::Scanning_ScanningMethods_ScanningServerActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// The debugger attribute lets a Just My Code debugger step over this builder. The same
        /// steps repeat in every builder below: create the control, assign the page field, apply
        /// the skin, set the ID and defaults, and return the instance so the form builder can
        /// attach it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControltxtPingTimeout() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            // The field is assigned before any property is set, so code-behind that reads
            // txtPingTimeout later gets the same instance the form holds.
            this.txtPingTimeout = @__ctrl;
            // The skin is applied first, so the explicit CssClass, Text and MaxLength set below
            // override any value the skin supplies for the same property.
            @__ctrl.ApplyStyleSheetSkin(this);
            // These are only CSS class names written into the rendered markup. Nothing in this
            // builder checks that the value is present or numeric on the server.
            @__ctrl.CssClass = "required digits";
            @__ctrl.ID = "txtPingTimeout";
            // The default of 2 only shows on the first request. On a postback, the posted text is
            // loaded after the tree is built and replaces it.
            @__ctrl.Text = "2";
            // Width is set as a raw inline style attribute, not through the Width property, so it
            // is written verbatim into the markup.
            @__ctrl.Attributes["style"] = "width:36px;";
            // MaxLength is rendered as the input's maxlength, capping entry at two characters.
            // With digits only, the box can hold 0 through 99, so "120" is cut to "12" in the
            // browser.
            @__ctrl.MaxLength = 2;
            return @__ctrl;
        }
        
        /// <summary>
        /// Ping option checkbox with no Checked value set, so it starts unchecked. Its text
        /// describes the checked state, which means checking it turns pinging off.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlchPing() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chPing = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chPing";
            @__ctrl.Text = "Don\'t ping";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlsavePingedId() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.savePingedId = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "savePingedId";
            @__ctrl.Text = "Save pinged IP";
            // This is one of the few checkboxes that start checked. On a postback, the submitted
            // state replaces this default.
            @__ctrl.Checked = true;
            return @__ctrl;
        }
        
        /// <summary>
        /// Starts unchecked because Checked is left at the CheckBox default of false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlchWindows() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chWindows = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chWindows";
            @__ctrl.Text = "Ignore Windows";
            return @__ctrl;
        }
        
        /// <summary>
        /// Also unchecked by default. Any interplay with chWindows is decided outside this builder,
        /// since nothing here links the two boxes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlchNewWindowsOnly() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chNewWindowsOnly = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chNewWindowsOnly";
            @__ctrl.Text = "Scan New Windows Only";
            return @__ctrl;
        }
        
        /// <summary>
        /// Unchecked by default. It sits directly before SSHPort in the form's child order.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlchNoSSH() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chNoSSH = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chNoSSH";
            @__ctrl.Text = "No SSH";
            return @__ctrl;
        }
        
        /// <summary>
        /// Unlike txtPingTimeout, no MaxLength is set here, so the browser does not limit how many
        /// digits are typed. Only the "digits" class marks the field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControlSSHPort() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.SSHPort = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "required digits";
            @__ctrl.ID = "SSHPort";
            // Defaults to the conventional SSH port 22 until a posted value replaces it.
            @__ctrl.Text = "22";
            @__ctrl.Attributes["style"] = "width:30px;";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox __BuildControlSIPPort() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.SIPPort = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "required digits";
            @__ctrl.ID = "SIPPort";
            // Defaults to 5060, the standard SIP port. The box is 60px wide against SSHPort's 30px
            // to fit four or five digits.
            @__ctrl.Text = "5060";
            @__ctrl.Attributes["style"] = "width:60px;";
            return @__ctrl;
        }
        
        /// <summary>
        /// The first of seven weekday checkboxes, one per day, each built the same way. Every one
        /// sets Checked = true, so a new target starts scheduled for every day.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlchMon() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chMon = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // Checked is set before ID here, while other builders set ID first. The order has no
            // effect because neither property depends on the other.
            @__ctrl.Checked = true;
            @__ctrl.ID = "chMon";
            @__ctrl.Text = "Monday";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlchTue() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chTue = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Checked = true;
            @__ctrl.ID = "chTue";
            @__ctrl.Text = "Tuesday";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlchWed() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chWed = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Checked = true;
            @__ctrl.ID = "chWed";
            @__ctrl.Text = "Wednesday";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlchThu() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chThu = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Checked = true;
            @__ctrl.ID = "chThu";
            @__ctrl.Text = "Thursday";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlchFri() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chFri = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Checked = true;
            @__ctrl.ID = "chFri";
            @__ctrl.Text = "Friday";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlchSat() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chSat = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Checked = true;
            @__ctrl.ID = "chSat";
            @__ctrl.Text = "Saturday";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlchSun() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chSun = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.Checked = true;
            @__ctrl.ID = "chSun";
            @__ctrl.Text = "Sunday";
            return @__ctrl;
        }
        
        /// <summary>
        /// This is an HtmlControls input, not a WebControls one, so there is no ApplyStyleSheetSkin
        /// call and skins do not affect it. All styling comes from the attributes set below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText __BuildControltxtRecurr() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.txtRecurr = @__ctrl;
            @__ctrl.ID = "txtRecurr";
            // Name is set alongside ID, and both are given the same text.
            @__ctrl.Name = "txtRecurr";
            @__ctrl.Attributes["class"] = "number";
            // The "min" value is passed through as a plain HTML attribute. It and the "number"
            // class act only in the browser, and nothing here enforces a value of at least 1 on
            // the server.
            @__ctrl.Attributes["min"] = "1";
            // The starting value of 1 matches the declared minimum, so the untouched form already
            // holds the lowest allowed value.
            @__ctrl.Value = "1";
            @__ctrl.Attributes["style"] = "margin-left: 10px; width: 35px;";
            // Turning off autocomplete keeps the browser from pre-filling earlier entries into the
            // recurrence box.
            @__ctrl.Attributes["autocomplete"] = "off";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlDNSCheck() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.DNSCheck = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "DNSCheck";
            // The extra name goes into the Attributes collection. For a CheckBox, ASP.NET still
            // builds the posted input's name from the control's own naming, so this attribute does
            // not change which form key carries the box's state.
            @__ctrl.Attributes["name"] = "chDNSg";
            @__ctrl.Text = "Use DNS name";
            // Setting Checked to false matches the CheckBox default. It states the unchecked
            // starting state explicitly.
            @__ctrl.Checked = false;
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox __BuildControlenabledcheck() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.enabledcheck = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // Starts checked, so a newly added target is enabled unless the user clears the box.
            @__ctrl.Checked = true;
            @__ctrl.ID = "enabledcheck";
            @__ctrl.Text = "Enable this scanning target";
            return @__ctrl;
        }
        
        /// <summary>
        /// Assembles the popup form. It creates the HtmlForm, assigns it to addscanningtargetfrm,
        /// and sets its class and size limits. It then calls each child builder and appends each
        /// result before installing the render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControladdscanningtargetfrm() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.addscanningtargetfrm = @__ctrl;
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            @__ctrl.ID = "addscanningtargetfrm";
            // The 550px max-height caps the popup's height however many options are shown, and the
            // 500px min-width keeps the option rows from squeezing together.
            @__ctrl.Attributes["style"] = "max-height: 550px; min-width: 500px;";
            System.Web.UI.Control __ctrl1;
            // Children are added through IParserAccessor.AddParsedSubObject, the same entry point
            // the page parser uses. Each call appends to the form's Controls collection, so the
            // sequence below fixes every child's index.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

#line 3 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            // The domain, directory and target controls come first, followed by the IP range
            // boxes, ping and OS options, ports, weekdays, recurrence, DNS and enable switch.
            // Reordering these calls shifts every later child's index in the Controls collection.
            __ctrl1 = this.__BuildControlDomDNS();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 4 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlAdsi();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 5 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlDomNetbios();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 6 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlWorkgroupTxt();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 7 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlTarget();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 8 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlmicrosoftcloudservicecredentialname();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 9 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlmicrosoftcloudserviceapplicationid();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 10 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlmicrosoftcloudservicedirectoryid();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 12 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            // The SCCM server control is appended here, between the cloud-service fields and the
            // IP range boxes.
            __ctrl1 = this.__BuildControlSccmServer();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 15 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            // The IP start box is added right before the IP end box, so the range's two ends sit
            // next to each other in the child order.
            __ctrl1 = this.__BuildControltxtIpStart();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 16 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControltxtIpend();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 17 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControltxtPingTimeout();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 18 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlchPing();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 19 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlsavePingedId();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 20 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlchWindows();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 21 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlchNewWindowsOnly();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 22 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlchNoSSH();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 23 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlSSHPort();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 24 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlSIPPort();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 44 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            // The seven weekday checkboxes are appended in calendar order, Monday through Sunday.
            // They occupy seven consecutive positions in the Controls collection.
            __ctrl1 = this.__BuildControlchMon();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 45 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlchTue();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 46 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlchWed();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 47 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlchThu();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 48 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlchFri();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 49 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlchSat();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 50 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlchSun();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 52 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            // The recurrence input follows the last weekday box and precedes the DNS option. Its
            // position is fixed like every other child.
            __ctrl1 = this.__BuildControltxtRecurr();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 56 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            __ctrl1 = this.__BuildControlDNSCheck();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            
            #line 58 "C:\Users\user\Desktop\Ralvorix-cl-240_0-9.6\Components\Scanning\ScanningMethods\ScanningServerActions.aspx"
            // The enable switch is the final child added. Anything appended after it would take a
            // higher index.
            __ctrl1 = this.__BuildControlenabledcheck();
            __parser.AddParsedSubObject(__ctrl1);
            
            #line default
            #line hidden
            // SetRenderMethodDelegate makes ASP.NET call __Renderaddscanningtargetfrm to render
            // the form's children in place of the default child rendering. It is installed only
            // after every child has been added, so the delegate sees the complete collection.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddscanningtargetfrm));
            // The finished form is returned to the caller, which places it in the page's own
            // control tree.
            return @__ctrl;
        }
    }
}

#pragma warning restore 1591
