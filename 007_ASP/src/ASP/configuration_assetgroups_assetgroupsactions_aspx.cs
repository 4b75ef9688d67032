/*
 * Serves one page that answers many different requests, chosen by the action request value, and
 * writes only the fragment for that action: the IP location form, the group name form, the filter
 * list and filter editor, the IP location list, or the CSV and Active Directory import dialogs.
 * Each request builds five forms in a fixed order, and the page's render method reaches them by
 * their position in its Controls collection. That order is a contract between building and
 * rendering. Most markup, including the client scripts, is written straight to the output, using
 * inherited members such as CurrentIPLocation, CurrentFilter and the lookup tables.
 */
using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace ASP {
    /// <summary>
    /// Page handler for AssetgroupsActions.aspx. It inherits its data members and form fields from
    /// configuration_AssetGroups_AssetgroupsActions. IRequiresSessionState marks the handler as
    /// needing read-write session state for every request it serves, whatever the action.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_assetgroups_assetgroupsactions_aspx : global::configuration_AssetGroups_AssetgroupsActions, System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances in the application domain. It is set after the first constructor
        /// run has stored the dependency list, so later instances skip building that list again.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list for the markup file and its code-behind. The
        /// constructor fills it once, and FrameworkInitialize registers it on every request.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the app-relative path on every instance. Only the first construction, while
        /// __initialized is still false, builds the two-entry dependency list; later instances
        /// reuse the stored static value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_assetgroups_assetgroupsactions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/Assetgroups/AssetgroupsActions.aspx";
            if ((global::ASP.configuration_assetgroups_assetgroupsactions_aspx.@__initialized == false)) {
                // The array has exactly two entries: the markup file and its code-behind, both
                // given as app-relative virtual paths.
                dependencies = new string[2];
                dependencies[0] = "~/configuration/Assetgroups/AssetgroupsActions.aspx";
                dependencies[1] = "~/configuration/Assetgroups/AssetgroupsActions.aspx.cs";
                // GetWrappedFileDependencies turns the virtual paths into the form that
                // AddWrappedFileDependencies later accepts in FrameworkInitialize. The flag is set
                // only after this succeeds.
                global::ASP.configuration_assetgroups_assetgroupsactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_assetgroups_assetgroupsactions_aspx.@__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the IP location form and stores it in the inherited Form1 member, so code-behind
        /// can reach it. It then gives the form a render delegate. No child controls are added,
        /// because with the delegate in place the whole inner content comes from __RenderForm1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            #line 73 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            
            #line 73 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            this.Form1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 73 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // The ID must stay Form1. The password toggle script in __Render__control1 binds
            // through the selector #Form1 .togglePasswordMode, and the fields it toggles sit
            // inside this form.
            @__ctrl.ID = "Form1";
            
            #line default
            #line hidden
            
            #line 73 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            
            #line 73 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("autocomplete", "off");
            
            #line default
            #line hidden
            
            #line 73 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // With this delegate set, HtmlForm still writes its own form tag. In place of
            // rendering children, it calls __RenderForm1 for everything between the opening and
            // closing tags.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderForm1));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the fields for adding or editing an IP location range: name, start and end IP,
        /// package share, share username and password. In edit mode every value attribute is filled
        /// from CurrentIPLocation. In add mode the value attributes are left out, so the fields
        /// start empty. __Render__control1 renders this form only for the frmaddiprangelocation and
        /// editIPLocation actions, and only when the request is not a postback.
        /// </summary>
        private void @__RenderForm1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 75 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            
            // Only editIPLocation counts as editing. For frmaddiprangelocation the form is blank,
            // and CurrentIPLocation is never read, so it need not be loaded for that action.
            bool isEditing = Request["action"] == "editIPLocation";
            
            #line default
            #line hidden
            @__w.Write("\n            ");
            // The three hidden fields carry the row's original start IP, end IP and location ID,
            // so a posted edit still identifies the stored row after the user has changed the
            // visible start and end values. In add mode the hidden fields have a name but no
            // value, so they post as empty strings.
            @__w.Write("\n            <input type=\"hidden\" ");
            
            #line 77 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            if(isEditing) {Response.Write("value='" + CurrentIPLocation["RealStart"] + "'");}
            
            #line default
            #line hidden
            @__w.Write(" name=\"OldStartIP\"/>\n            ");
            @__w.Write("<input type=\"hidden\" ");
            
            #line 78 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            if(isEditing) {Response.Write("value='" + CurrentIPLocation["RealEnd"] + "'");}
            
            #line default
            #line hidden
            @__w.Write(" name=\"OldEndIP\"/>\n            ");
            @__w.Write("<input type=\"hidden\" ");
            
            #line 79 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            if(isEditing) {Response.Write("value='" + CurrentIPLocation["LocationID"] + "'");}
            
            #line default
            #line hidden
            // The label widths and the input widths are fixed pixel values shared by every row,
            // which keeps the labels and boxes aligned in the popup. The class list on each input,
            // such as required and ipv4, is what the client-side validation and styling act on.
            @__w.Write(" name=\"LocationID\"/>\n\n            <label style=\"width: 110px;\">Location name:</label>\n            <i" +
                    "nput type=\"text\" id=\"txtlocationname\" name=\"IPLocation\" class=\"required stylish\" s" +
                    "tyle=\"width: 240px;\" ");
            
            #line 82 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // Free-text columns (location name, package share, share username) pass through
            // HtmlAttributeEncode before going into the single-quoted value attribute. A quote or
            // angle bracket in the stored text therefore stays inside the attribute value.
            if(isEditing) {Response.Write("value='" + System.Web.HttpUtility.HtmlAttributeEncode(CurrentIPLocation["IPLocation"].ToString()) + "'");}
            
            #line default
            #line hidden
            // The start and end IP fields carry the classes required and ipv4, and the script in
            // __Render__control1 blocks the space key and trims their values on focus loss. Pasted
            // or typed padding never reaches the post.
            @__w.Write(" data-cy=\"deployments-securityoptions-addiprangelocation-locationname\"> </input>\n" +
                    "            <br class=\"clear\" />\n            <label style=\"width: 110px;\">\n                S" +
                    "tart IP address:\n            </label>\n            <input type=\"text\" id=\"txtstar" +
                    "tip\" name=\"Realstart\" class=\"required ipv4 stylish\" style=\"width: 240px;\" ");
            
            #line 89 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            if(isEditing) {Response.Write("value='" + CurrentIPLocation["RealStart"] + "'");}
            
            #line default
            #line hidden
            @__w.Write(" data-cy=\"deployments-securityoptions-addiprangelocation-startipaddress\"> </input" +
                    ">\n            <br class=\"clear\" />\n            <label style=\"width: 110px;\">\n   " +
                    "             End IP address:\n            </label>\n            <input type=\"te" +
                    "xt\" id=\"txtendip\" name=\"Realend\" class=\"required ipv4 stylish\" style=\"width: 240px" +
                    ";\" ");
            
            #line 96 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            if(isEditing) {Response.Write("value='" + CurrentIPLocation["RealEnd"] + "'");}
            
            #line default
            #line hidden
            // The package share field has no required class. It is optional, and only when it
            // holds text do the username and password fields below become required, through the
            // change handler in __Render__control1.
            @__w.Write(" data-cy=\"deployments-securityoptions-addiprangelocation-endipaddress\"> </input>" +
                    "\n            <br class=\"clear\" />\n            <label style=\"width: 110px;\">\n      " +
                    "          Package share:\n            </label>\n            <input type=\"text\"" +
                    " id=\"txtpackageshare\" name=\"PackageShare\" class=\"stylish nospecialsigns\" style=\"wid" +
                    "th: 240px;\" ");
            
            #line 103 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            if(isEditing) {Response.Write("value='" + System.Web.HttpUtility.HtmlAttributeEncode(CurrentIPLocation["PackageShare"].ToString()) + "'");}
            
            #line default
            #line hidden
            // The info icon's title states the rule that the script in __Render__control1
            // enforces. Once a package share is entered, the username and password gain the HTML
            // required property, and clearing the share removes it again.
            @__w.Write(" data-cy=\"deployments-securityoptions-addiprangelocation-packageshare\"> </input>" +
                    "\n            <img class=\"infoIcon\" src=\"/images/unknown16.png\" style=\"margin-le" +
                    "ft: 5px; position: relative; top: 6px;\" title=\"This share will be used by deployment" +
                    ". The username and password for this share are required when filled in.\">\n         " +
                    "   <br class=\"clear\" />\n            <label style=\"width: 110px;\">\n         " +
                    "       Share username:\n            </label>\n            <input type=\"text\" i" +
                    "d=\"txtshareusername\" name=\"ShareUsername\" class=\"stylish nospecialsigns\" style=\"wid" +
                    "th: 240px;\" autocomplete=\"off\" ");
            
            #line 111 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            if(isEditing) {Response.Write("value='" + System.Web.HttpUtility.HtmlAttributeEncode(CurrentIPLocation["ShareUsername"].ToString()) + "'");}
            
            #line default
            #line hidden
            // The password box never shows a stored password. In add and edit mode alike it starts
            // with a five-asterisk placeholder. The toggle script clears that placeholder when
            // switching to plain text, so the user types a fresh value and does not see the
            // asterisks as real characters. The toggle checkbox has no name, so it is not posted.
            @__w.Write(" data-cy=\"deployments-securityoptions-addiprangelocation-shareusername\"> </input>" +
                    "\n            <br class=\"clear\" />\n            <label style=\"width: 110px;\">\n      " +
                    "          Share password:\n            </label>\n            \n            <inp" +
                    "ut style=\"display: none\"/><input type=\"password\" id=\"txtsharepassword\" name=\"Share" +
                    "Password\" class=\"stylish\" style=\"width: 240px;\" autocomplete=\"off\" value=\"*****\" d" +
                    "ata-cy=\"deployments-securityoptions-addiprangelocation-sharepassword\"> </input>\n    " +
                    "        <br class=\"clear\"/>\n            <table style=\"margin-left: 105px;\">" +
                    "\n                <tr>\n                    <td><input type=\"checkbox\" class=\"toggle" +
                    "PasswordMode\" id=\"togglepassword\"/></td>\n                    <td><label for=\"toggl" +
                    "epassword\">Show password</label></td>\n                </tr>\n            </tabl" +
                    "e>\n        ");
        }
        
        /// <summary>
        /// Creates the group name text box for Form2 and keeps it in the inherited groupname
        /// member, so code-behind can read its posted text. ApplyStyleSheetSkin applies any
        /// matching TextBox skin from the page's stylesheet theme. The explicit type, class, style
        /// and test attributes are then added as plain HTML attributes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlgroupname() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            #line 261 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            
            #line default
            #line hidden
            
            #line 261 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            this.groupname = @__ctrl;
            
            #line default
            #line hidden
            
            #line 261 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 261 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            
            #line default
            #line hidden
            
            #line 261 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "required stylish");
            
            #line default
            #line hidden
            
            #line 261 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // The ID groupname is what code-behind and client code use to find this box. The class
            // required stylish marks it for the same client-side validation and styling as the
            // other popup fields.
            @__ctrl.ID = "groupname";
            
            #line default
            #line hidden
            
            #line 261 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 256px; max-width: none; margin-top: 10px");
            
            #line default
            #line hidden
            
            #line 261 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("data-cy", "assetgroups-addassetgroup-groupname");
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the add group form: a literal label, the group name box and a trailing newline.
        /// All three are attached as real child controls through IParserAccessor. No render
        /// delegate is set here, so HtmlForm renders these children itself, in the order they were
        /// added.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm2() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            #line 253 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            
            #line 253 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            this.Form2 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 253 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.ID = "Form2";
            
            #line default
            #line hidden
            
            #line 253 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            // IParserAccessor is the interface the page parser uses to attach children. Each
            // AddParsedSubObject call appends one control to the form's Controls, so the call
            // order below is the output order.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
#line 255 "/configuration/Assetgroups/AssetgroupsActions.aspx"

#line default
#line hidden

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n<label style=\"width: 90px; margin-top: 10px\">\n    Group name:\n</label>\n"));
            
#line 259 "/configuration/Assetgroups/AssetgroupsActions.aspx"

#line default
#line hidden

            // The text box is built and added between the two literals, which puts it right after
            // the Group name label in the rendered form.
            @__parser.AddParsedSubObject(this.@__BuildControlgroupname());
            
#line 261 "/configuration/Assetgroups/AssetgroupsActions.aspx"

