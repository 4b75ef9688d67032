/*
 * Builds and renders a form for editing a weekly schedule: one table row per day from Monday to
 * Sunday, each with a checkbox and a start and end time input, followed by a hidden zone field.
 * FrameworkInitialize runs the tree builder, which creates the form through one builder per
 * control in the order the markup lists them, then hands the page's rendering to a delegate. That
 * delegate sets no-cache headers and writes a script that turns every input with class "time" into
 * an hourly time spinner and posts the serialized form back to this page on each change. It then
 * writes a small style block and only after that renders the form. The controls land in protected
 * fields of the base class, whose Page_Load checks for the Administrator permission.
 */
namespace ASP {
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    public class configuration_helpdesksetup_showdays_aspx : global::configuration_HelpdeskSetup_ShowDays, System.Web.IHttpHandler {
        /// <summary>
        /// Static, so it is shared by every instance of this page in the application domain; it
        /// stays false only until the first constructor has stored the dependency object.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Wrapped dependency object for the page markup and its code file, computed once by the
        /// first constructor and handed to AddWrappedFileDependencies on every request in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Runs for each request's page instance: it always sets the virtual path, but builds the
        /// dependency list only while the static flag is still false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public configuration_helpdesksetup_showdays_aspx() {
            string[] dependencies;
            // Each instance needs this path, so it is set outside the one-time block below.
            this.AppRelativeVirtualPath = "~/configuration/HelpdeskSetup/ShowDays.aspx";
            if ((global::ASP.configuration_helpdesksetup_showdays_aspx.@__initialized == false)) {
                // Exactly two entries: the .aspx markup and its .aspx.cs code file.
                dependencies = new string[2];
                dependencies[0] = "~/configuration/HelpdeskSetup/ShowDays.aspx";
                dependencies[1] = "~/configuration/HelpdeskSetup/ShowDays.aspx.cs";
                // GetWrappedFileDependencies turns the virtual paths into the object that
                // FrameworkInitialize later registers for each request.
                global::ASP.configuration_helpdesksetup_showdays_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // From now on, constructors skip this block and reuse the stored dependency
                // object.
                global::ASP.configuration_helpdesksetup_showdays_aspx.@__initialized = true;
            }
        }

        /// <summary>
        /// Builds Monday's checkbox: it creates the control, stores it in chMon, applies the theme
        /// skin, then sets ID and label; the form builder places it in the first cell of the first
        /// table row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchMon() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 9 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // The field is assigned before any property is set, so page code using chMon always
            // refers to this same instance; if this step were left out, chMon would stay null.
            this.chMon = @__ctrl;
            
            #line default
            
            #line 9 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Applies the page's style-sheet theme skin for CheckBox; because it comes before ID
            // and Text are set, the explicit values set below win over any skin values.
            @__ctrl.ApplyStyleSheetSkin(((global::System.Web.UI.Page)(this)));
            
            #line default
            // The server ID; the render script's selectors and any posted value for this box are
            // based on the ID chain that starts here.
            @__ctrl.ID = "chMon";
            
            #line 9 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // The label text rendered beside the box; it is the only thing telling the user which
            // day the row is for.
            @__ctrl.Text = "Monday";
            