#line default
#line hidden

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the filter editor form. It gets no ID and is not stored in a member, so it can
        /// only be reached as Controls[2] of the page, the index used by the addFilter/editFilter
        /// branch of __Render__control1. All of its content comes from __Render__control2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            #line 332 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            
            #line 332 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the filter editor: a compare-type dropdown listing the built-in filter types
        /// followed by the custom fields, an operator dropdown, and an empty cell named
        /// filterSection. The client script fills that cell with the value input for the chosen
        /// type. For editFilter, the stored CurrentFilter Compare and Operator values decide which
        /// options are marked selected. For addFilter none are marked, so the browser shows the
        /// first option of each list.
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 332 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__w.Write("\n        <input type=\"hidden\" value=\"");
            
            #line default
            #line hidden
            
            #line 333 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // The asset group ID comes straight from the request, so it is HTML-encoded before
            // being echoed into the hidden input's value.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["assetGroupID"]));
            
            #line default
            #line hidden
            @__w.Write("\"/>\n        <table id=\"filterTable\">\n            <tr>\n                <td>\n" +
                    "                    <select name=\"filterType\" id=\"filterTypeDrp\" class=\"stylish\">\n" +
                    "                        ");
            
            #line 336 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             // Writes one option per FilterTypes entry. The integer key becomes the option value
             // and the dictionary text becomes the label. The selection test compares both sides
             // as strings, so a stored Compare of 7 selects the option whose key is 7.
             foreach(int key in FilterTypes.Keys) { 
            
            #line default
            #line hidden
            @__w.Write("\n                        <option value=\"");
            
            #line 337 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__w.Write(key);
            
            #line default
            #line hidden
            @__w.Write("\" ");
            
            #line 337 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // The action test comes first, so CurrentFilter is only read for editFilter; for
            // addFilter the condition stops before touching it.
            if(Request["action"] == "editFilter" && CurrentFilter["Compare"].ToString() == key.ToString()) { Response.Write("selected"); }
            
            #line default
            #line hidden
            @__w.Write(">");
            
            #line 337 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__w.Write(FilterTypes[key]);
            
            #line default
            #line hidden
            @__w.Write("</option>\n                        ");
            
            #line 338 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             } 
            
            #line default
            #line hidden
            
            #line 339 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             // Custom fields come after the built-in types in the same dropdown. Each option's
             // value is the CustomNames key whose text equals the row's Customname, data carries
             // the row's Values text, and id carries the Customname. Single throws if that name is
             // missing from CustomNames or appears under more than one key, so CustomFields and
             // CustomNames must match one to one.
             foreach(DataRow row in CustomFields.Rows) { 
            
            #line default
            #line hidden
            @__w.Write("\n                        <option data=\"");
            
            #line 340 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(row["Values"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\" value=\"");
            
            #line 340 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(CustomNames.Single(x => x.Value == row["Customname"].ToString()).Key.ToString()));
            
            #line default
            #line hidden
            @__w.Write("\" id=\"");
            
            #line 340 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(row["Customname"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\" ");
            
            #line 340 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // A custom field is preselected only when the stored Compare is above 18, the range
            // used for custom field codes, and maps through CustomNames to this row's name.
            // Example: Compare 21 selects the row whose Customname equals CustomNames[21], while
            // Compare 7 fails the first numeric test and leaves every custom option unselected.
            // Putting the action test first keeps int.Parse and the lookup from running for
            // addFilter.
            if(Request["action"] == "editFilter" && int.Parse(CurrentFilter["Compare"].ToString()) > 18 && CustomNames[int.Parse(CurrentFilter["Compare"].ToString())] == row["Customname"].ToString()) { Response.Write("selected"); }
            
            #line default
            #line hidden
            @__w.Write(">");
            
            #line 340 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // The visible label is the row's Displayname, HTML-encoded. The id and value
            // attributes hold the internal name and numeric key.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Displayname"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("</option>\n                        ");
            
            #line 341 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             } 
            
            #line default
            #line hidden
            @__w.Write("\n                    </select>\n                </td>\n                <td>\n" +
                    "                    <select name=\"operator\" id=\"operatorDrp\" class=\"stylish\">\n" +
                    "                        <option value=\"1\" ");
            
            #line 345 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // Operator codes 1 to 6 are fixed in this markup and match the codes decoded by the
            // switch in the loadFilters branch of __Render__control1: 1 Equal To, 2 Not Equal To,
            // 3 Like, 4 Not Like, 5 greater or equal, 6 less or equal. int.Parse on the stored
            // Operator runs only for editFilter and throws if the stored text is not a whole
            // number.
            if(Request["action"] == "editFilter" && int.Parse(CurrentFilter["Operator"].ToString()) == 1) { Response.Write("selected"); }
            
            #line default
            #line hidden
            @__w.Write(">Equal To</option>\n                        <option value=\"2\"");
            
            #line 346 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            if(Request["action"] == "editFilter" && int.Parse(CurrentFilter["Operator"].ToString()) == 2) { Response.Write("selected"); }
            
            #line default
            #line hidden
            @__w.Write(">Not Equal To</option>\n                        <option value=\"3\" ");
            
            #line 347 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            if(Request["action"] == "editFilter" && int.Parse(CurrentFilter["Operator"].ToString()) == 3) { Response.Write("selected"); }
            
            #line default
            #line hidden
            @__w.Write(">Like</option>\n                        <option value=\"4\" ");
            
            #line 348 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            if(Request["action"] == "editFilter" && int.Parse(CurrentFilter["Operator"].ToString()) == 4) { Response.Write("selected"); }
            
            #line default
            #line hidden
            @__w.Write(">Not Like</option>\n                        <option value=\"5\" ");
            
            #line 349 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            if(Request["action"] == "editFilter" && int.Parse(CurrentFilter["Operator"].ToString()) == 5) { Response.Write("selected"); }
            
            #line default
            #line hidden
            @__w.Write(">Greater Than or Equal To</option>\n                        <option value=\"6\" ");
            
            #line 350 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            if(Request["action"] == "editFilter" && int.Parse(CurrentFilter["Operator"].ToString()) == 6) { Response.Write("selected"); }
            
            #line default
            #line hidden
            // The filterSection cell is left empty here. swapFilterType, in the
            // addFilter/editFilter script, empties it and inserts the value input for the current
            // compare type each time the type or operator changes.
            @__w.Write(">Less Than or Equal To</option>\n                    </select>\n" +
                    "                </td>\n                <td id=\"filterSection\">\n                </td>\n" +
                    "            </tr>\n        </table>\n    ");
        }
        
        /// <summary>
        /// Creates the CSV file picker for importForm and keeps it in the inherited FileText
        /// member, so the import handler can reach the posted file. The accept attribute narrows
        /// what the browser's file chooser offers to .csv files, and size sets the box width in
        /// characters.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.FileUpload @__BuildControlFileText() {
            global::System.Web.UI.WebControls.FileUpload @__ctrl;
            #line 894 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl = new global::System.Web.UI.WebControls.FileUpload();
            
            #line default
            #line hidden
            
            #line 894 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            this.FileText = @__ctrl;
            
            #line default
            #line hidden
            
            #line 894 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 894 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.ID = "FileText";
            
            #line default
            #line hidden
            
            #line 894 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("size", "35");
            
            #line default
            #line hidden
            
            #line 894 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("accept", ".csv");
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the CSV import form. It posts as multipart/form-data, which a file upload needs,
        /// to the importiplocation action, and targets the hidden iframe upload_target, so the
        /// server's reply lands in that frame and does not replace the dialog. FileText is its only
        /// child, so the render delegate finds it at Controls[0].
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlimportForm() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            #line 884 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            
            #line 884 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            this.importForm = @__ctrl;
            
            #line default
            #line hidden
            
            #line 884 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.ID = "importForm";
            
            #line default
            #line hidden
            
            #line 884 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 884 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // This relative action is replaced on the client by the importipranges script with a
            // path-prefixed URL for the same action. The form therefore posts to the right place
            // wherever the dialog fragment was loaded from.
            @__ctrl.Action = "AssetgroupsActions.aspx?action=importiplocation";
            
            #line default
            #line hidden
            
            #line 884 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 884 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // The target name must equal the iframe name written in __RenderimportForm. The
            // uploadDone handler in the importipranges script reads its reply from
            // frames['upload_target'].
            @__ctrl.Target = "upload_target";
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
#line 894 "/configuration/Assetgroups/AssetgroupsActions.aspx"

#line default
#line hidden

            @__parser.AddParsedSubObject(this.@__BuildControlFileText());
            
#line 897 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderimportForm));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// With a render delegate set, child controls are no longer rendered automatically. This
        /// method therefore renders FileText itself inside the table cell, then writes the target
        /// iframe and the markup returned by LS.General.GetCsrfHtml inside the form, so that markup
        /// is posted along with the file.
        /// </summary>
        private void @__RenderimportForm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 896 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__w.Write("\n       <div>\n           <table>\n               <tr>\n                   <td" +
                    " style=\"padding-right:10px;\"><label>Import File (CSV) </label></td>\n                " +
                    "   <td>");
            
            #line default
            #line hidden
            
            #line 899 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                 // Controls[0] is FileText, the only child added by __BuildControlimportForm.
                 // Adding another child before it would shift this index.
                 parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line hidden
            @__w.Write("</td>\n               </tr>\n               <iframe id=\"upload_target\" name=" +
                    "\"upload_target\" style=\"width:0;height:0;border:0px solid #fff;\"></iframe>\n        " +
                    "   </table>\n       </div>\n       ");
            
            #line 902 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // The LS.General.GetCsrfHtml output is written after the iframe and still inside the
            // form, so whatever fields it contains are submitted with the upload.
            @__w.Write(LS.General.GetCsrfHtml());
            
            #line default
            #line hidden
            @__w.Write("\n   ");
        }
        
        /// <summary>
        /// Creates the hidden field that the Active Directory import script uses to store the
        /// selection: a JSON object that maps each selected row's id to the HTML of its second
        /// cell. It sits inside ImportRangesAD, so the selection is posted with that form, and it
        /// is kept in the inherited tempSelectedOptions member for the server side.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltempSelectedOptions() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            #line 916 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            
            #line default
            #line hidden
            
            #line 916 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            this.tempSelectedOptions = @__ctrl;
            
            #line default
            #line hidden
            
            #line 916 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            
            #line default
            #line hidden
            
            #line 916 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.ID = "tempSelectedOptions";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the Active Directory import form. It posts multipart to importiplocationAD and
        /// targets iframe upload_target2, which is separate from the CSV dialog's upload_target, so
        /// each dialog's uploadDone reads its own frame. Its only child is tempSelectedOptions,
        /// found at Controls[0] by the render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlImportRangesAD() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            #line 906 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            
            #line 906 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            this.ImportRangesAD = @__ctrl;
            
            #line default
            #line hidden
            
            #line 906 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.ID = "ImportRangesAD";
            
            #line default
            #line hidden
            
            #line 906 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 906 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.Action = "AssetgroupsActions.aspx?action=importiplocationAD";
            
            #line default
            #line hidden
            
            #line 906 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 906 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // Must equal the iframe name written in __RenderImportRangesAD. The AD script's submit
            // handler and uploadDone both refer to upload_target2.
            @__ctrl.Target = "upload_target2";
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
#line 916 "/configuration/Assetgroups/AssetgroupsActions.aspx"

#line default
#line hidden

            @__parser.AddParsedSubObject(this.@__BuildControltempSelectedOptions());
            
#line 938 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderImportRangesAD));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders the hidden selection field first, then the shell of the table, whose body starts
        /// empty. The dataTable set up in the loadimportrangesADScreen script fills the body from
        /// the server, and the search_1 box filters the visible rows. The wrapper's fixed height of
        /// 376px is read by that script to size the scroll area.
        /// </summary>
        private void @__RenderImportRangesAD(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 919 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__w.Write("\n    <div id=\"tblImportOptionswrap\" style=\"height: 376px; width: 341p" +
                    "x;max-width: 341px;\">\n        ");
            
            #line default
            #line hidden
            
            #line 920 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             // Controls[0] is tempSelectedOptions, the only child of ImportRangesAD. It must
             // render inside the form so its JSON is posted.
             parameterContainer.Controls[0].RenderControl(__w);
            
            #line default
            #line hidden
            @__w.Write("\n        <table id=\"addImportOptions\" class=\"selecttable\" style=\"width: 100%\"" +
                    ">\n            \n            <thead>\n                <tr>\n                    <" +
                    "th class=\"focusedElement\" width=\"20px;\"></th>\n                    <th>Active di" +
                    "rectory IP Ranges</th>\n                </tr>\n                <tr>\n               " +
                    "     <th width=\"20px;\"></th>\n                    <th style=\"padding-right: 4px\"><i" +
                    "nput type=\"text\" id=\"search_1\" class=\"colsearch\" data-testid=\"input-colsearch-search" +
                    "_1\" style=\"width: 100%\" /></th>\n                </tr>\n            </thead>\n" +
                    "            <iframe id=\"upload_target2\" name=\"upload_target2\" style=\"width:0;height" +
                    ":0;border:0px solid #fff;\"></iframe>\n            <tbody></tbody>\n       </table" +
                    ">\n    </div>\n    ");
            
            #line 935 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // Written inside the form after the table, so the fields from LS.General.GetCsrfHtml
            // are posted with the AD selection.
            @__w.Write(LS.General.GetCsrfHtml());
            
            #line default
            #line hidden
            @__w.Write("\n");
        }
        
        /// <summary>
        /// Applies the page settings, then builds the five forms and attaches them to the page in a
        /// fixed order: Form1, Form2, the filter form, importForm, ImportRangesAD. That order
        /// becomes indexes 0 to 4 of the page's Controls, which __Render__control1 uses to pick the
        /// form for each action. Inserting a control before them, or reordering the calls below,
        /// makes an action render the wrong form.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_assetgroups_assetgroupsactions_aspx @__ctrl) {
            
            #line 1 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 1 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // With view state off, server controls keep no state between posts. Values that must
            // survive a round trip, such as the original IPs of an edited location, travel in
            // hidden inputs and request fields.
            @__ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 1 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // Turns off ASP.NET's check that posted values for server controls match values the
            // server rendered.
            @__ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            
            #line 1 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            
            // Called before any control is created, so culture-dependent text written during build
            // and render, such as the currency symbol in the filter script, uses the culture set
            // here.
            this.InitializeCulture();
            
            #line default
            #line hidden
            
            #line 1 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            
            #line default
            #line hidden
            
            #line 73 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl1 = this.@__BuildControlForm1();
            
            #line default
            #line hidden
            
#line 1 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            // This accessor wraps the page itself, so each form added through it becomes a
            // top-level page control. That is the collection __Render__control1 receives as
            // parameterContainer.
            global::System.Web.UI.IParserAccessor @__parser1 = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line default
            #line hidden
            
#line 1 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            
            #line default
            #line hidden
            
#line 253 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl2 = this.@__BuildControlForm2();
            
            #line default
            #line hidden
            
#line 1 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
            
            #line default
            #line hidden
            
#line 332 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl3 = this.@__BuildControl__control2();
            
            #line default
            #line hidden
            
#line 1 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl4;
            
            #line default
            #line hidden
            
#line 884 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl4 = this.@__BuildControlimportForm();
            
            #line default
            #line hidden
            
#line 1 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl5;
            
            #line default
            #line hidden
            