            #line default
            // Returned to the form builder, which adds it to the form's children at its place in
            // the table.
            return @__ctrl;
        }

        /// <summary>
        /// Builds Monday's start-time input: a plain HTML input with an inline width of 85px, class
        /// "time" and a starting value of "12:00 PM".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtMon() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 11 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in txtMon before it is configured, the same way the checkboxes are.
            this.txtMon = @__ctrl;
            
            #line default
            
            #line 10 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            // The ID used for the form field; class "time", set just after, is what the render
            // script's $(".time") call matches to turn the input into a spinner.
            @__ctrl.ID = "txtMon";
            
            #line 11 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__ctrl.Name = "txtMon";
            
            #line default
            
            #line 10 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            
            #line 10 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // The text default; the spinner's _parse reads a non-numeric string such as "12:00 PM"
            // through Globalize.parseDate and turns it into a millisecond timestamp with unary
            // plus.
            @__ctrl.Value = "12:00 PM";
            
            #line default
            // Handed back to the form builder, which puts it in the second cell of Monday's row.
            return @__ctrl;
        }

        /// <summary>
        /// Builds Monday's end-time input, placed after the "to" cell; it has the same width, class
        /// and value as txtMon, so a fresh form shows start and end both at 12:00 PM.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtMon2() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 13 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in txtMon2; the names of the start and end inputs differ only by the trailing
            // 2.
            this.txtMon2 = @__ctrl;
            
            #line default
            
            #line 12 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            // Distinct from txtMon's ID, so the two times of a day post as two separate fields.
            @__ctrl.ID = "txtMon2";
            
            #line 13 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__ctrl.Name = "txtMon2";
            
            #line default
            
            #line 12 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            
            #line 12 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Same starting value as the start input, so each day starts with a zero-length range
            // until one of the two is spun.
            @__ctrl.Value = "12:00 PM";
            
            #line default
            // Returned to the form builder, which adds it to Monday's fourth cell, after the "to"
            // text.
            return @__ctrl;
        }

        /// <summary>
        /// Builds Tuesday's checkbox in the same way as chMon; it heads the second table row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchTue() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 17 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in chTue before any property is set.
            this.chTue = @__ctrl;
            
            #line default
            
            #line 17 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Skin applied before ID and Text, for the same reason as on the Monday box.
            @__ctrl.ApplyStyleSheetSkin(((global::System.Web.UI.Page)(this)));
            
            #line default
            @__ctrl.ID = "chTue";
            
            #line 17 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Label for the second row.
            @__ctrl.Text = "Tuesday";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Tuesday's start-time input; apart from its ID and field it matches txtMon.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtTue() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 19 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in txtTue.
            this.txtTue = @__ctrl;
            
            #line default
            
            #line 18 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            // ID for Tuesday's start field.
            @__ctrl.ID = "txtTue";
            
            #line 19 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__ctrl.Name = "txtTue";
            
            #line default
            
            #line 18 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            
            #line 18 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Same "12:00 PM" default as every other time input on the form.
            @__ctrl.Value = "12:00 PM";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Tuesday's end-time input, placed after the "to" cell of the second row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtTue2() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 21 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in txtTue2.
            this.txtTue2 = @__ctrl;
            
            #line default
            
            #line 20 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            // ID for Tuesday's end field.
            @__ctrl.ID = "txtTue2";
            
            #line 21 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__ctrl.Name = "txtTue2";
            
            #line default
            
            #line 20 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            
            #line 20 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Default end time, equal to the start default.
            @__ctrl.Value = "12:00 PM";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Wednesday's checkbox for the third row, configured like the others.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchWed() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 25 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in chWed.
            this.chWed = @__ctrl;
            
            #line default
            
            #line 25 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Theme skin applied before the explicit ID and label.
            @__ctrl.ApplyStyleSheetSkin(((global::System.Web.UI.Page)(this)));
            
            #line default
            @__ctrl.ID = "chWed";
            
            #line 25 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Label for the third row.
            @__ctrl.Text = "Wednesday";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Wednesday's start-time input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtWed() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 27 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in txtWed.
            this.txtWed = @__ctrl;
            
            #line default
            
            #line 26 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            // ID for Wednesday's start field.
            @__ctrl.ID = "txtWed";
            
            #line 27 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__ctrl.Name = "txtWed";
            
            #line default
            
            #line 26 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            
            #line 26 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Starting value that the spinner parses into a timestamp when the widget reads it.
            @__ctrl.Value = "12:00 PM";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Wednesday's end-time input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtWed2() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 29 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in txtWed2.
            this.txtWed2 = @__ctrl;
            
            #line default
            
            #line 28 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            // ID for Wednesday's end field.
            @__ctrl.ID = "txtWed2";
            
            #line 29 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__ctrl.Name = "txtWed2";
            
            #line default
            
            #line 28 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            
            #line 28 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Default end time for Wednesday.
            @__ctrl.Value = "12:00 PM";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Thursday's checkbox for the fourth row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchThu() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 33 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in chThu.
            this.chThu = @__ctrl;
            
            #line default
            
            #line 33 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Theme skin applied first, so the Text below wins.
            @__ctrl.ApplyStyleSheetSkin(((global::System.Web.UI.Page)(this)));
            
            #line default
            @__ctrl.ID = "chThu";
            
            #line 33 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Label for the fourth row.
            @__ctrl.Text = "Thursday";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Thursday's start-time input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtThu() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 35 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in txtThu.
            this.txtThu = @__ctrl;
            
            #line default
            
            #line 34 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            // ID for Thursday's start field.
            @__ctrl.ID = "txtThu";
            
            #line 35 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__ctrl.Name = "txtThu";
            
            #line default
            
            #line 34 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            
            #line 34 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Default start time for Thursday.
            @__ctrl.Value = "12:00 PM";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Thursday's end-time input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtThu2() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 37 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in txtThu2.
            this.txtThu2 = @__ctrl;
            
            #line default
            
            #line 36 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            // ID for Thursday's end field.
            @__ctrl.ID = "txtThu2";
            
            #line 37 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__ctrl.Name = "txtThu2";
            
            #line default
            
            #line 36 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            
            #line 36 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Default end time for Thursday.
            @__ctrl.Value = "12:00 PM";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Friday's checkbox for the fifth row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchFri() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 41 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in chFri.
            this.chFri = @__ctrl;
            
            #line default
            
            #line 41 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Theme skin applied before the explicit values.
            @__ctrl.ApplyStyleSheetSkin(((global::System.Web.UI.Page)(this)));
            
            #line default
            @__ctrl.ID = "chFri";
            
            #line 41 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Label for the fifth row.
            @__ctrl.Text = "Friday";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Friday's start-time input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtFri() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 43 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in txtFri.
            this.txtFri = @__ctrl;
            
            #line default
            
            #line 42 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            // ID for Friday's start field.
            @__ctrl.ID = "txtFri";
            
            #line 43 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__ctrl.Name = "txtFri";
            
            #line default
            
            #line 42 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            
            #line 42 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Default start time for Friday.
            @__ctrl.Value = "12:00 PM";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Friday's end-time input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtFri2() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 45 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in txtFri2.
            this.txtFri2 = @__ctrl;
            
            #line default
            
            #line 44 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            // ID for Friday's end field.
            @__ctrl.ID = "txtFri2";
            
            #line 45 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__ctrl.Name = "txtFri2";
            
            #line default
            
            #line 44 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            
            #line 44 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Default end time for Friday.
            @__ctrl.Value = "12:00 PM";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Saturday's checkbox for the sixth row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchSat() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 49 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in chSat.
            this.chSat = @__ctrl;
            
            #line default
            
            #line 49 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Theme skin applied before the explicit values.
            @__ctrl.ApplyStyleSheetSkin(((global::System.Web.UI.Page)(this)));
            
            #line default
            @__ctrl.ID = "chSat";
            
            #line 49 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Label for the sixth row.
            @__ctrl.Text = "Saturday";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Saturday's start-time input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtSat() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 51 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in txtSat.
            this.txtSat = @__ctrl;
            
            #line default
            
            #line 50 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            // ID for Saturday's start field.
            @__ctrl.ID = "txtSat";
            
            #line 51 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__ctrl.Name = "txtSat";
            
            #line default
            
            #line 50 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            
            #line 50 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Default start time for Saturday.
            @__ctrl.Value = "12:00 PM";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Saturday's end-time input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtSat2() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 53 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in txtSat2.
            this.txtSat2 = @__ctrl;
            
            #line default
            
            #line 52 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            // ID for Saturday's end field.
            @__ctrl.ID = "txtSat2";
            
            #line 53 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__ctrl.Name = "txtSat2";
            
            #line default
            
            #line 52 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            
            #line 52 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Default end time for Saturday.
            @__ctrl.Value = "12:00 PM";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Sunday's checkbox, which heads the seventh and last row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchSun() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            
            #line 57 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in chSun.
            this.chSun = @__ctrl;
            
            #line default
            
            #line 57 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Theme skin applied before the explicit values.
            @__ctrl.ApplyStyleSheetSkin(((global::System.Web.UI.Page)(this)));
            
            #line default
            @__ctrl.ID = "chSun";
            
            #line 57 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Label for the last row.
            @__ctrl.Text = "Sunday";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Sunday's start-time input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtSun() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 59 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in txtSun.
            this.txtSun = @__ctrl;
            
            #line default
            
            #line 58 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            // ID for Sunday's start field.
            @__ctrl.ID = "txtSun";
            
            #line 59 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__ctrl.Name = "txtSun";
            
            #line default
            
            #line 58 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            
            #line 58 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Default start time for Sunday.
            @__ctrl.Value = "12:00 PM";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds Sunday's end-time input, the last of the fourteen time inputs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControltxtSun2() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            
            #line 61 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in txtSun2.
            this.txtSun2 = @__ctrl;
            
            #line default
            
            #line 60 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 85px;");
            
            #line default
            // ID for Sunday's end field.
            @__ctrl.ID = "txtSun2";
            
            #line 61 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__ctrl.Name = "txtSun2";
            
            #line default
            
            #line 60 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "time");
            
            #line default
            
            #line 60 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Default end time for Sunday.
            @__ctrl.Value = "12:00 PM";
            
            #line default
            return @__ctrl;
        }

        /// <summary>
        /// Builds the hidden zoneid field; it sets only the ID and no value, so any value it
        /// carries must be assigned to the zoneid field elsewhere.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.HiddenField @__BuildControlzoneid() {
            global::System.Web.UI.WebControls.HiddenField @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.HiddenField();
            
            #line 66 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in the zoneid field before the ID is set.
            this.zoneid = @__ctrl;
            
            #line default
            // As a hidden input inside the form, it is part of what jQuery's serialize collects
            // when the render script posts the form.
            @__ctrl.ID = "zoneid";
            return @__ctrl;
        }

        /// <summary>
        /// Builds the form and fills it in strict order: the opening table markup, then for each
        /// day a checkbox cell, a start input cell, a literal "to" cell and an end input cell, with
        /// the hidden zoneid after the table. Children render in the order they are added, so
        /// moving a call moves that control in the output. The literal fragments carry the open and
        /// close tags for rows and cells, so any reordering must keep them balanced.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmEditZoneDays() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line 8 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Stored in frmEditZoneDays before its ID and inline size are set.
            this.frmEditZoneDays = @__ctrl;
            
            #line default
            // The form's ID; the render script builds its selectors by adding the encoded zoneid
            // request value to this same text.
            @__ctrl.ID = "frmEditZoneDays";
            
            #line 7 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 300px; height: 175px;");
            
            #line default
            // AddParsedSubObject on this accessor appends each literal or control to the form's
            // child collection.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 8 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Opens the table with class "scanschedule", whose cell borders the style block
            // written in the render delegate removes, and opens Monday's first cell.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n    <table class=\"scanschedule\">\n    <tr>\n        <td class=\"scheduleDay\">\n          " +
                        "  "));
            
            #line default
            #line 14 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Each builder call both creates its control and places it at this point in the form.
            @__parser.AddParsedSubObject(this.@__BuildControlchMon());
            
            #line default
            #line 14 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Closes the checkbox cell and opens the start-time cell.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n        <td>\n            "));
            
            #line default
            #line 15 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControltxtMon());
            
            #line default
            #line 15 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Closes the start cell, writes the "to" cell and opens the end-time cell; the same
            // fragment comes between every day's two times.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n        <td>to</td>\n        <td>\n            "));
            
            #line default
            #line 19 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControltxtMon2());
            
            #line default
            #line 19 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Closes Monday's row and opens Tuesday's; this fragment repeats between every pair of
            // days.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n    </tr>\n    <tr>\n        <td class=\"scheduleDay\">\n          " +
                        "  "));
            
            #line default
            #line 24 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlchTue());
            
            #line default
            #line 24 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n        <td>\n            "));
            
            #line default
            #line 25 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControltxtTue());
            
            #line default
            #line 25 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n        <td>to</td>\n        <td>\n            "));
            
            #line default
            #line 29 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControltxtTue2());
            
            #line default
            #line 29 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Closes Tuesday's row and opens Wednesday's.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n    </tr>\n    <tr>\n        <td class=\"scheduleDay\">\n          " +
                        "  "));
            
            #line default
            #line 32 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlchWed());
            
            #line default
            #line 32 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n        <td>\n            "));
            
            #line default
            #line 33 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControltxtWed());
            
            #line default
            #line 33 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n        <td>to</td>\n        <td>\n            "));
            
            #line default
            #line 37 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControltxtWed2());
            
            #line default
            #line 37 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Closes Wednesday's row and opens Thursday's.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n    </tr>\n    <tr>\n        <td class=\"scheduleDay\">\n          " +
                        "  "));
            
            #line default
            #line 40 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlchThu());
            
            #line default
            #line 40 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n        <td>\n            "));
            
            #line default
            #line 41 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControltxtThu());
            
            #line default
            #line 41 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n        <td>to</td>\n        <td>\n            "));
            
            #line default
            #line 45 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControltxtThu2());
            
            #line default
            #line 45 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Closes Thursday's row and opens Friday's.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n    </tr>\n    <tr>\n        <td class=\"scheduleDay\">\n          " +
                        "  "));
            
            #line default
            #line 48 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlchFri());
            
            #line default
            #line 48 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n        <td>\n            "));
            
            #line default
            #line 49 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControltxtFri());
            
            #line default
            #line 49 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n        <td>to</td>\n        <td>\n            "));
            
            #line default
            #line 53 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControltxtFri2());
            
            #line default
            #line 53 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Closes Friday's row and opens Saturday's.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n    </tr>\n    <tr>\n        <td class=\"scheduleDay\">\n          " +
                        "  "));
            
            #line default
            #line 56 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlchSat());
            
            #line default
            #line 56 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n        <td>\n            "));
            
            #line default
            #line 57 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControltxtSat());
            
            #line default
            #line 57 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n        <td>to</td>\n        <td>\n            "));
            
            #line default
            #line 61 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControltxtSat2());
            
            #line default
            #line 61 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Closes Saturday's row and opens Sunday's.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n    </tr>\n    <tr>\n        <td class=\"scheduleDay\">\n          " +
                        "  "));
            
            #line default
            #line 64 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControlchSun());
            
            #line default
            #line 64 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n        <td>\n            "));
            
            #line default
            #line 65 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControltxtSun());
            
            #line default
            #line 65 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n        <td>to</td>\n        <td>\n            "));
            
            #line default
            #line 69 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(this.@__BuildControltxtSun2());
            
            #line default
            #line 69 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Closes Sunday's row and the table.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n        </td>\n    </tr>\n    </table>\n\n    "));
            
            #line default
            #line 73 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // The hidden zone field comes after the table but still inside the form.
            @__parser.AddParsedSubObject(this.@__BuildControlzoneid());
            
            #line default
            #line 73 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n\n"));
            
            #line default
            #line 78 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Returned to the tree builder, which adds it as the page's only child.
            return @__ctrl;
        }

        /// <summary>
        /// Sets page-wide options, builds the form, adds it as the page's single child, and routes
        /// rendering through __Render__control1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_helpdesksetup_showdays_aspx @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The response is sent as UTF-8.
            @__ctrl.ResponseEncoding = "utf-8";
            // No view state is kept for the page, and controls below it inherit that setting.
            @__ctrl.EnableViewState = false;
            // With this off, posted values are not checked against values registered while the
            // page rendered.
            @__ctrl.EnableEventValidation = false;
            // Called before any control is built, so culture settings are in place before the
            // controls exist.
            this.InitializeCulture();
            
            #line 8 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // The whole control tree is the form and what the form builder put in it.
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1 = this.@__BuildControlfrmEditZoneDays();
            
            #line default
            // Added first and only, so it sits at index 0 of the page's controls, which is where
            // the render delegate looks for it.
            @__parser.AddParsedSubObject(@__ctrl1);
            // From here on, the page's output is whatever the delegate writes rather than its
            // children rendered one by one.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the page output in a fixed order: cache headers, script, style, the form (the
        /// page's first child), then a newline.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 79 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
               Response.CacheControl="no-cache"; Response.AddHeader("Pragma", "no-cache"); Response.Expires = -1; 
            
            #line default
            
            #line 81 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
             // Defines a timespinner widget on top of the jQuery UI spinner. Step is 60*60*1000 =
             // 3,600,000 ms, one hour per click, and page 60 moves 60 steps, or 60 hours, per page
             // key. The stop handler fires change, so spinning triggers the post handler. _parse
             // returns numeric strings as numbers and passes other strings through
             // Globalize.parseDate; _format shows the "t" short time pattern. For example, "12:00
             // PM" becomes a timestamp, and one up click adds 3,600,000 ms. The script then
             // applies the widget to all .time elements and removes any earlier delegated change
             // handler.
             __w.Write("\n\n<script type=\"text/javascript\">\n\n" +
                    "    $.widget(\"ui.timespinner\", $.ui.spinner, {\n" +
                    "        options: {\n" +
                    "            // seconds\n" +
                    "            step: 60*60 * 1000,\n" +
                    "            // hours\n" +
                    "            page: 60,\n" +
                    "             stop: function( event, ui ) {\n" +
                    "                 $(this).trigger(\"change\");\n" +
                    "             }\n" +
                    "        },\n" +
                    "        _parse: function (value) {\n" +
                    "            if (typeof value === \"string\") {\n" +
                    "                // already a timestamp\n" +
                    "                if (Number(value) == value) {\n" +
                    "                    return Number(value);\n" +
                    "                }\n" +
                    "                return +Globalize.parseDate(value);\n" +
                    "            }\n" +
                    "            return value;\n" +
                    "        },\n\n" +
                    "        _format: function (value) {\n" +
                    "            return Globalize.format(new Date(value), \"t\");\n" +
                    "        }\n" +
                    "    });\n\n" +
                    "    $(\".time\").timespinner();\n\n" +
                    "    $(document).off('change', '#frmEditZoneDays");
            
            #line default
            
            #line 111 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // The zoneid request value, HTML-encoded, is appended to the form ID to make the
            // selector; for zoneid 5 the off call targets "#frmEditZoneDays5
            // select,#frmEditZoneDays5 input".
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["zoneid"]));
            
            #line default
            #line hidden
            
            #line 111 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
                                                                            __w.Write(" select,#frmEditZoneDays");
            
            #line default
            #line hidden
            
            #line 111 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
                                                                                                                                     // The second half of the same selector. The text
                                                                                                                                     // passed to off must match the one passed to on
                                                                                                                                     // exactly, or a page rendered again would register a
                                                                                                                                     // second handler and post twice per change.
                                                                                                                                     __w.Write(System.Web.HttpUtility.HtmlEncode(Request["zoneid"]));
            
            #line default
            #line hidden
            
            #line 111 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
                                                                                                                                                                        __w.Write(" input');\n    $(document).on('change', '#frmEditZoneDays");
            
            #line default
            
            #line 112 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
            // Starts the on call with the same selector built the same way.
            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["zoneid"]));
            
            #line default
            #line hidden
            
            #line 112 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
                                                                            __w.Write(" select,#frmEditZoneDays");
            
            #line default
            #line hidden
            
            #line 112 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
                                                                                                                                     __w.Write(System.Web.HttpUtility.HtmlEncode(Request["zoneid"]));
            
            #line default
            #line hidden
            
            #line 112 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
                                                                                                                                                                        // Writes the start of the change handler and of the
                                                                                                                                                                        // $.post call; the URL that follows is taken from
                                                                                                                                                                        // PathPrefix.
                                                                                                                                                                        __w.Write(" input', function(event) {\n        var from = $(this);\n        $.post(\"");
            
            #line default
            
            #line 113 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
           // The PathPrefix result is written before the relative page path to form the post URL.
           __w.Write(LS.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 113 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
                                            // The post goes back to this same page path, with the
                                            // form data built from the element selected just
                                            // after.
                                            __w.Write("configuration/HelpdeskSetup/ShowDays.aspx\", $(\"#frmEditZoneDays");
            
            #line default
            #line hidden
            
            #line 113 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
                                                                                      // The same encoded zoneid selects the element whose
                                                                                      // fields are serialized.
                                                                                      __w.Write(System.Web.HttpUtility.HtmlEncode(Request["zoneid"]));
            
            #line default
            #line hidden
            
            #line 113 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
                                                                                                                  // Ends the script without a success callback, so the
                                                                                                                  // post's response is not used, then writes the style
                                                                                                                  // that removes cell borders in the schedule table.
                                                                                                                  __w.Write("\").serialize());\n    });\n\n</script>\n<style type=\"text/css\">\n     .scanschedule" +
                    " td\n     {       \n         border: none;\n     }\n\n</style>\n\n");
            
            #line default
            
            #line 78 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
// The container is the page, and index 0 is the form added by the tree builder, so the form markup
// follows the script and style.
parameterContainer.Controls[0].RenderControl(__w);

            
            #line default
            
            #line 123 "c:\Program Files (x86)\Ralvorix\Website\configuration\HelpdeskSetup\ShowDays.aspx"
                               // Trailing newline after the form, the last output of the page.
                               __w.Write("\n");
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// The order matters: the base runs first, then the control tree is built, then the shared
        /// file dependencies are added, and request validation is turned on before any request
        /// value is read.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Registers the dependency object that the first constructor stored in the static
            // field.
            this.AddWrappedFileDependencies(global::ASP.configuration_helpdesksetup_showdays_aspx.@__fileDependencies);
            // Request collections are checked when they are read, which covers the
            // Request["zoneid"] reads in the render delegate.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value every time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1810835881;
        }
        
        /// <summary>
        /// Hands the request to the base page, which runs the page lifecycle: FrameworkInitialize,
        /// Page_Load, then render.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