#line 906 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            @__ctrl5 = this.@__BuildControlImportRangesAD();
            
            #line default
            #line hidden
            
            // All five forms are built first and added afterwards. The sequence of these five
            // calls alone fixes their Controls indexes 0 to 4.
            @__parser1.AddParsedSubObject(@__ctrl1);
            @__parser1.AddParsedSubObject(@__ctrl2);
            @__parser1.AddParsedSubObject(@__ctrl3);
            @__parser1.AddParsedSubObject(@__ctrl4);
            @__parser1.AddParsedSubObject(@__ctrl5);
            
            // Because the page has its own render delegate, none of the five forms renders by
            // default. A form is written only when __Render__control1 renders it explicitly for
            // the matching action, so a request shows at most the one fragment it asked for.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Chooses the response content from Request["action"]. The HttpRequest indexer looks in
        /// the query string, then the form, cookies and server variables, so the action can come
        /// from the URL or from a posted field. The checks run as three consecutive blocks: the two
        /// form dialogs, loadFilters, and a chain for filter editing, IP location lists and the two
        /// imports. Every branch but the last returns after writing its fragment.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 15 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            
            // These headers are set for every action before any branching. Repeated loads of the
            // same URL, such as reloading loadFilters after a save, then fetch fresh content and
            // not a cached copy. An Expires value of -1 marks the response as already expired.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            
            #line default
            #line hidden
            
            #line 19 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            
                // Branch for the IP location dialog. On a postback this block writes nothing and
                // control falls through to the later checks. None of those match these two
                // actions, so a postback produces no markup from this method.
                if (Request["action"] == "frmaddiprangelocation" || Request["action"] == "editIPLocation") { 
                    if (!IsPostBack) { 
                    
            #line default
            #line hidden
            @__w.Write("\n        <script>\n            $(document).ready(function() {\n                ");
            
            #line 22 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                     // When an edited location already has a package share, the username and
                     // password start out required. The change handler written below keeps that
                     // rule in step as the share text changes. A blank share compares equal to the
                     // empty string and leaves both fields optional.
                     if (Request["action"] == "editIPLocation" && CurrentIPLocation["PackageShare"].ToString() != "") { 
                    
            #line default
            #line hidden
            @__w.Write("\n                $(\"#txtshareusername\").prop(\"required\", true);\n" +
                    "                $(\"#txtsharepassword\").prop(\"required\", true);\n                ");
            
            #line 24 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                } 
            
            #line default
            #line hidden
            // The script ties the username and password requirements to the package share text. It
            // toggles the password box between hidden and plain text by swapping the element, and
            // it keeps spaces out of the IP fields by blocking the space key and trimming on focus
            // loss. The swapped element keeps id txtsharepassword and name SharePassword, so the
            // post is unchanged. Single quotes in the typed text become &#39;, so they survive
            // inside the single-quoted value attribute, and the asterisk placeholder is cleared on
            // the first switch to text.
            @__w.Write("\n                $(\".infoIcon\").tooltip();\n            });\n            \n" +
                    "            $(document).on(\"change\", \"#txtpackageshare\", function () {\n" +
                    "                if ($(this).val() != \"\") {\n" +
                    "                    $(\"#txtshareusername\").prop(\"required\", true);\n" +
                    "                    $(\"#txtsharepassword\").prop(\"required\", true);\n" +
                    "                } else {\n" +
                    "                    $(\"#txtshareusername\").prop(\"required\", false);\n" +
                    "                    $(\"#txtsharepassword\").prop(\"required\", false);\n" +
                    "                }\n            });\n            \n" +
                    "            $(\"#Form1 .togglePasswordMode\").change(function (event) {\n" +
                    "                var id = \"txtsharepassword\";\n" +
                    "                var text = $(\"#\" + id).val().replace(/\\'/g, '&#39;');\n" +
                    "                if ($(\"#\" + id).prop(\"type\") == \"password\") {\n" +
                    "                    if (text == \"*****\") text = \"\";\n" +
                    "                    $(\"#\" + id).after('<input type=\"text\"  id=\"txtsharepassword\" name=\"SharePassword\" style=\"width:240px\"" +
                    " class=\"stylish\" value=\"' + text + '\" spellcheck=\"false\" autocomplete=\"off\"/>');\n" +
                    "                    $(\"#\" + id).remove();\n" +
                    "                } else if ($(\"#\" + id).prop(\"type\") == \"text\") {\n" +
                    "                    $(\"#\" + id).after('<input type=\"password\"  id=\"txtsharepassword\" name=\"SharePassword\" style=\"width:240px\"" +
                    " class=\"stylish\" value=\"' + text + '\" spellcheck=\"false\" autocomplete=\"off\"/>');\n" +
                    "                    $(\"#\" + id).remove();\n" +
                    "                } else {\n" +
                    "                    CustomAlert(\"error showing/hiding password\", \"Error\", \"error\");\n" +
                    "                }\n            });\n\n" +
                    "            $(document).ready(function () {\n" +
                    "                $(\"#txtstartip, #txtendip\").keydown(function (event) {\n" +
                    "                    if (event.keyCode == 32) {\n" +
                    "                        event.preventDefault();\n" +
                    "                    }\n                });\n\n" +
                    "                $(\"#txtstartip, #txtendip\").focusout(function (event) {\n" +
                    "                    var trimmedStartIp = $.trim($(\"#txtstartip\").val());\n" +
                    "                    var trimmedEndIp = $.trim($(\"#txtendip\").val());\n" +
                    "                    $(\"#txtstartip\").val(trimmedStartIp);\n" +
                    "                    $(\"#txtendip\").val(trimmedEndIp);\n" +
                    "                });\n            });\n        </script>\n\n        ");
            
            #line 59 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                         // Controls[0] is Form1, whose inner content comes from __RenderForm1. It
                         // is written after the script that binds its events.
                         parameterContainer.Controls[0].RenderControl(__w); 
            
            #line default
            #line hidden
            @__w.Write("\n");
            
            #line 60 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                        // Returning here keeps the later blocks from adding anything to the dialog
                        // fragment.
                        return;
                    } 
                } 
                else if (Request["action"] == "frmAddGroup" || Request["action"] == "addDynamicGroup") { 
                    // Group dialog branch. frmAddGroup and addDynamicGroup both show the same
                    // Form2 with the group name box. On a postback nothing is written, because the
                    // later checks do not match either action.
                    if (!IsPostBack) 
                    { 
            
            #line default
            #line hidden
            
            #line 64 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                         // Controls[1] is Form2, whose children (label, group name box, newline)
                         // render normally because it has no render delegate.
                         parameterContainer.Controls[1].RenderControl(__w); 
            
            #line default
            #line hidden
            @__w.Write("\n");
            
            #line 65 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                        return;
                    } 
                } 
            
            #line default
            #line hidden
            
            #line 284 "/configuration/Assetgroups/AssetgroupsActions.aspx"
            
                // Filter list for one asset group, identified by the assetGroupID request value.
                // It writes the table setup script, then one row per Filters row with the compare,
                // operator and value shown as readable text, and finally an empty row with class
                // dummy. Unlike the dialog branches, this check does not test IsPostBack.
                if (Request["action"] == "loadFilters") { 
            
            #line default
            #line hidden
            // The script passes #filterTbl, this page's URL and a column definition to
            // MakeConfigtablesArray, and stores the filterTbl entry of the result in
            // window.tables. The column definition draws column 6 of each row as an edit icon link
            // with class editFilter, which the click handler below relies on.
            @__w.Write("\n<script type=\"text/javascript\">\n    $(document).ready(function () {\n" +
                    "        window.tables[\"filterTbl\"] = MakeConfigtablesArray(\"#filterTbl\", \"AssetgroupsActions.aspx\",\n" +
                    "        {\n            \"aoColumnDefs\": [\n                {\n" +
                    "                    \"aTargets\": [6],\n                    \"mData\": \"\",\n" +
                    "                    \"mRender\": function () {\n" +
                    "                        var temp = $(\"<div/>\");\n" +
                    "                        var link = $(\"<a/>\", { href: '#' }).addClass(\"editFilter\");\n" +
                    "                        var img = $(\"<img />\", { src: '");
            
            #line 298 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             // Every image and page URL in the emitted script starts with the value of
             // LS.General.PathPrefix(), as here for the edit icon.
             @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            // The edit handler reads the filter ID from the row's second cell. The link's first
            // parent is its cell, the second is the row, and child 1 is the FilterID cell written
            // for each row below. If the dialog's JSON reply has Error set, Emsg is shown above
            // the dialog buttons and returning false keeps the dialog open. Otherwise #filterBox
            // reloads with this same loadFilters action.
            @__w.Write("images/edit.png' }).addClass(\"left icon2\");\n" +
                    "                        img.appendTo(link);\n" +
                    "                        link.appendTo(temp);\n" +
                    "                        return temp.html();\n" +
                    "                    }\n                }\n            ]\n" +
                    "        })[\"filterTbl\"];\n            \n        $(\".rightBlock\").show();\n    });\n        \n" +
                    "    $(document).on(\"click\", \".editFilter\", function (event) {\n" +
                    "        event.preventDefault();\n" +
                    "        var filterId = $(this).parents().eq(1).children().eq(1).text();\n" +
                    "        StandardDialog(\"");
            
            #line 315 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                   @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=editFilter&assetGroupID=");
            
            #line 315 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                   @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["assetGroupID"]));
            
            #line default
            #line hidden
            // The success path reloads the whole list fragment into #filterBox, and does not patch
            // a single row, so after an edit every row is decoded again by the server code below.
            @__w.Write("&filterID=\"+filterId,\"Edit Filter\", function (data) {\n" +
                    "            var r = $.parseJSON(data);\n            if (r.Error) {\n" +
                    "                $(\".ui-dialog-buttonpane .verror\").remove();\n" +
                    "                $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror' data-cy='errormessage'>" +
                    "  <span class='rred'>Error while saving:<br /> \" + r.Emsg + \"</span><br></div>\");\n" +
                    "                return false;\n            }\n" +
                    "            $(\"#filterBox\").load(\"");
            
            #line 320 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                     @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=loadFilters&assetGroupID=");
            
            #line 320 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                     @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["assetGroupID"]));
            
            #line default
            #line hidden
            @__w.Write("\");\n            return true;\n        });\n    });\n</script>\n" +
                    "<div class=\"configbartop\" style=\"float: inherit; margin:0px;\"><span id=\"assetGroupTitle\" class=\"bold\">Filters</span></div>\n" +
                    "<div class=\"smallGeneralMargin\">\n    <a href=\"");
            
            #line 325 "/configuration/Assetgroups/AssetgroupsActions.aspx"
       @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=addFilter&assetGroupID=");
            
            #line 325 "/configuration/Assetgroups/AssetgroupsActions.aspx"
       @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["assetGroupID"]));
            
            #line default
            #line hidden
            // The Add Filter link points at the addFilter action for the same group. Its rel value
            // names the filterTbl table next to it.
            @__w.Write("\" class=\"btn AddForm\" title=\"Add Filter\"\n        rel=\"filterTbl\">\n" +
                    "        <img src=\"../../images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top: 2px\" />&nbsp;Add Filter</a>\n" +
                    "    <table class=\"configtable verySmallTopMargin\" id=\"filterTbl\">\n" +
                    "        <thead>\n            <tr>\n                <th></th>\n" +
                    "                <th class=\"dummy\"></th>\n                <th class=\"dummy\"></th>\n" +
                    "                <th>Compare</th>\n                <th>Operator</th>\n" +
                    "                <th>Filter</th>\n                <th></th>\n                <th></th>\n" +
                    "            </tr>\n        </thead>\n        <tbody>\n            ");
            
            #line 338 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             // Each row has these cells in order: icon, FilterID, raw Compare code, compare name,
             // operator, value, an empty cell, and the delete link. The FilterID and Compare cells
             // carry class dummy and keep the raw IDs next to the readable text. The edit handler
             // above depends on FilterID staying at position 1.
             foreach (DataRow row in Filters.Rows) { 
            
            #line default
            #line hidden
            @__w.Write("\n            <tr>\n                <td><img src=\"");
            
            #line 340 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                         @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/filter.png\" width=\"16\" height=\"16\" class=\"assetgrimg\" /></td>\n" +
                    "                <td class=\"dummy\" axis=\"filterID\">");
            
            #line 341 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                         @__w.Write(System.Web.HttpUtility.HtmlEncode(row["FilterID"]));
            
            #line default
            #line hidden
            @__w.Write("</td>\n                <td class=\"lock dummy\" axis=\"filterTypeID\">");
            
            #line 342 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                         @__w.Write(row["Compare"]);
            
            #line default
            #line hidden
            @__w.Write("</td>\n                <td class=\"lock\">\n                    ");
            
            #line 344 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                     // Codes below 19 are built-in types, named by FilterTypes. Codes of 19 and
                     // above are custom fields, named by mapping the code to a Customname through
                     // CustomNames and taking that CustomFields row's Displayname. Example:
                     // Compare 9 shows FilterTypes[9], and Compare 21 shows the Displayname of the
                     // row whose Customname is CustomNames[21]. The [0] index throws
                     // IndexOutOfRangeException when Select finds no such row.
                     int compare = int.Parse(row["Compare"].ToString());
                        string comparename;
                        if(compare < 19) {
                            comparename = FilterTypes[compare];
                        } else {
                            comparename = CustomFields.Select("Customname = '" + CustomNames[int.Parse(row["Compare"].ToString())] + "'")[0]["Displayname"].ToString();
                        }
            
            #line default
            #line hidden
            
            #line 351 "/configuration/Assetgroups/AssetgroupsActions.aspx"
               // The compare name is HTML-encoded before output, since custom field display names
               // are user-defined text.
               Response.Write(System.Web.HttpUtility.HtmlEncode(comparename)); 
            
            #line default
            #line hidden
            @__w.Write("\n                </td>\n                <td class=\"lock centeredText\">\n                    ");
            
            #line 354 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                     // Uses the same operator codes as the operator dropdown in
                     // __Render__control2. Codes 5 and 6 show as >= and <= here, not as the
                     // dropdown's longer labels, and any other code leaves the cell empty.
                     int op = int.Parse(row["Operator"].ToString());
                        string opname;
                        switch (op)
                        {
                            case 1:
                                opname = "Equal To";
                                break;
                            case 2:
                                opname = "Not Equal To";
                                break;
                            case 3:
                                opname = "Like";
                                break;
                            case 4:
                                opname = "Not Like";
                                break;
                            case 5:
                                opname = ">=";
                                break;
                            case 6:
                                opname = "<=";
                                break;
                            default:
                                opname = "";
                                break;
                        }
            
            #line default
            #line hidden
            
            #line 376 "/configuration/Assetgroups/AssetgroupsActions.aspx"
               Response.Write(opname); 
            
            #line default
            #line hidden
            @__w.Write("\n                </td>\n                <td class=\"lock\">\n                    ");
            
            #line 379 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                     // The value starts as the stored text and is replaced for types stored as
                     // codes. Type 3 appends VersionCompareValue after a space. Types 7, 12, 14
                     // and 18 turn the stored numeric ID into display text through the
                     // LS.CF.AssetgroupsActions lookups, after int.Parse, which throws if the text
                     // is not a whole number. Other built-in types show the stored text unchanged.
                     // Example: Compare 3 with stored values A and B shows "A B".
                     string comparevalue = row["Comparevalue"].ToString();
                        switch (int.Parse(row["Compare"].ToString()))
                        {
                            case 3:
                                //showversion
                                comparevalue = row["Comparevalue"] + " " + row["VersionCompareValue"];
                                break;
                            case 7:
                                //assettype
                                comparevalue = LS.CF.AssetgroupsActions.GetAssetTypeByID(int.Parse(comparevalue));
                                break;
                            case 12:
                                //state
                                comparevalue = LS.CF.AssetgroupsActions.GetStateByID(int.Parse(comparevalue));
                                break;
                            case 14:
                                //domainrole
                                comparevalue = LS.CF.AssetgroupsActions.GetDomainRoleByID(int.Parse(comparevalue));
                                break;
                            case 18:
                                //chassistype
                                comparevalue = LS.CF.AssetgroupsActions.GetChassisByID(int.Parse(comparevalue));
                                break;
                        }
                        // For custom fields (codes above 18) whose custom type is 2, the same type
                        // that the editor script shows as a date picker, the stored text is parsed
                        // as a date and formatted with the current user's DateFormat. Only the
                        // text before the first space is kept, which drops any time part the
                        // format adds. DateTime.Parse throws if the stored text is not a date.
                        if (int.Parse(row["Compare"].ToString()) > 18)
                        {
                            int type = LS.CF.AssetgroupsActions.GetCustomType(int.Parse(row["Compare"].ToString()));
                            if (type == 2)
                            {
                                comparevalue = DateTime.Parse(comparevalue).ToString(LS.User.Current().DateFormat).Split(' ')[0];
                            }
                        }
            
            #line default
            #line hidden
            
            #line 407 "/configuration/Assetgroups/AssetgroupsActions.aspx"
               // The final value is attribute-encoded before being written as cell text, so stored
               // markup characters appear as text.
               Response.Write(System.Web.HttpUtility.HtmlAttributeEncode(comparevalue)); 
            
            #line default
            #line hidden
            @__w.Write("\n                </td>\n                <td class=\"lock\">\n                </td>\n" +
                    "                <td class=\"lock\">\n" +
                    "                    <a class=\"table-action-deletelink\" href=\"#\" rel=\"delFilter\">\n" +
                    "                        <img src=\"");
            
            #line 412 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                         @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/delete16.png\" /></a>\n                </td>\n            </tr>\n            ");
            
            #line 414 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             } 
            
            #line default
            #line hidden
            // After the data rows comes one extra row with class dummy, the same cell layout and
            // no data. It is written even when Filters has no rows.
            @__w.Write("\n            <tr class=\"dummy\">\n                <td>\n                    <img src=\"");
            
            #line 416 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                         @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/filter.png\" width=\"16\" height=\"16\" class=\"assetgrimg\" />\n" +
                    "                </td>\n                <td class=\"dummy\" axis=\"filterID\">\n                </td>\n" +
                    "                <td class=\"lock dummy\" axis=\"filterTypeID\"></td>\n" +
                    "                <td class=\"lock\">\n                </td>\n" +
                    "                <td class=\"lock centeredText\" style=\"text-align: center\">\n                </td>\n" +
                    "                <td class=\"lock\">\n                </td>\n" +
                    "                <td>\n                </td>\n                <td>\n" +
                    "                    <a class=\"table-action-deletelink\" href=\"#\" rel=\"delFilter\">\n" +
                    "                        <img src=\"");
            
            #line 431 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                         @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/delete16.png\" /></a>\n                </td>\n            </tr>\n" +
                    "        </tbody>\n    </table>\n</div>\n");
            
            #line 437 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                    // Ends the loadFilters response, so none of the later branches can add to the
                    // list fragment.
                    return; 
                } 
                
            
            #line default
            #line hidden
            
            #line 443 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                // Filter editor dialog. isEdit is true only for editFilter, and only then is
                // CurrentFilter read. The emitted script builds the value input for the chosen
                // compare type and, when editing, fills it with the stored value. On a postback
                // this block writes nothing, and the else-if chain after it is skipped.
                if ((Request["action"] == "addFilter") || (Request["action"] == "editFilter")) { 
                    if (!IsPostBack) {  bool isEdit = Request["action"] == "editFilter" ;
            
            #line default
            #line hidden
            // Changing the compare type rebuilds the value input and resets any select to its
            // first option. Changing the operator also rebuilds it with the current type, because
            // type 5 shows a text box for Like and Not Like but an IP location select for other
            // operators. The off call before on stops the document-level operator handlers from
            // piling up when the dialog is loaded again into the same page.
            @__w.Write("\n  <script type=\"text/javascript\">\n" +
                    "      $(\"#filterTypeDrp\").on(\"change\", function () {\n" +
                    "          if($(this).find(\"option:selected\").attr(\"type\") != undefined) {\n" +
                    "              swapFilterType($(this).find(\"option:selected\").attr(\"id\"));\n" +
                    "          }else {\n" +
                    "              swapFilterType($(this).val());\n" +
                    "              $(\"select#filterInput\").prop('selectedIndex', 0);\n" +
                    "          }\n      });\n\n" +
                    "     $(document).off('change', '#operatorDrp');\n" +
                    "     $(document).on('change', '#operatorDrp', function (){\n" +
                    "        swapFilterType($(\"#filterTypeDrp\").val());\n" +
                    "        $(\"select#filterInput\").prop('selectedIndex', 0);\n" +
                    "     });\n\n      $(document).ready(function () {\n          ");
            
            #line 467 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             // When editing, the first input matches the stored Compare code. A new filter starts
             // with type 11, matching the fixed select of X86-based PC and X64-based PC, even
             // though the compare dropdown itself shows its first option.
             if (isEdit) { 
            
            #line default
            #line hidden
            @__w.Write("\n          swapFilterType(\"");
            
            #line 468 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                     @__w.Write(CurrentFilter["Compare"]);
            
            #line default
            #line hidden
            @__w.Write("\");\n          ");
            
            #line 469 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             } else { 
            
            #line default
            #line hidden
            @__w.Write("\n          swapFilterType(\"11\");    \n          ");
            
            #line 470 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             } 
            
            #line default
            #line hidden
            // swapFilterType first removes any version row left by an earlier type 3, then splits
            // on type < 19. That test converts the string to a number, while the switch cases
            // compare strings such as "3". Text cases are pre-filled only when editing and the
            // stored Compare equals that case, so switching to another type in edit mode shows an
            // empty box.
            @__w.Write("\n          $(\".numeric\").numeric();\n      });\n      \n\n" +
                    "      //INPUT TYPE SWAPPEN\n      function swapFilterType(type) {\n" +
                    "          var input;\n          var option;\n" +
                    "          var operatorValue = $(\"#operatorDrp option:selected\").val();\n" +
                    "          $(\"#versionRow\").remove();\n          if(type < 19){\n" +
                    "              switch (type) {\n                  case \"0\":\n" +
                    "                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
            
            #line 490 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                   // Example: editing a filter stored with Compare 1
                                                                                   // and value X emits value:"X" in case 1 and value:""
                                                                                   // in every other case. JavaScriptStringEncode keeps
                                                                                   // quotes and backslashes in X from ending the
                                                                                   // JavaScript string.
                                                                                   if(isEdit && CurrentFilter["Compare"].ToString() == "0") {Response.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));}
            
            #line default
            #line hidden
            @__w.Write("\"}).addClass(\"stylish\");\n                      break;\n              case \"1\":\n" +
                    "                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
            
            #line 493 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                   if(isEdit && CurrentFilter["Compare"].ToString() == "1") {Response.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));}
            
            #line default
            #line hidden
            @__w.Write("\"}).addClass(\"stylish\");\n                      break;\n              case \"2\":\n" +
                    "                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
            
            #line 496 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                   if(isEdit && CurrentFilter["Compare"].ToString() == "2") {Response.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));}
            
            #line default
            #line hidden
            @__w.Write("\"}).addClass(\"stylish\");\n                      break;\n              case \"6\":\n" +
                    "                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
            
            #line 498 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                   if(isEdit && CurrentFilter["Compare"].ToString() == "6") {Response.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));}
            
            #line default
            #line hidden
            @__w.Write("\"}).addClass(\"stylish\");\n                      break;\n              case \"9\":\n" +
                    "                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
            
            #line 500 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                   if(isEdit && CurrentFilter["Compare"].ToString() == "9") {Response.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));}
            
            #line default
            #line hidden
            // Types 9 and 13 get the classes numeric, number and required. The .numeric() call at
            // the end of swapFilterType acts on elements with class numeric, and the value may not
            // be left empty.
            @__w.Write("\"}).addClass(\"stylish numeric number required\");\n                      break;\n              case \"13\":\n" +
                    "                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
            
            #line 503 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                   if(isEdit && CurrentFilter["Compare"].ToString() == "13") {Response.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));}
            
            #line default
            #line hidden
            @__w.Write("\"}).addClass(\"stylish numeric number required\");\n                      break;\n              case \"15\":\n" +
                    "                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
            
            #line 506 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                   if(isEdit && CurrentFilter["Compare"].ToString() == "15") {Response.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));}
            
            #line default
            #line hidden
            @__w.Write("\"}).addClass(\"stylish\");\n                      break;\n              case \"16\":\n" +
                    "                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
            
            #line 508 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                   if(isEdit && CurrentFilter["Compare"].ToString() == "16") {Response.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));}
            
            #line default
            #line hidden
            @__w.Write("\"}).addClass(\"stylish\");\n                      break;\n              case \"17\":\n" +
                    "                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
            
            #line 510 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                   if(isEdit && CurrentFilter["Compare"].ToString() == "17") {Response.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));}
            
            #line default
            #line hidden
            @__w.Write("\"}).addClass(\"stylish\");\n                      break;\n              case \"3\":\n" +
                    "                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
            
            #line 512 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                                                     if(isEdit && CurrentFilter["Compare"].ToString() == "3") {Response.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));}
            
            #line default
            #line hidden
            // Type 3 adds a second table row to filterTable holding a Software Version label, a
            // Like label and an input named version. The removal at the top of swapFilterType
            // deletes that row again when another type is chosen, so only one version row exists
            // at a time.
            @__w.Write("\"}).addClass(\"stylish\");\n" +
                    "                      var tr = $(\"<tr/>\",{id:\"versionRow\"});\n" +
                    "                  var td = $(\"<td/>\").css(\"padding-left\",\"8px\");\n" +
                    "                  var versionInput = $(\"<input/>\",{name:\"version\", value:\"");
            
            #line 515 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                                         // The version box is filled from VersionComparevalue
                                                                                                         // only when editing a filter whose stored Compare is
                                                                                                         // 3.
                                                                                                         if(isEdit && System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Compare"].ToString()) == "3") {Response.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["VersionComparevalue"].ToString()));}
            
            #line default
            #line hidden
            @__w.Write("\"}).addClass(\"stylish\");\n" +
                    "                      td.html(\"Software Version\");\n" +
                    "                  tr.append(td);\n" +
                    "                  td = $(\"<td/>\").css(\"padding-left\",\"8px\");\n" +
                    "                  td.html(\"Like\");\n" +
                    "                  tr.append(td);\n" +
                    "                  td = $(\"<td/>\");\n" +
                    "                  td.append(versionInput);\n" +
                    "                  tr.append(td);\n" +
                    "                  $(\"#filterTable\").append(tr);\n" +
                    "                  break;\n" +
                    "\t          case \"5\" :\n" +
                    "                  if (operatorValue === \"3\" || operatorValue === \"4\") {\n" +
                    "                    input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
            
            #line 536 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                   // With operator Like (3) or Not Like (4) the user
                                                                                   // types a pattern. Otherwise a select lists every
                                                                                   // IPLocations row by name. operatorValue is read
                                                                                   // when swapFilterType starts, which is why the
                                                                                   // operator change handler rebuilds this input.
                                                                                   if(isEdit && CurrentFilter["Compare"].ToString() == "5") {Response.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));}
            
            #line default
            #line hidden
            @__w.Write("\"}).addClass(\"stylish\");\n                  } else {\n" +
                    "                    input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\n" +
                    "                    ");
            
            #line 538 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                     // Option values and texts go through JavaScriptStringEncode because they sit
                     // inside JavaScript string literals. That encoder escapes both single and
                     // double quotes, so the single-quoted value strings here are covered too.
                     foreach (DataRow row in IPLocations.Rows){ 
            
            #line default
            #line hidden
            @__w.Write("\n                    option = $(\"<option/>\", { value: '");
            
            #line 539 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(row["IPLocation"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("' });\n                    option.text(\"");
            
            #line 540 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(row["IPLocation"].ToString()));
            
            #line default
            #line hidden
            // After the option loop, a val() call selecting the stored value is emitted only when
            // editing a type 5 filter. For a new filter, the select keeps its first option.
            @__w.Write("\");\n                    option.appendTo(input);\n                    ");
            
            #line 541 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             } if(isEdit && CurrentFilter["Compare"].ToString() == "5") { @__w.Write("input.val(\"" + System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()) + "\");"); }
            
            #line default
            #line hidden
            @__w.Write("\n                  }\n                  break;\n              case \"7\":\n" +
                    "                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\n" +
                    "                  ");
            
            #line 545 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                   // Type 7 options use the AssetType code as value and AssetTypeName as text, so
                   // the stored Comparevalue is the code. loadFilters turns it back into a name
                   // with GetAssetTypeByID.
                   foreach (DataRow row in AssetTypes.Rows){ 
            
            #line default
            #line hidden
            @__w.Write("\n                  option = $(\"<option/>\", { value: '");
            
            #line 546 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                           @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(row["AssetType"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("' });\n                  option.text(\"");
            
            #line 547 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                          @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(row["AssetTypeName"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\");\n                  option.appendTo(input);\n                  ");
            
            #line 548 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             } if(isEdit && CurrentFilter["Compare"].ToString() == "7") { @__w.Write("input.val(\"" + System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()) + "\");"); }
            
            #line default
            #line hidden
            @__w.Write("\n                  break;\n              case \"8\":\n" +
                    "                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\n" +
                    "                  ");
            
            #line 550 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                   // Type 8 uses OSname as both value and text, so the stored value is the name
                   // itself, and loadFilters shows it unchanged.
                   foreach(DataRow row in Oss.Rows){ 
            
            #line default
            #line hidden
            @__w.Write("\n                  option = $(\"<option/>\",{value:\"");
            
            #line 551 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                   @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(row["OSname"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\", text:\"");
            
            #line 551 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                          @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(row["OSname"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\"});\n                  option.appendTo(input);\n                  ");
            
            #line 552 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             } if(isEdit && CurrentFilter["Compare"].ToString() == "8") { @__w.Write("input.val(\"" + System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()) + "\");"); }
            
            #line default
            #line hidden
            @__w.Write("\n                  break;\n              case \"10\":\n" +
                    "                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\n" +
                    "                  ");
            
            #line 554 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                   // Type 10 uses Servername as both value and text. As with type 8, the stored
                   // value is shown unchanged in the list.
                   foreach(DataRow row in ScanServers.Rows){ 
            
            #line default
            #line hidden
            @__w.Write("\n                  option = $(\"<option/>\",{value:\"");
            
            #line 555 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                   @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(row["Servername"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\", text:\"");
            
            #line 555 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                              @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(row["Servername"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\"});\n                  option.appendTo(input);\n                  ");
            
            #line 556 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             } if(isEdit && CurrentFilter["Compare"].ToString() == "10") { @__w.Write("input.val(\"" + System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()) + "\");"); }
            
            #line default
            #line hidden
            // Type 11 has two fixed options whose value and text are identical. The stored
            // Comparevalue must be one of these two strings for val() to select it when editing.
            @__w.Write("\n                  break;\n              case \"11\":\n" +
                    "                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\n" +
                    "                  option = $(\"<option/>\",{value:\"X86-based PC\", text:\"X86-based PC\"});\n" +
                    "                  option.appendTo(input);\n" +
                    "                  option = $(\"<option/>\",{value:\"X64-based PC\", text:\"X64-based PC\"});\n" +
                    "                  option.appendTo(input);\n" +
                    "                  ");
            
            #line 562 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             if(isEdit && CurrentFilter["Compare"].ToString() == "11") { @__w.Write("input.val(\"" + System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()) + "\");"); }
            
            #line default
            #line hidden
            @__w.Write("\n                  break;\n              case \"12\":\n" +
                    "                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\n" +
                    "                  ");
            
            #line 564 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                   // Type 12 stores the State code and shows StateName; loadFilters reverses this
                   // with GetStateByID.
                   foreach(DataRow row in States.Rows){ 
            
            #line default
            #line hidden
            @__w.Write("\n                  option = $(\"<option/>\",{value:\"");
            
            #line 565 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                   @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(row["State"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\", text:\"");
            
            #line 565 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(row["StateName"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\"});\n                  option.appendTo(input);\n                  ");
            
            #line 566 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             } if(isEdit && CurrentFilter["Compare"].ToString() == "12") { @__w.Write("input.val(\"" + System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()) + "\");"); }
            
            #line default
            #line hidden
            @__w.Write("\n                  break;\n              case \"14\":\n" +
                    "                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\n" +
                    "                  ");
            
            #line 568 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                   // Type 14 stores the Domainrole code and shows Domainrolename; loadFilters
                   // reverses this with GetDomainRoleByID.
                   foreach(DataRow row in DomainRoles.Rows){ 
            
            #line default
            #line hidden
            @__w.Write("\n                  option = $(\"<option/>\",{value:\"");
            
            #line 569 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                   @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(row["Domainrole"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\", text:\"");
            
            #line 569 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                              @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(row["Domainrolename"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\"});\n                  option.appendTo(input);\n                  ");
            
            #line 570 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             } if(isEdit && CurrentFilter["Compare"].ToString() == "14") { @__w.Write("input.val(\"" + System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()) + "\");"); }
            
            #line default
            #line hidden
            @__w.Write("\n                  break;  \n              case \"18\":\n" +
                    "                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\n" +
                    "                  ");
            
            #line 572 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                   // Type 18 stores the ChassisType code, which loadFilters turns back into a name
                   // with GetChassisByID.
                   foreach (DataRow row in Chassiss.Rows){ 
            
            #line default
            #line hidden
            @__w.Write("\n                  option = $(\"<option/>\", { value: '");
            
            #line 573 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                           @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(row["ChassisType"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("' });\n                  option.text(\"");
            
            #line 574 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                           @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.JavaScriptStringEncode(row["ChassisName"].ToString())));
            
            #line default
            #line hidden
            @__w.Write("\");\n                  option.appendTo(input);\n                  ");
            
            #line 575 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             } if(isEdit && CurrentFilter["Compare"].ToString() == "18") { @__w.Write("input.val(\"" + System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()) + "\");"); }
            
            #line default
            #line hidden
            // Code 4 is the only built-in code from 0 to 18 without its own case, so it lands
            // here. Unlike the cases above, this box is filled whenever editing, whatever the
            // stored Compare is.
            @__w.Write("\n                  break;\n              default:\n" +
                    "                  input = $(\"<input/>\", { type: \"text\",  name: \"filter\", id: \"filterInput\" }).addClass(\"stylish\");\n" +
                    "                  input.val(\"");
            
            #line 578 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                             if(isEdit) {
                            Response.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                        } else {
                            Response.Write("");
                        }
            
            #line default
            #line hidden
            // The new input replaces whatever filterSection held. Date, time and numeric widgets
            // are then attached to any matching elements, and the date picker takes the current
            // user's JDateFormat and Firstdayofweek.
            @__w.Write("\");\n              }\n              $(\"#filterSection\").empty();\n" +
                    "              $(\"#filterSection\").append(input);\n" +
                    "              $(\".datepicker\").datepicker({ dateFormat: '");
            
            #line 583 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                  @__w.Write(LS.User.Current().JDateFormat);
            
            #line default
            #line hidden
            @__w.Write("', firstDay: '");
            
            #line 583 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                             @__w.Write(LS.User.Current().Firstdayofweek);
            
            #line default
            #line hidden
            // The else branch handles codes of 19 and above, which are custom fields.
            @__w.Write("' });\n              $(\".timepicker\").LSTimePicker();\n" +
                    "              $(\".numeric\").numeric();\n          }\n          else\n          {\n" +
                    "              $.post(\"");
            
            #line 589 "/configuration/Assetgroups/AssetgroupsActions.aspx"
               @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            // For custom fields the script posts action getCustomType with the compare code and
            // builds the input inside the reply callback, so the input appears only after the
            // reply arrives. The JSON reply supplies type, and for types 4 and 5 a comma-separated
            // values list.
            @__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx\",{action:\"getCustomType\",compare:type},function (data) {\n" +
                    "                  var custom = $.parseJSON(data);\n" +
                    "                  switch(custom.type){\n" +
                    "                  case \"1\":\n" +
                    "                      input = $(\"<textarea/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", rows:5}).addClass(\"stylish\");\n" +
                    "                      ");
            
            #line 593 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       // Each edit pre-fill in this callback is guarded twice. The server emits it
                       // only in edit mode, and the emitted if(type == code) test applies it only
                       // while the user is still on the stored field. Example: editing a filter
                       // stored with Compare 21 and switching to 22 leaves the new input empty.
                       if(isEdit){ 
            
            #line default
            #line hidden
            @__w.Write("\n                      if(type == ");
            
            #line 594 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                               @__w.Write(CurrentFilter["Compare"]);
            
            #line default
            #line hidden
            @__w.Write("){\n                          input.text(\"");
            
            #line 595 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                 @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\");\n                      }\n                      ");
            
            #line 597 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       } 
            
            #line default
            #line hidden
            // Custom type 2 is a required date text box with the datepicker class. Its stored date
            // is set after insertion, further down, not here. Type 3 is a checkbox whose posted
            // value is Yes, checked when editing and the stored value is exactly Yes.
            @__w.Write("\n                      break;\n                  case \"2\":\n" +
                    "                      input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\"}).addClass(\"datepicker stylish date required\");\n" +
                    "                      break;\n                  case \"3\":\n" +
                    "                      input = $(\"<input/>\", { type: \"checkbox\", name: \"filter\", id: \"filterInput\", value: \"Yes\"});\n" +
                    "                      ");
            
            #line 601 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       if(isEdit){ 
            
            #line default
            #line hidden
            @__w.Write("\n                      if(type == ");
            
            #line 602 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                               @__w.Write(CurrentFilter["Compare"]);
            
            #line default
            #line hidden
            @__w.Write(") {\n                          if (\"");
            
            #line 603 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                            @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\" == \"Yes\") {\n                              input.prop(\"checked\", true);\n" +
                    "                          } else {\n" +
                    "                              input.prop(\"checked\", false);\n" +
                    "                          }\n                      }\n                      ");
            
            #line 609 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       } 
            
            #line default
            #line hidden
            // Type 4 builds a select from custom.values split on commas. The split keeps any
            // spaces, so "a, b" gives the options "a" and " b".
            @__w.Write("\n                      break;\n                  case \"4\":\n" +
                    "                      input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\n" +
                    "                      $.each(custom.values.split(\",\"),function () {\n" +
                    "                          option = $(\"<option/>\",{value:this, text:this});\n" +
                    "                          option.appendTo(input);\n" +
                    "                      }); \n                      ");
            
            #line 615 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       if(isEdit){ 
            
            #line default
            #line hidden
            @__w.Write("\n                      if(type == ");
            
            #line 616 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                               @__w.Write(CurrentFilter["Compare"]);
            
            #line default
            #line hidden
            @__w.Write(") {\n                          input.val(\"");
            
            #line 617 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                 @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\");\n                      }\n                      ");
            
            #line 619 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       } 
            
            #line default
            #line hidden
            // Type 5 writes one radio per value, each followed by its label, all sharing the name
            // filter so only the checked one is posted. When editing the stored field, the radio
            // whose value loosely equals the stored text is checked.
            @__w.Write("\n                      break;\n                  case \"5\":\n" +
                    "                      input = $(\"<div/>\");\n" +
                    "                      $.each(custom.values.split(\",\"),function () {                     \n" +
                    "                          var rbtn = $(\"<input/>\",{type:\"radio\",name:\"filter\",value:this});\n" +
                    "                          input.append(rbtn);\n" +
                    "                          ");
            
            #line 623 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       if(isEdit){ 
            
            #line default
            #line hidden
            @__w.Write("\n                          if(type == ");
            
            #line 624 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                               @__w.Write(CurrentFilter["Compare"]);
            
            #line default
            #line hidden
            @__w.Write(") {\n                              if (\"");
            
            #line 625 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\" == this) {\n                                  rbtn.prop(\"checked\", true);\n" +
                    "                              }\n                          }\n                          ");
            
            #line 628 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       } 
            
            #line default
            #line hidden
            // Type 7 wraps a required numeric field and a label with the current culture's
            // currency symbol in a div. Because input is the div, the edit pre-fill targets field
            // and not input.
            @__w.Write("\n                           \n" +
                    "                          var label = $(\"<label/>\",{text: this});\n" +
                    "                          input.append(label);\n" +
                    "                      });\n                      break;\n                  case \"7\":\n" +
                    "                      input = $(\"<div/>\");                     \n" +
                    "                      var field = $(\"<input/>\", { type: \"text\",  name: \"filter\", id: \"filterInput\"}).addClass(\"stylish numeric number required\");\n" +
                    "                      input.append(field);\n" +
                    "                      var currency = $(\"<label/>\",{text: \"");
            
            #line 635 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                      @__w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpContext.Current.Server.HtmlEncode(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol)));
            
            #line default
            #line hidden
            @__w.Write("\"});\n                      input.append(currency);\n                      ");
            
            #line 636 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       if(isEdit){ 
            
            #line default
            #line hidden
            @__w.Write("\n                      if(type == ");
            
            #line 637 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                               @__w.Write(CurrentFilter["Compare"]);
            
            #line default
            #line hidden
            @__w.Write(") {\n                          field.val(\"");
            
            #line 638 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\");\n                      }\n                      ");
            
            #line 640 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       } 
            
            #line default
            #line hidden
            // Type 8 is a required numeric text box with no unit label, filled directly through
            // input.
            @__w.Write("\n                      break;\n                  case \"8\":\n" +
                    "                      input = $(\"<input/>\", { type: \"text\",  name: \"filter\", id: \"filterInput\"}).addClass(\"stylish numeric number required\");\n" +
                    "                      ");
            
            #line 642 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       if(isEdit){ 
            
            #line default
            #line hidden
            @__w.Write("\n                      if(type == ");
            
            #line 643 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                               @__w.Write(CurrentFilter["Compare"]);
            
            #line default
            #line hidden
            @__w.Write(") {\n                          input.val(\"");
            
            #line 644 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                 @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\");\n                      }\n                      ");
            
            #line 646 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       } 
            
            #line default
            #line hidden
            // Type 9 is a required text box with the timepicker class. LSTimePicker is attached
            // only after insertion, in the custom.type 9 check below.
            @__w.Write("\n                      break;\n                  case \"9\":\n" +
                    "                      input = $(\"<input/>\", { type: \"text\",  name: \"filter\", id: \"filterInput\"}).addClass(\"timepicker\").addClass(\"stylish time required\");\n" +
                    "                      ");
            
            #line 648 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       if(isEdit){ 
            
            #line default
            #line hidden
            @__w.Write("\n                      if(type == ");
            
            #line 649 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                               @__w.Write(CurrentFilter["Compare"]);
            
            #line default
            #line hidden
            @__w.Write(") {\n                          input.val(\"");
            
            #line 650 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                 @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\");\n                      }\n                      ");
            
            #line 652 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       } 
            
            #line default
            #line hidden
            // Any other custom type, including 6, falls back to a plain text box, filled when
            // editing the stored field.
            @__w.Write("\n                          break; \n                  default:\n" +
                    "                      input = $(\"<input/>\", { type: \"text\",  name: \"filter\", id: \"filterInput\" }).addClass(\"stylish\");\n" +
                    "                      ");
            
            #line 654 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       if(isEdit){ 
            
            #line default
            #line hidden
            @__w.Write("\n                      if(type == ");
            
            #line 655 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                               @__w.Write(CurrentFilter["Compare"]);
            
            #line default
            #line hidden
            @__w.Write(") {\n                          input.val(\"");
            
            #line 656 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                 @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("\");\n                      }\n                      ");
            
            #line 658 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       } 
            
            #line default
            #line hidden
            // After insertion, a type 2 field gets its date picker. When editing, and if the
            // server can parse the stored value with DateTime.TryParse, a setDate call is emitted.
            // Only the text before the first space of the date's default string goes into new
            // Date(...), which drops the time. A stored value that does not parse emits no setDate
            // call.
            @__w.Write("\n                  }\n                  $(\"#filterSection\").empty();\n" +
                    "                  $(\"#filterSection\").append(input);\n" +
                    "                  if(custom.type == \"2\"){\n" +
                    "                      $(\".datepicker\").datepicker({ dateFormat: '");
            
            #line 661 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                  @__w.Write(LS.User.Current().JDateFormat);
            
            #line default
            #line hidden
            @__w.Write("', firstDay: '");
            
            #line 661 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                                    @__w.Write(LS.User.Current().Firstdayofweek);
            
            #line default
            #line hidden
            @__w.Write("' });\n                      ");
            
            #line 662 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       DateTime date;
                       if(isEdit && DateTime.TryParse(System.Web.HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()), out date)) {
            
            #line default
            #line hidden
            @__w.Write("\n                      $('.datepicker').datepicker('setDate', new Date(\"");
            
            #line 663 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                @__w.Write(date.ToString().Split(' ')[0]);
            
            #line default
            #line hidden
            @__w.Write("\"));\n                      ");
            
            #line 664 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                       } 
            
            #line default
            #line hidden
            // The time picker is attached only for custom type 9. numeric() runs for every custom
            // type, so any field with class numeric is covered.
            @__w.Write("\n                  }\n                  if(custom.type == \"9\") {\n" +
                    "                      $(\".timepicker\").LSTimePicker();\n                  }\n" +
                    "                  $(\".numeric\").numeric();\n              }); \n          }\n      }\n" +
                    "  </script>\n<div>\n    ");
            
            #line 673 "/configuration/Assetgroups/AssetgroupsActions.aspx"
         // Controls[2] is the filter form from __BuildControl__control2. It is rendered after the
         // script that binds to its dropdowns.
         parameterContainer.Controls[2].RenderControl(__w); 
            
            #line default
            #line hidden
            @__w.Write("\n</div>\n");
            
            #line 675 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                        // Ends the filter editor response before the IP location and import
                        // branches.
                        return;
                    } 
                } 
                else if (Request["action"] == "loadiplocations" && !IsPostBack) { 
            
            #line default
            #line hidden
            // IP location list. The style block hides the Password Hash column unless hasherror,
            // an inherited flag, is true.
            @__w.Write("\n <style type=\"text/css\">\n     ");
            
            #line 679 "/configuration/Assetgroups/AssetgroupsActions.aspx"
          if(!hasherror) { 
            
            #line default
            #line hidden
            @__w.Write("\n        #iprangelocations .iprangelocationsPasswordHash {\n            display: none;\n        } \n      ");
            
            #line 681 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                   } 
            
            #line default
            #line hidden
            // The import button loads the importipranges fragment into a new DialogLoader element
            // and shows it as a modal dialog. OK submits that fragment's importForm. Closing or
            // Cancel destroys and removes the element, so the next click starts from scratch. off
            // before on keeps exactly one click handler even when this list is reloaded.
            @__w.Write("\n </style>\n <script type=\"text/javascript\">\n     $(document).ready(function() {\n\n" +
                    "         $(\"#importBtn\").off(\"click\");\n" +
                    "         $(\"#importBtn\").on(\"click\", function(e) {\n" +
                    "             e.preventDefault();\n" +
                    "             $(\"body\").append(\"<div id='DialogLoader'></div>\");\n" +
                    "             $(\"#DialogLoader\").load(\"");
            
            #line 687 "/configuration/Assetgroups/AssetgroupsActions.aspx"
              @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("configuration/AssetGroups/AssetgroupsActions.aspx?action=importipranges\", function() {\n" +
                    "                 $(\"#DialogLoader\").dialog({\n" +
                    "                     maxHeight: $(window).height(),\n" +
                    "                     modal: \"true\",\n" +
                    "                     title: \"Import\",\n" +
                    "                     width: \"450px\",\n" +
                    "                     resizable: false,\n" +
                    "                     close: function() {\n" +
                    "                         $(\"#DialogLoader\").dialog('destroy');\n" +
                    "                         $(\"#DialogLoader\").remove();\n" +
                    "                     },\n" +
                    "                     buttons: {\n" +
                    "                         \"OK\": function() {\n" +
                    "                             $(\"#importForm\").submit();\n" +
                    "                         },\n" +
                    "                         \"Cancel\": function() {\n" +
                    "                             $(\"#DialogLoader\").dialog('destroy');\n" +
                    "                             $(\"#DialogLoader\").remove();\n" +
                    "                         }\n" +
                    "                     }\n" +
                    "                 });\n" +
                    "             });\n" +
                    "         });\n\n" +
                    "        $(document).off('click','.editLocation');\n" +
                    "        $(document).on('click','.editLocation', function (event) {\n" +
                    "                event.preventDefault();\n" +
                    "                var startIP = $(this).parents().eq(1).children().eq(2).text();\n" +
                    "                var endIP = $(this).parents().eq(1).children().eq(3).text();\n" +
                    "                StandardDialog(\"");
            
            #line 713 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                           @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            // The edit handler reads the start and end IP from cells 2 and 3 of the row, which are
            // the Realstart and Realend cells written below, and opens the editIPLocation dialog
            // for that range. On an Error reply the message is shown and the dialog stays open. On
            // success loadIPLocations refreshes the list.
            @__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=editIPLocation&startIP=\"+startIP+\"&endIP=\"+ endIP ,\"Edit IP Location\", function (data) {\n" +
                    "                    var r = $.parseJSON(data);\n" +
                    "                    if (r.Error) {\n" +
                    "                        $(\".ui-dialog-buttonpane .verror\").remove();\n" +
                    "                        $(\".ui-dialog-buttonpane\").prepend(\"<div style='float: left;' class='verror' data-cy='errormessage'>" +
                    "  <span class='rred'>Error while saving:<br /> \" + r.Emsg + \"</span><br></div>\");\n\n" +
                    "                        return false;\n" +
                    "                    }else{\n" +
                    "                        loadIPLocations();\n" +
                    "                    }\n" +
                    "                    return true;\n" +
                    "                });\n" +
                    "            });\n" +
                    "        });\n\n\n </script>\n \n \n \n" +
                    "    <div class=\"content\">\n" +
                    "        <table id=\"iprangelocations\" cellspacing=\"0\" cellpadding=\"0\" class=\"configtable configtableGO\">\n" +
                    "            <thead>\n                <tr>\n" +
                    "                    <th>&nbsp;</th>\n" +
                    "                    <th style=\"cursor: pointer;\" class=\"iplocsorter\">Location name</th>\n" +
                    "                    <th style=\"cursor: pointer;\" class=\"iplocsorter\">IP-range start</th>\n" +
                    "                    <th style=\"cursor: pointer;\" class=\"iplocsorter\">IP-range end</th>\n" +
                    "                    <th style=\"cursor: pointer;\" class=\"iplocsorter\">Package share</th>\n" +
                    "                    <th style=\"cursor: pointer;\" class=\"iplocsorter\">Share Username</th>\n" +
                    "                    <th style=\"cursor: pointer;\" class=\"iplocsorter iprangelocationsPasswordHash\">Password Hash</th>\n" +
                    "                    <th width=\"16\"></th>\n" +
                    "                    <th width=\"16\"></th>\n" +
                    "                </tr>\n                <tr>\n" +
                    "                    <th>&nbsp;</th>\n" +
                    "                    <th><input type=\"text\" id=\"iplocfilter1\" value=\"");
            
            #line 729 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                            // The five filter boxes echo name, start, end, share
                                            // and sharename from the request, attribute-encoded,
                                            // so the user's filter text survives when the list is
                                            // reloaded with those values.
                                            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(Request["name"]));
            
            #line default
            #line hidden
            @__w.Write("\"/></th>\n                    <th><input type=\"text\" id=\"iplocfilter2\" value=\"");
            
            #line 730 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(Request["start"]));
            
            #line default
            #line hidden
            @__w.Write("\"/></th>\n                    <th><input type=\"text\" id=\"iplocfilter3\" value=\"");
            
            #line 731 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(Request["end"]));
            
            #line default
            #line hidden
            @__w.Write("\"/></th>\n                    <th><input type=\"text\" id=\"iplocfilter4\" value=\"");
            
            #line 732 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(Request["share"]));
            
            #line default
            #line hidden
            @__w.Write("\"/></th>\n                    <th><input type=\"text\" id=\"iplocfilter5\" value=\"");
            
            #line 733 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                            @__w.Write(System.Web.HttpUtility.HtmlAttributeEncode(Request["sharename"]));
            
            #line default
            #line hidden
            @__w.Write("\"/></th>\n                    <th class=\"iprangelocationsPasswordHash\"></th>\n" +
                    "                    <th width=\"16\"></th>\n" +
                    "                    <th width=\"16\"></th>\n" +
                    "                </tr>\n            </thead>\n            <tbody>\n                ");
            
            #line 737 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                 // Rows whose LocationID is -1 are not shown. The cast unboxes the value, so it
                 // must be stored as an int; a null or another numeric type throws
                 // InvalidCastException.
                 foreach (DataRow row in IPLocations.Rows)
                { if((int)row["LocationID"] != -1) { 
            
            #line default
            #line hidden
            @__w.Write("\n                <tr>\n                    <td><img src=\"");
            
            #line 739 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                             @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/network.gif\" width=\"16\" height=\"16\" /></td>\n" +
                    "                    <td axis=\"IPLocation\">");
            
            #line 740 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                            @__w.Write(System.Web.HttpUtility.HtmlEncode(row["IPLocation"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("</td>\n                    <td axis=\"Realstart\" class=\"ipv4 required startip lock\">");
            
            #line 741 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Realstart"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("</td>\n                    <td axis=\"Realend\" class=\"ipv4 required endip lock\">");
            
            #line 742 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                          @__w.Write(System.Web.HttpUtility.HtmlEncode(row["Realend"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("</td>\n                    <td axis=\"PackageShare\"class=\"lock\">");
            
            #line 743 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                    @__w.Write(System.Web.HttpUtility.HtmlEncode(row["PackageShare"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("</td>\n                    <td axis=\"ShareUsername\" class=\"lock\">");
            
            #line 744 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                             @__w.Write(System.Web.HttpUtility.HtmlEncode(row["ShareUsername"].ToString()));
            
            #line default
            #line hidden
            @__w.Write("</td>\n                    <td class=\"lock iprangelocationsPasswordHash\" style=\"text-align: center\">");
            
            #line 745 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                 // An empty SharePassword shows the online icon. Any
                                                                 // other value shows the bug icon, whose title
                                                                 // reports a mismatch between the share password and
                                                                 // site hashes. The whole column is hidden by the
                                                                 // style above unless hasherror is true.
                                                                 if(row["SharePassword"].ToString() == "") { 
            
            #line default
            #line hidden
            @__w.Write("<img src=\"");
            
            #line 745 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                                             @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/online.png\" style=\"margin: 0 auto;\"/>");
            
            #line 745 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                                                                                                       } else { 
            
            #line default
            #line hidden
            @__w.Write("<img src=\"");
            
            #line 745 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                                                                                          @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/bugsmall.gif\" style=\"margin: 0 auto;\" title=\"Packet share password and web" +
                    "site hashes don't match.\"/>");
            
            #line 745 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                                                                                                                                                                                                                               } 
            
            #line default
            #line hidden
            @__w.Write("</td>\n                    <td style=\"text-align: center;\" class=\"lock\"><a hre" +
                    "f=\"#\" class=\"editLocation\"><img alt=\"\" src=\"");
            
            #line 746 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                       @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\n                    <td st" +
                    "yle=\"text-align: center;\"><a href=\"#\" class=\"deliplocation\" rel=\"deliplocation" +
                    "\" class=\"table-action-deletelink\"><img src=\"");
            
            #line 747 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                                            @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/delete16.png\" /></a></td>\n                </tr>\n                    ");
            
            #line 748 "/configuration/Assetgroups/AssetgroupsActions.aspx"
             } } 
            
            #line default
            #line hidden
            // As in the filter list, an empty row with class dummy and the same cell layout
            // follows the data rows, even when no location is shown.
            @__w.Write("\n                <tr class=\"dummy\">\n                    <td><img src=\"");
            
            #line 750 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                             @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/network.gif\" width=\"16\" height=\"16\" /></td>\n" +
                    "                    <td axis=\"IPLocation\"></td>\n" +
                    "                    <td axis=\"Realstart\" class=\"ipv4 required lock\"></td>\n" +
                    "                    <td axis=\"Realend\" class=\"ipv4 required lock\"></td>\n" +
                    "                    <td axis=\"PackageShare\" class=\"lock\"></td>\n" +
                    "                    <td axis=\"ShareUsername\" class=\"lock\"></td>\n" +
                    "                    <td class=\"lock iprangelocationsPasswordHash\" style=\"text-align: center\"></td>\n" +
                    "                    <td style=\"text-align: center;\" class=\"lock\"></td>\n" +
                    "                    <td style=\"text-align: center;\"><a href=\"#\" rel=\"deliplocation\" class=\"table-action-deletelink\"><img src=\"");
            
            #line 757 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                                                    @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/delete16.png\" /></a></td>\n                </tr>\n            </tbody>\n" +
                    "        </table>\n        <input type=\"hidden\" id=\"iplocationscount\" value=\"");
            
            #line 759 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                     // count is an inherited value written into the
                                                                     // hidden iplocationscount field for the client
                                                                     // script to read.
                                                                     @__w.Write(count);
            
            #line default
            #line hidden
            @__w.Write("\"/>\n    </div>\n");
            
            #line 761 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                    // Ends the list response before the import branches.
                    return;
                } 
                else if (Request["action"] == "importipranges" && !IsPostBack) { 
            
            #line default
            #line hidden
            // Rewrites importForm's action to a path-prefixed URL for importiplocation. On submit
            // it points the form at the upload_target iframe, shows the loading indicator and
            // replaces the iframe's load handler, so one submit calls uploadDone once. uploadDone
            // parses the iframe body as JSON and ignores an empty body. Column 5 of each added row
            // becomes the online icon. A reply without Error resets window.locationspage to 0,
            // reloads the list and shows Emsg as info, and a reply with Error shows it as an
            // error.
            @__w.Write("\n    \n        <script type=\"text/javascript\">\n" +
                    "            $(document).ready(function () {\n" +
                    "                $('#importForm').attr('action', '");
            
            #line 764 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                         @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=importiplocation');\n" +
                    "                document.getElementById('importForm').onsubmit = function () {\n" +
                    "                    document.getElementById('importForm').target = 'upload_target'; //'upload_target' is the name of the iframe\n" +
                    "                    ShowLoading();\n" +
                    "                    $(\"#upload_target\").off('load');\n" +
                    "                    $(\"#upload_target\").on('load', function () { uploadDone(); });\n" +
                    "                };\n" +
                    "            });\n\n" +
                    "            function uploadDone() {\n" +
                    "                HideLoading();\n" +
                    "                var ret = frames['upload_target'].document.getElementsByTagName(\"body\")[0].innerHTML;\n" +
                    "                if (ret != \"\") {\n" +
                    "                    var r = $.parseJSON(ret); //Parse JSON\n" +
                    "                    for (var i = 0; i < r.AddedRows.length; i++) {\n" +
                    "                        r.AddedRows[i][5] = '<img style=\"margin: 0 auto;\" src=\"");
            
            #line 776 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                           @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("images/online.png\">';\n" +
                    "                    }\n" +
                    "                    var succes = true;\n" +
                    "                    if (!r.Error) {\n" +
                    "                        //AddtoTable(window.tables[\"iprangelocations\"], r);\n" +
                    "                        window.locationspage = 0;\n" +
                    "                        loadIPLocations();\n" +
                    "                        CustomAlert(r.Emsg, \"Import\", \"info\");\n" +
                    "                    } else {\n" +
                    "                        success = false;\n" +
                    "                        CustomAlert(r.Emsg, \"Import\", \"error\");\n" +
                    "                    }\n" +
                    "                    if (succes) {\n" +
                    "                        $(\"#DialogLoader\").dialog('destroy');\n" +
                    "                        $(\"#DialogLoader\").remove();\n" +
                    "                    }\n" +
                    "                }\n" +
                    "            }\n" +
                    "        </script>\n \n    ");
            
            #line 796 "/configuration/Assetgroups/AssetgroupsActions.aspx"
         // Controls[3] is importForm. Its delegate renders FileText, the target iframe and the
         // LS.General.GetCsrfHtml markup.
         parameterContainer.Controls[3].RenderControl(__w); 
            
            #line default
            #line hidden
            @__w.Write("   \n    \n    ");
            
            #line 798 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                    return;
                } 
                else if (Request["action"] == "loadimportrangesADScreen" && !IsPostBack) { 
            
            #line default
            #line hidden
            // Active Directory import dialog for the server named by the servername request value.
            // The script mirrors the CSV import's iframe handling on upload_target2 and sets up a
            // server-side dataTable of candidate IP ranges with a search box and click-to-select
            // rows. This is the last branch, so it has no return.
            @__w.Write("\n   \n     <script type=\"text/javascript\">\n     \n" +
                    "     $(document).ready(function () {\n\n" +
                    "        $('#ImportRangesAD').attr('action', '");
            
            #line 803 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                       @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            // Here uploadDone uses JSON.parse. A reply with no Error but zero AddedRows is shown
            // as an error alert saying the ranges overlap existing ones. With at least one added
            // row the success text is shown. In both cases Emsg is appended after a line break.
            @__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=importiplocationAD');\n\n" +
                    "                document.getElementById('ImportRangesAD').onsubmit = function () {\n" +
                    "                    document.getElementById('ImportRangesAD').target = 'upload_target2';\n" +
                    "                    ShowLoading();\n" +
                    "                    $(\"#upload_target2\").off('load');\n" +
                    "                    $(\"#upload_target2\").on('load', function () { uploadDone(); });\n" +
                    "                };\n" +
                    "                            \n" +
                    "                $('#search_1').on(\"keyup\", function (event) {\n" +
                    "                    var field = $(event.target);\n" +
                    "                    var value = field.val();\n" +
                    "                    $(\"#addImportOptions tr\").hide();\n" +
                    "                    $(\"#addImportOptions td\").filter(function() {\n" +
                    "                        if($(this).html().toLowerCase().indexOf(value)!=-1) {\n" +
                    "                            return true;\n" +
                    "                        } else {\n" +
                    "                            return false;\n" +
                    "                        }\n" +
                    "                    }).parent().show();\n" +
                    "                    $(\".sorting_1\").width('20');\n" +
                    "            });\n\n" +
                    "            });\n\n" +
                    "            function uploadDone() {\n" +
                    "                HideLoading();\n" +
                    "                var ret = frames['upload_target2'].document.getElementsByTagName(\"body\")[0].innerHTML;\n" +
                    "                if (ret != \"\") {\n" +
                    "                    var r = JSON.parse(ret); //Parse JSON\n" +
                    "                    var succes = true;\n" +
                    "                    if (!r.Error) {\n" +
                    "                        //AddtoTable(window.tables[\"iprangelocations\"], r);\n" +
                    "                        window.locationspage = 0;\n" +
                    "                        loadIPLocations();\n" +
                    "                        var msg = r.AddedRows.length === 0 ? \"The IP ranges below overlap with ones already present in the system, which is not allowed.<br/>" +
                    "Please adjust the IP ranges below and re-import.<br/>\" : \"The locations from Active Directory have been succesfully imported.\";\n" +
                    "                        CustomAlert(msg + \"<br>\" + r.Emsg, \"Import\", r.AddedRows.length === 0 ? \"error\" : \"info\");\n" +
                    "                    }else{\n" +
                    "                        success = false;\n" +
                    "                        CustomAlert(r.Emsg, \"Import\", \"error\");\n" +
                    "                    }\n" +
                    "                    if (succes) {\n" +
                    "                        $(\".sorting_1\").width('20');\n" +
                    "                        $(\"#DialogLoader\").dialog('destroy');\n" +
                    "                        $(\"#DialogLoader\").remove();\n" +
                    "                    }\n" +
                    "                }\n" +
                    "            }\n" +
                    "         \n" +
                    "            var table = $('#addImportOptions').dataTable({\n" +
                    "                \"bSortCellsTop\": true,\n" +
                    "                \"bProcessing\": true,\n" +
                    "                \"bServerSide\": true,\n" +
                    "                \"sAjaxSource\": \"");
            
            #line 839 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                             // The table asks for rows from the loadimportrangesAD action with the
                             // same servername. With bServerSide, paging requests go to that URL,
                             // 80 rows at a time. The scroll height is the wrapper height minus
                             // 55: with the 376px wrapper written by __RenderImportRangesAD that
                             // gives 321px.
                             @__w.Write(LS.General.PathPrefix()); 
            
            #line default
            #line hidden
            @__w.Write("configuration/AssetGroups/AssetgroupsActions.aspx?action=loadimportrangesAD&servername=");
            
            #line 839 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                                                                                           @__w.Write(System.Web.HttpUtility.HtmlEncode(Request["servername"]));
            
            #line default
            #line hidden
            // tempSelectedOptions holds the selection as JSON: keys are row ids, values the second
            // cell's HTML, and an empty field counts as an empty object. fnDrawCallback re-checks
            // and highlights stored rows after every redraw, so choices survive more rows being
            // loaded. fnInitComplete adds rows that arrive already checked and binds a row click
            // that toggles a row in or out of the object and writes it back. The dataTables_empty
            // placeholder row is ignored.
            @__w.Write("\",\n" +
                    "                \"bScrollInfinite\": true,\n" +
                    "                \"bScrollCollapse\": true,\n" +
                    "                \"width\": 350,\n" +
                    "                \"bAutoWidth\": false, //speed boost\n" +
                    "                \"bDeferRender\": true, //speed boost\n" +
                    "                \"sScrollY\": $(\"#tblImportOptionswrap\").height() - 55,\n" +
                    "                \"iDisplayLength\": 80,\n" +
                    "                \"fnDrawCallback\": function (oSettings) {\n" +
                    "                    var addLocationsTable = $(\"#addImportOptions\");\n" +
                    "                    var selectedOptionsStr = $(\"#tempSelectedOptions\").val();\n" +
                    "                    var selectedOptions = selectedOptionsStr != \"\" ? JSON.parse(selectedOptionsStr) : new Object();\n" +
                    "                    if (Object.keys(selectedOptions).length != 0) {\n" +
                    "                        $.each(Object.keys(selectedOptions), function () {\n" +
                    "                            var OptionsRow = addLocationsTable.find(\"#\" + this);\n" +
                    "                            OptionsRow.children().first().find(\"input\").prop(\"checked\", true);\n" +
                    "                            OptionsRow.addClass(\"selectedrow\");\n" +
                    "                        });\n" +
                    "                    }\n" +
                    "                },\n" +
                    "                \"fnInitComplete\": function (oSettings, json) {\n" +
                    "                $(\"#search_1\").focus();\n" +
                    "                var selectedOptionsStr = $(\"#tempSelectedOptions\").val();\n" +
                    "                var selectedOptions = selectedOptionsStr != \"\" ? JSON.parse(selectedOptionsStr) : new Object();\n" +
                    "                var addLocationsTable = $(\"#addImportOptions\");\n" +
                    "                if (Object.keys(selectedOptions).length != 0) {\n" +
                    "                    $.each(Object.keys(selectedOptions), function () {\n" +
                    "                        var OptionsRow = addLocationsTable.find(\"#\" + this);\n" +
                    "                        OptionsRow.children().first().find(\"input\").prop(\"checked\", true);\n" +
                    "                        OptionsRow.addClass(\"selectedrow\");\n" +
                    "                    });\n" +
                    "                }\n" +
                    "                \n" +
                    "                $.each($(addLocationsTable).find('.chksoft'), function() {\n" +
                    "                    if ($(this).prop('checked')) {\n" +
                    "                        $(this).closest('tr').addClass(\"selectedrow\");\n" +
                    "                        selectedOptions[$(this).closest('tr').attr(\"id\")] = $(this).closest('tr').find(\"td:nth-child(2)\").html();\n" +
                    "                    }\n" +
                    "                });\n\n" +
                    "                $(\"#tempSelectedOptions\").val(JSON.stringify(selectedOptions));\n" +
                    "                $(document).off(\"click\", \"#addImportOptions.selecttable tbody tr\");\n" +
                    "                $(document).on(\"click\", \"#addImportOptions.selecttable tbody tr\", function (event){\n" +
                    "                    if ($(this).children(\":first\").hasClass(\"dataTables_empty\")) return false;\n" +
                    "                    var clickedid = $(this).attr(\"id\");\n" +
                    "                    if (!$(this).hasClass(\"selectedrow\")) {\n" +
                    "                        var clickedname = $(this).find(\"td:nth-child(2)\").html();\n" +
                    "                        $(this).addClass(\"selectedrow\");\n" +
                    "                        $(this).find('.chksoft').prop('checked', true);\n" +
                    "                        selectedOptions[clickedid] = clickedname;\n" +
                    "                    }\n" +
                    "                    else {\n" +
                    "                        $(this).removeClass(\"selectedrow\");\n" +
                    "                        $(this).find('.chksoft').prop('checked', false);\n" +
                    "                        delete selectedOptions[clickedid];\n" +
                    "                    }\n" +
                    "                    var assetHidden = $(\"#tempSelectedOptions\");\n" +
                    "                    assetHidden.val(JSON.stringify(selectedOptions));\n" +
                    "                });\n" +
                    "            },\n" +
                    "            \"aoColumns\": [\n" +
                    "                { \"sWidth\": \"20px\" },\n" +
                    "                { \"sWidth\": \"300px\" }\n" +
                    "            ]\n" +
                    "        });\n\n" +
                    "       \n" +
                    "     </script>\n" +
                    "  <style type=\"text/css\">\n" +
                    "      \n" +
                    "      .dataTables_filter {\n" +
                    "          display: none;\n" +
                    "      }\n" +
                    "      \n" +
                    "      #DialogLoader {\n" +
                    "          padding: 0px;\n" +
                    "        \n" +
                    "      }\n" +
                    "      #addImportOptions td {\n" +
                    "          overflow: hidden;\n" +
                    "          white-space: nowrap;\n" +
                    "          text-overflow: ellipsis;\n" +
                    "      }\n" +
                    "      #addImportOptions {\n" +
                    "          table-layout: fixed;\n" +
                    "      }\n" +
                    "      .alignRight {\n" +
                    "          text-align: right;\n" +
                    "      }\n" +
                    "      \n" +
                    "      .focusedElement:focus {\n" +
                    "          outline: none;\n" +
                    "      }\n" +
                    "  </style>\n\n");
            
            #line 916 "/configuration/Assetgroups/AssetgroupsActions.aspx"
        // Controls[4] is ImportRangesAD. Its delegate renders the hidden selection field and the
        // table shell that the script above fills.
        parameterContainer.Controls[4].RenderControl(__w); 
            
            #line default
            #line hidden
            @__w.Write("\n       \n  ");
            
            #line 918 "/configuration/Assetgroups/AssetgroupsActions.aspx"
                }
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Called by the page pipeline before the lifecycle events. It builds the control tree, so
        /// the five forms and their member fields exist before any code-behind handler runs, and
        /// then registers the static file dependencies stored by the first constructor run.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_assetgroups_assetgroupsactions_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed integer for this page type; the value is not computed at run time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1608159420;
        }
        
        /// <summary>
        /// Entry point as an IHttpHandler. It hands the request to the base Page pipeline, which
        /// runs FrameworkInitialize and the lifecycle and finally renders through
        /// __Render__control1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