/// <summary>
/// Code-behind base for the schedule form: it holds the control fields that the derived page's
/// builders fill and checks for the Administrator permission on load; it reads session state but
/// does not write it.
/// </summary>
public class configuration_HelpdeskSetup_ShowDays : LS.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Set by its builder during FrameworkInitialize and null before that; the same holds for every
    /// control field here.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chMon;
    
    /// <summary>
    /// Monday's start time; each day's field without a suffix is its start time.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtMon;
    
    /// <summary>
    /// Monday's end time; the suffix 2 marks each day's end time.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtMon2;
    
    protected global::System.Web.UI.WebControls.CheckBox chTue;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtTue;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtTue2;
    
    protected global::System.Web.UI.WebControls.CheckBox chWed;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtWed;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtWed2;
    
    protected global::System.Web.UI.WebControls.CheckBox chThu;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtThu;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtThu2;
    
    protected global::System.Web.UI.WebControls.CheckBox chFri;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFri;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtFri2;
    
    protected global::System.Web.UI.WebControls.CheckBox chSat;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtSat;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtSat2;
    
    protected global::System.Web.UI.WebControls.CheckBox chSun;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtSun;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText txtSun2;
    
    /// <summary>
    /// Hidden zone field; the builder sets only its ID.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField zoneid;
    
    /// <summary>
    /// The form that wraps the whole table and the hidden field.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm frmEditZoneDays;
    
    /// <summary>
    /// Casts the context's profile to DefaultProfile; a cast like this throws InvalidCastException
    /// if the object has another type.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Casts the context's application instance to the global_asax type, with the same rule on a
    /// failed cast.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Page_Load runs before rendering, so this permission check comes before any of the form or
    /// script is written.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        global::LS.User.Current().CheckRoleRedirect(global::LS.Enums.Permission.Administrator);
    }
}
#pragma warning restore 1591
