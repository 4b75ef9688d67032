/*
 * Builds the HTML for a set of popup forms used to manage helpdesk users: adding a team, adding a
 * client user, picking users from a list, changing an agent's teams and leader flags, and adding a
 * permission. Each builder method creates an HtmlForm, stores it in the page field of the same
 * name, and sets its ID, post method, multipart encoding and CSS class. The team form gets its
 * fixed markup as a literal child control. The other forms get a render delegate that writes
 * markup when the page renders. Those delegates read page members (data, userdoms, license,
 * Request, DB), so those members must be loaded before rendering starts.
 */
namespace ASP {
    using Ralvorix.FeatureToggles;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.XPath;
    using LS;
    
    
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so it is shared by every instance of this page class in the application domain;
        /// it flips to true after the first constructor run so the dependency list is built only
        /// once.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped list of the page's markup and code-behind paths, kept for the life of
        /// the application domain; it is set only while __initialized is still false.
        /// </summary>
        private static object @__fileDependencies;
        
        #line 1 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
        /// <summary>
        /// Sets the page's virtual path on every instance, then fills the shared file-dependency
        /// list the first time an instance is created.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_helpdeskusers_helpdeskusersactions_aspx() {
            // The path starts with "~/" so it resolves against the application root rather than a
            // fixed site path.
            this.AppRelativeVirtualPath = "~/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";
            // The check is a plain static flag with no lock, so two first requests arriving
            // together can both enter and build the list; the second simply overwrites the first
            // with an equal value.
            if ((global::ASP.configuration_helpdeskusers_helpdeskusersactions_aspx.@__initialized == false)) {
                // Both the .aspx markup and its .aspx.cs code-behind are listed, so a change to
                // either file counts as a dependency change.
                global::ASP.configuration_helpdeskusers_helpdeskusersactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx",
                        "~/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx.cs"});
                // Set only after the dependency list is stored, so a failure in
                // GetWrappedFileDependencies leaves the flag false and the next instance tries
                // again.
                global::ASP.configuration_helpdeskusers_helpdeskusersactions_aspx.@__initialized = true;
            }
        }
        
        #line default
        #line hidden
        /// <summary>
        /// Builds the add-team popup form, whose whole body is a single fixed block of markup with
        /// no server-side values, so it is added once as a literal child instead of using a render
        /// delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmaddteam() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            // A fresh HtmlForm is made on each call; the page field below is pointed at this new
            // instance, so any earlier reference is replaced.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 10 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // Exposes the form through the page field so code-behind can reach it by name after
            // the control tree is built.
            this.frmaddteam = @__ctrl;
            
            #line default
            #line hidden
            
            #line 10 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            @__ctrl.ID = "frmaddteam";
            
            #line default
            #line hidden
            
            #line 10 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // All popup forms post back and use multipart encoding, so file fields can be sent in
            // the same request as plain fields.
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 10 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 10 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            // The parser accessor is the channel for adding parsed child content; it attaches the
            // literal as a child control of the form.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 10 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // The markup has a required team-name box, a colour swatch input (colorSelect1) whose
            // text and background are both black, and two hidden fields. The hidden color field
            // starts at #000000 to match the swatch, so a submit with no colour chosen still sends
            // black; typeids starts empty.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" \n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size" +
                        ":12px\">\n        <tr>\n            <td>Name:</td>\n            <td><input typ" +
                        "e=\"text\" id=\"teamname\" name=\"teamname\" class=\"required\"/></td>\n        </tr>" +
                        "\n        <tr>\n            <td>Color:</td>\n            <td><input type=\"text" +
                        "\" id=\"colorSelect1\" class=\"colorSelect\" style=\"background-color: #000000; col" +
                        "or: #000000; width: 23px; cursor: pointer;\"/></td>\n        </tr>\n    </table>\n" +
                        "    <input type=\"hidden\" id=\"typeids\" name=\"typeids\"/>\n    <input type=\"hidden" +
                        "\" id=\"color\" name=\"color\" value=\"#000000\"/>\n"));
            
            #line default
            #line hidden
            // The caller receives the same object that was stored in frmaddteam.
            return @__ctrl;
        }
        
        #line 761 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"

        #line default
        #line hidden
        /// <summary>
        /// Builds the add-client-user popup form; unlike the team form, its body is written by
        /// __Renderaddclientfrm at render time, because the markup embeds the path prefix returned
        /// by LS.General.PathPrefix().
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControladdclientfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 19 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // Stores the form in the addclientfrm page field before any property is set, so the
            // field is valid even if a later step throws.
            this.addclientfrm = @__ctrl;
            
            #line default
            #line hidden
            
            #line 19 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            @__ctrl.ID = "addclientfrm";
            
            #line default
            #line hidden
            
            #line 19 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 19 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // Multipart encoding is kept on this form, which sits beside a link to the
            // image-upload action.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 19 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            
            #line 19 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlContainerControl)(@__ctrl)).SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddclientfrm));
            
            #line default
            #line hidden
            // Returns the form with its render delegate attached; no child controls are added, so
            // the delegate alone produces the inner markup.
            return @__ctrl;
        }

        /// <summary>
        /// Writes the client-user fields in a fixed order: name and e-mail (both marked required,
        /// e-mail also tagged email), picture preview and hidden picture field, a New picture link,
        /// then description, address, telephone, mobile, fax, company, department and info.
        /// parameterContainer is not used.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __Renderaddclientfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 21 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             
			// The picture img tag is left open at its src attribute so the next writes can put the
			// path prefix in front of the thumbnail URL.
			__w.Write(" \n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font" +
                    "-size:12px\">\n        <tr>\n            <td>Name:</td>\n            <td><inp" +
                    "ut type=\"text\" id=\"name\" name=\"name\" class=\"required\" style=\"width: 275px;\"/>" +
                    "</td>\n        </tr>\n        <tr>\n            <td>E-mail:</td>\n            " +
                    "<td><input type=\"text\" id=\"email\" name=\"email\" class=\"required email\" style=\"" +
                    "width: 275px;\"/></td>\n        </tr>\n        <tr>\n            <td>Picture:</td" +
                    ">\n            <td>\n                <img id=\"picture\" width=\"100\" height=\"100\" " +
                    "class=\"avatar\" alt=\"\" src=\"");
            
            #line default
            #line hidden
            
            #line 36 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // Prepends the path prefix so the thumbnail URL resolves from the application's base
            // path rather than from this page's folder.
            __w.Write( LS.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 36 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // The thumbnail is requested with empty user, domain and name and size 100, matching
            // the 100x100 img box. The visible picture input is hidden with display:none, and its
            // name is picture, so the chosen picture value is posted under that name.
            __w.Write("Thumbnail.aspx?user=&domain=&name=&size=100\"/>\n                <input type=\"te" +
                    "xt\" id=\"pictureHidden\" name=\"picture\" style=\"display: none;\"/>\n            </td>" +
                    "\n        </tr>\n        <tr>\n            <td></td>\n            <td><a class" +
                    "=\"btn\" id=\"newuserpic\" href=\"");
            
            #line default
            #line hidden
            
            #line 41 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // The same prefix is written again for the upload link; each URL is built from the
            // prefix so that the three links agree.
            __w.Write( LS.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 41 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // The New picture link points back at this same page with action=uploadhduserimage, so
            // uploads are handled by this page's action dispatch.
            __w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=uploadhduserimage" +
                    "\"><img width=\"16\" height=\"16\" src=\"");
            
            #line default
            #line hidden
            
            #line 41 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // A third prefix write anchors the link's icon path.
            __w.Write( LS.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 41 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // Every text box and textarea after the picture uses the same 275px width so the popup
            // columns line up; none of these later fields carry the required class.
            __w.Write("images/108.png\" border=\"0\" style=\"margin-left: -3px;\" align=\"absbottom\"/>&" +
                    "nbsp;New picture</a></td>\n        </tr>\n        <tr>\n            <td valign=" +
                    "\"top\">Description:</td>\n            <td><textarea id=\"description\" name=\"desc" +
                    "ription\" rows=\"3\" cols=\"40\" style=\"width: 275px;\"></textarea></td>\n        </t" +
                    "r>\n        <tr>\n            <td valign=\"top\">Address:</td>\n            <td" +
                    "><textarea id=\"address\" name=\"address\" rows=\"3\" cols=\"40\" style=\"width: 275px;" +
                    "\"></textarea></td>\n        </tr>\n        <tr>\n            <td>Telephone:</td" +
                    ">\n            <td><input type=\"text\" id=\"telephone\" name=\"telephone\" style=\"wid" +
                    "th: 275px;\"/></td>\n        </tr>\n        <tr>\n            <td>Mobile:</td>\n" +
                    "            <td><input type=\"text\" id=\"mobile\" name=\"mobile\" style=\"width: 275p" +
                    "x;\"/></td>\n        </tr>\n        <tr>\n            <td>Fax:</td>\n            " +
                    "<td><input type=\"text\" id=\"fax\" name=\"fax\" style=\"width: 275px;\"/></td>\n      " +
                    "  </tr>\n        <tr>\n            <td>Company:</td>\n            <td><input ty" +
                    "pe=\"text\" id=\"company\" name=\"company\" style=\"width: 275px;\"/></td>\n        </t" +
                    "r>\n        <tr>\n            <td valign=\"top\">Department:</td>\n            <t" +
                    "d><textarea id=\"department\" name=\"department\" rows=\"2\" cols=\"40\" style=\"width: " +
                    "275px;\"></textarea></td>\n        </tr>\n        <tr>\n            <td valign=\"" +
                    "top\">Info:</td>\n            <td><textarea id=\"info\" name=\"info\" rows=\"4\" cols=" +
                    "\"40\" style=\"width: 275px;\"></textarea></td>\n        </tr>\n    </table>\n");
            
            #line default
            #line hidden
            
            #line 60 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            
		
        }

        #line default
        #line hidden
        /// <summary>
        /// Builds the user-picker popup form; its body is written by __Renderselectuserfrm, which
        /// needs the page's data and userdoms tables to be filled before render.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlselectuserfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 62 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            this.selectuserfrm = @__ctrl;
            
            #line default
            #line hidden
            
            #line 62 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            @__ctrl.ID = "selectuserfrm";
            
            #line default
            #line hidden
            
            #line 62 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 62 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // Multipart encoding as on the other popups, even though this form only carries
            // selects and a text box.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 62 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            
            #line 62 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "position: relative;");
            
            #line default
            #line hidden
            
            #line 62 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlContainerControl)(@__ctrl)).SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderselectuserfrm));
            
            #line default
            #line hidden
            // The form is returned with a relative position style, which the absolutely-laid-out
            // children inside can measure against.
            return @__ctrl;
        }

        /// <summary>
        /// Writes the user picker. It shows a count header, a page-size select, a page strip, a
        /// domain select filled from userdoms, a filter text box, and a multi-select listing at
        /// most the first 250 rows of data. The 250 cap is used in the header, the page count and
        /// the option loop.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __Renderselectuserfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The totalusers span is opened here and closed after the count, so the text reads
            // "(1-shown/total)".
            __w.Write("\n        <div style=\"width: 360px; float: left;\">\n            <div style=\"wid" +
                    "th: 210px; float: left;\">\n                All Users \n                <span i" +
                    "d=\"totalusers\">(1-");
            
            #line 66 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             // Chooses the upper end of the shown range: the row count itself when under 250,
             // otherwise the fixed 250. For example, 120 rows gives "(1-120/120)" and 600 rows
             // gives "(1-250/600)".
             if (data.Rows.Count < 250) { 
            
            #line default
            #line hidden
            
            #line 66 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // The row count is run through HtmlEncode, which turns the integer into its text form.
            __w.Write(System.Web.HttpUtility.HtmlEncode(data.Rows.Count));
            
            #line default
            #line hidden
            
            #line 66 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            } else { 
            
            #line default
            #line hidden
            // The cap is written as a literal string so it matches the break in the option loop
            // below.
            __w.Write("250");
            
            #line 66 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write("/");
            
            #line 66 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // The total after the slash is always the full row count, not the capped one.
            __w.Write(System.Web.HttpUtility.HtmlEncode(data.Rows.Count));
            
            #line default
            #line hidden
            // The Display select offers 250 to 5000; 250 is the first option, so it is the
            // default, matching the server-side cap used on first render.
            __w.Write(")</span>\n            </div>\n            <div style=\"float: left;\">\n        " +
                    "        <label>Display:</label>\n                <select class=\"required\" name" +
                    "=\"displayUsersSelect\" id=\"displayUsersSelect\" style=\"float: left; margin-right: 0p" +
                    "x; margin-left: 5px; width: 65px; position: relative; margin-top: -6px;\">\n       " +
                    "             <option value=\"250\">250</option>\n                    <option value=" +
                    "\"500\">500</option>\n                    <option value=\"1000\">1000</option>\n       " +
                    "             <option value=\"2500\">2500</option>\n                    <option valu" +
                    "e=\"5000\">5000</option>\n                </select>\n            </div>\n           " +
                    " <div id=\"userPages\" style=\"float: left; height: 20px; margin-bottom: 15px; width: " +
                    "100%;\">\n                ");
            
            #line default
            #line hidden
            
            #line 84 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             // The page count is worked out on a 250-row page, dividing by 250.0 so the division
             // is done in floating point before rounding up. For example, 600 rows gives 2.4 and
             // then 3; 250 rows gives exactly 1; 0 rows gives 0.
             var lastpage = Math.Ceiling(data.Rows.Count / 250.0); 
            
            #line default
            #line hidden
            // The current page is always shown as 1, and "previous" is plain text, because this
            // render is always of the first page.
            __w.Write("\n                previous - <b>1/");
            
            #line 85 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // lastpage is a double from Math.Ceiling, so it is written in its text form, for
            // example "3".
            __w.Write(lastpage);
            
            #line default
            #line hidden
            __w.Write("</b> - ");
            
            #line 85 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // A clickable next-page link with href '2' is written only when there is more than one
            // page; otherwise "next page" is written as plain text. With 600 rows (3 pages) the
            // link is shown; with 200 rows (1 page) it is not.
            __w.Write(lastpage > 1 ? "<a class='changeuserpage' href='2'>next page</a>" : "next page");
            
            #line default
            #line hidden
            // The domain select has an id but no name, so its value is not posted with the form.
            __w.Write("\n            </div>\n            <div style=\"margin-left: 35px;\">\n        " +
                    "        <label for=\"domselect\">User domain: </label>\n                <select " +
                    "id=\"domselect\" style=\"margin-left: 5px; width: 220px;\">\n                    ");
            
            #line default
            #line hidden
            
            #line 89 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
                     // One option per row of userdoms; if the table is empty the select renders
                     // with no options.
                     foreach (DataRow row in userdoms.Rows) { 
            
            #line default
            #line hidden
            __w.Write("\n                            <option value=\"");
            
            #line 90 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // The Userdomain value is encoded both as the option value and as its text, so the two
            // always match.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Userdomain"]));
            
            #line default
            #line hidden
            __w.Write("\">");
            
            #line 90 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Userdomain"]));
            
            #line default
            #line hidden
            __w.Write("</option>\n                    ");
            
            #line 91 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             } 
            
            #line default
            #line hidden
            // The filter text box has no name and is not posted. The user select is multiple,
            // required, 15 rows tall and named userSelect, so every selected value is posted under
            // that name.
            __w.Write("\n                </select>\n            </div>\n\n            <input id=\"usert" +
                    "xt\" type=\"text\" style=\"float: left; margin-right: 20px; max-height: 160px; margin-" +
                    "left: 35px; width: 300px;\"/>\n            <select class=\"required style\" multiple" +
                    "=\"multiple\" name=\"userSelect\" id=\"userSelect\" size=\"15\" style=\"float: left; margi" +
                    "n-right: 20px; max-height: 250px; margin-left: 35px; width: 300px; position: relati" +
                    "ve;\">\n                ");
            
            #line default
            #line hidden
            
            #line 96 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
                 // Walks data in table order; the break inside stops at index 250, so at most rows
                 // 0 to 249 become options.
                 for (var i = 0; i < data.Rows.Count; i++) {
                    DataRow row = data.Rows[i];
                    // The break is checked after the row is read but before any output, so row 250
                    // is read but never written. For example, with 251 rows the output stops after
                    // exactly 250 options.
                    if (i == 250)
                        break;
                    

            
            #line default
            #line hidden
            // Each option value joins username and domain with "|||", so whoever reads userSelect
            // must split on that three-character separator to get both parts back.
            __w.Write("\n                        <option value=\"");
            
            #line 100 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // Username and Userdomain are converted with ToString before encoding, so a DBNull
            // value becomes an empty string instead of failing.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Username"].ToString()));
            
            #line default
            #line hidden
            __w.Write("|||");
            
            #line 100 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Userdomain"].ToString()));
            
            #line default
            #line hidden
            // The title attribute repeats the visible text, so a name clipped by the 300px select
            // width can still be read on hover.
            __w.Write("\" title=\"");
            
            #line 100 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Displayname"].ToString()));
            
            #line default
            #line hidden
            __w.Write(" (");
            
            #line 100 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Userdomain"].ToString()));
            
            #line default
            #line hidden
            __w.Write("\\");
            
            #line 100 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Username"].ToString()));
            
            #line default
            #line hidden
            __w.Write(")\">");
            
            #line 100 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Displayname"].ToString()));
            
            #line default
            #line hidden
            __w.Write(" (");
            
            #line 100 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Userdomain"].ToString()));
            
            #line default
            #line hidden
            __w.Write("\\");
            
            #line 100 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Username"].ToString()));
            
            #line default
            #line hidden
            __w.Write(")</option>\n                    ");
            
            #line 101 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             } 
            
            #line default
            #line hidden
            // Closes the user select and the outer float container; nothing else is written after
            // the list.
            __w.Write("\n            </select>\n        </div>\n    ");
            
            #line 104 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            
		
        }

        #line default
        #line hidden
        /// <summary>
        /// Builds the change-teams popup form and gives it a name attribute as well as an ID. Its
        /// body comes from __Renderfrmchangeteams, which reads the query string and the database.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmchangeteams() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 106 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            this.frmchangeteams = @__ctrl;
            
            #line default
            #line hidden
            
            #line 106 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            @__ctrl.ID = "frmchangeteams";
            
            #line default
            #line hidden
            
            #line 106 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 106 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // The name attribute is set in addition to the ID, so the form can also be found by
            // name.
            @__ctrl.Name = "frmchangeteams";
            
            #line default
            #line hidden
            
            #line 106 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            
            #line 106 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 106 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlContainerControl)(@__ctrl)).SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmchangeteams));
            
            #line default
            #line hidden
            // Returned with only the render delegate attached; all rows, checkboxes and hidden
            // fields are written at render time.
            return @__ctrl;
        }

        /// <summary>
        /// Writes the team editor for one user. It may show a licence warning, then one row per
        /// team with a member checkbox and a leader checkbox, then select-all links. In promote
        /// mode it also writes a role select and, when the user has no e-mail, an e-mail box. Two
        /// hidden fields, teams and leaders, close the form.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __Renderfrmchangeteams(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n        ");
            
            #line 108 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             // The licence check runs only when type is exactly "promote" and a uid is given; any
             // other request skips straight to the team table.
             if (Request["type"] != null && Request["type"].ToString() == "promote" && Request["uid"] != null) {
                // The licensed agent count is read before the database count, and both are
                // compared below.
                int max = license.LicensedAgents;
                // Starts at 0 so that, if the scalar cannot be parsed, the comparison uses zero
                // agents.
                int agents = 0;
                // Counts agents whose linked user has a userid above 0 and is active. TryParse
                // leaves agents at 0 when the result text is not a number.
                int.TryParse(DB.ExecuteScalar(@"SELECT COUNT(agentid) FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid WHERE htblusers.userid > 0 AND (active = 1)").ToString(), out agents);

                // When the licence is a trial, the count comparison is skipped and no warning is
                // shown.
                var licenseCheck = license.AgentTrial;
                    if (!licenseCheck)
                    {
                        // The warning shows once active agents reach the limit, not only when they
                        // exceed it. For example, with max 10 and 10 active agents the banner
                        // appears.
                        if (agents >= max)
                        {

            
            #line default
            #line hidden
            // A small yellow banner is written inline, ahead of the team table, so it shows at the
            // top of the popup.
            __w.Write("\n                <table style=\"background: #ffffd5; padding: 3px; color: #262626;" +
                    " line-height: 20px; border-radius: 3px; margin: 0px 0px 5px 5px;\">\n              " +
                    "      <tr>\n                        <td valign=\"top\"><img alt=\"\" src=\"");
            
            #line default
            #line hidden
            
            #line 116 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            __w.Write( LS.General.PathPrefix());
            
            #line default
            #line hidden
            // The banner text says new agents will be inactive; this method only shows the text
            // and does not change any agent.
            __w.Write("images/p2.gif\" align=\"absbottom\" width=\"20\" height=\"20\"/></td>\n                " +
                    "        <td valign=\"top\">\n                            <p style=\"margin: 0px 0p" +
                    "x 0px 5px;\">There are no more agent licenses left.<br />Any agents you add now will" +
                    " be inactive.</p>\n                        </td>\n                    </tr>\n   " +
                    "             </table>\n            ");
            
            #line default
            #line hidden
            
            #line 122 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            
                        }
                    }
                }
             
            
            #line default
            #line hidden
            // The team table is written in every mode, whether or not the banner was shown.
            __w.Write("\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;f" +
                    "ont-size:12px\">\n            <tr>\n                <td style=\"vertical-align: t" +
                    "ext-top;\">Teams:</td>\n                <td style=\"max-width: 350px;\">\n           " +
                    "         ");
            
            #line default
            #line hidden
            
            #line 128 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
                     // Turns the id request value (a userid) into that user's agentid by lookup;
                     // with no id the agentid is 0.
                     int agentid = Request["id"] == null ? 0 : int.Parse(DB.ExecuteScalar(@"SELECT agentid FROM htblagents WHERE userid = @p1", DB.NewDBParameter("@p1", Request["id"])).ToString());
                    // Lists every team, left-joined to this agent's team memberships, and groups
                    // by team so each team appears once, with MAX(webroleid) taken across its
                    // membership rows. A team the agent is not in comes back with a null agentid
                    // and webroleid.
                    var teams = DB.ExecuteDataset(@"SELECT htblteams.teamid, htblteams.teamname, htblteams.color, AT.agentid, MAX(AT.webroleid) AS webroleid
                                                            FROM htblteams LEFT OUTER JOIN (SELECT htblagentteam.agentid, htblagentteam.teamid, htblagentteam.webroleid
                                                            FROM htblagentteam INNER JOIN htblagents ON htblagentteam.agentid = htblagents.agentid
                                                            WHERE (htblagentteam.agentid = @p1)) AS AT ON htblteams.teamid = AT.teamid
                                                            GROUP BY htblteams.teamid, htblteams.teamname, htblteams.color, AT.agentid", DB.NewDBParameter("@p1", agentid));

            
            #line default
            #line hidden
            // The table id agentteamstbl gives the select-all links a container to look up the
            // team rows in.
            __w.Write("\n                    <table style=\"float: left; min-width: 350px\" id=\"agentteam" +
                    "stbl\">\n                        ");
            
            #line 136 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
                         // Stays false only if every team row has the agent as a member whose
                         // webroleid is 2; the flag then drives the select-all links.
                         var hasNonLeaders = false;
                        foreach (DataRow row in teams.Rows) { 
                            // Either test marks a non-leader. For example, a team the agent is in
                            // with webroleid 1 sets the flag, and so does any team where agentid
                            // is empty (not a member).
                            if (row["webroleid"].ToString() != "2" || row["agentid"].ToString() == "")
                            {
                                hasNonLeaders = true;
                            }

            
            #line default
            #line hidden
            // Each team row begins with a member checkbox whose value is the teamid.
            __w.Write("\n                            <tr>\n                                <td>\n    " +
                    "                                <label><input type=\"checkbox\" value=\"");
            
            #line 142 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["teamid"]));
            
            #line default
            #line hidden
            __w.Write("\" class=\"team\" style=\"margin-top: 1px;\" ");
            
            #line 142 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             // A null agentid from the left join becomes "" through ToString, so a non-empty value
             // means the agent belongs to this team and the box is pre-checked.
             if (row["agentid"].ToString() != "") { 
            
            #line default
            #line hidden
            __w.Write("checked=\"checked\"");
            
            #line 142 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             } 
            
            #line default
            #line hidden
            // The small coloured block beside the name uses the team colour for both background
            // and text, so its ".." filler does not show.
            __w.Write(" /><span style=\"float: left; font-size: 6px; width: 12px; height: 12px; bo" +
                    "rder-radius: 1px; background-color: ");
            
            #line 142 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // The colour comes from the teams table and is HTML-encoded before it is put into the
            // inline style.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["color"]));
            
            #line default
            #line hidden
            __w.Write("; color:  ");
            
            #line 142 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["color"]));
            
            #line default
            #line hidden
            __w.Write("; margin-top: 1px;\">..</span>&nbsp;");
            
            #line 142 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["teamname"]));
            
            #line default
            #line hidden
            // The leader label is greyed when the agent is not in the team, matching the disabled
            // leader checkbox written just after.
            __w.Write("</label>\n                                </td>\n                            " +
                    "    <td></td>\n                                <td>\n                          " +
                    "          <label class=\"leaderlbl\" style=\"margin-left: 7px; ");
            
            #line 144 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             if (row["agentid"].ToString() == "") { 
            
            #line default
            #line hidden
            __w.Write("color: #aaa;");
            
            #line 144 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             } 
            
            #line default
            #line hidden
            // The leader checkbox also carries the teamid as its value, so member and leader boxes
            // for a team share one value and differ only by class.
            __w.Write("\"><input type=\"checkbox\" class=\"leader\" value=\"");
            
            #line 144 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["teamid"]));
            
            #line default
            #line hidden
            __w.Write("\" ");
            
            #line 144 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             // A row whose grouped webroleid is 2 gets its leader box pre-checked.
             if (row["webroleid"].ToString() == "2") { 
            
            #line default
            #line hidden
            __w.Write("checked=\"checked\"");
            
            #line 144 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             } 
            
            #line default
            #line hidden
            
            #line 144 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // The leader box is enabled only for teams the agent belongs to; for other teams it
            // gets the disabled attribute text.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["agentid"].ToString() != "" ? "" : "disabled=\"disabled\""));
            
            #line default
            #line hidden
            __w.Write(" style=\"margin-top: 1px;\"/>Is a teamleader</label>\n                           " +
                    "     </td>\n                                <td></td>\n                        " +
                    "    </tr>\n                       ");
            
            #line 147 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             } 
            
            #line default
            #line hidden
            // The select-all row follows all team rows; it is written even when there are no
            // teams.
            __w.Write("\n                        <tr>\n                            <td colspan=\"2\" s" +
                    "tyle=\"min-width: 175px\">\n                                <div><a style=\"flo" +
                    "at: left; color: #0084B4;\" class=\"btn\" href=\"#\" id=\"selectallteams\" data-all=\"");
            
            #line 151 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // data-all is "1" when every team already has the agent as leader, and "0" otherwise.
            // With no team rows at all hasNonLeaders stays false, so this also writes "1".
            __w.Write(!hasNonLeaders ? "1" : "0");
            
            #line default
            #line hidden
            __w.Write("\">");
            
            #line 151 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // The link label matches data-all: a red cross with "Deselect all teams" when data-all
            // is 1, otherwise a tick with "Select all teams".
            __w.Write(!hasNonLeaders ? "<img src='" + LS.General.PathPrefix() + "images/red_cross.png' width='16' height='16'/>&nbsp; Deselect all teams" : "<img src='" + LS.General.PathPrefix() + "images/tick.png' />&nbsp; Select all teams");
            
            #line default
            #line hidden
            __w.Write("</a></div>\n                            </td>\n                            <td co" +
                    "lspan=\"2\" style=\"min-width: 175px;\">\n                                <di" +
                    "v><a style=\"margin-left: 7px;\" class=\"btn\" href=\"#\" id=\"selectallleader\" data-al" +
                    "l=\"");
            
            #line 154 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // The leader link uses the same hasNonLeaders flag, so the two links always show the
            // same state.
            __w.Write(!hasNonLeaders ? "1" : "0");
            
            #line default
            #line hidden
            __w.Write("\">");
            
            #line 154 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // Label for the leader link, chosen on the same rule as the team link.
            __w.Write(!hasNonLeaders ? "<img src='" + LS.General.PathPrefix() + "images/red_cross.png' width='16' height='16'/>&nbsp; Deselect all leaders" : "<img src='" + LS.General.PathPrefix() + "images/tick.png' />&nbsp; Select all leaders");
            
            #line default
            #line hidden
            // Closes the team table and adds an empty spacer row before any promote-only rows.
            __w.Write("</a></div>\n                            </td>\n                        </tr>\n    " +
                    "                </table>\n                </td>\n            </tr>\n          " +
                    "  <tr>\n                <td>&nbsp;</td>\n                <td>&nbsp;</td>\n        " +
                    "    </tr>\n            ");
            
            #line default
            #line hidden
            
            #line 163 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             // The same promote test as the licence check, so the role and e-mail rows appear only
             // together with that check.
             if (Request["type"] != null && Request["type"].ToString() == "promote" && Request["uid"] != null) {
                // Loads the user by uid. Its Roleid, email, username and userdomain drive the
                // pre-selected role, whether the e-mail row is shown, and the directory e-mail
                // lookup.
                var user = DB.ExecuteDataset(@"SELECT Roleid, email, username, userdomain FROM htblusers WHERE userid = @p1", DB.NewDBParameter("@p1", Request["uid"]));
                // The role list comes from the role controller's cached set instead of a fresh
                // query.
                var roles = LS.Controllers.WebroleController.GetCachedWebRoles();

            
            #line default
            #line hidden
            // The role select starts with a "None selected..." option of value 0; it stays the one
            // selected only when no role matches the user's RoleID.
            __w.Write("\n                    <tr>\n                    <td style=\"vertical-align: te" +
                    "xt-top;\">Role:</td>\n                    <td>\n                        <select" +
                    " id=\"agentrole\" name=\"agentrole\" style=\"width: 250px;\">\n                      " +
                    "      <option value=\"0\">None selected...</option>\n                            ");
            
            #line default
            #line hidden
            
            #line 169 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
                             // roles is enumerated as key/value pairs, and each option reads from
                             // role.Value.
                             foreach (var role in roles) { 
            
            #line default
            #line hidden
            __w.Write("\n                                <option value=\"");
            
            #line 170 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            __w.Write(role.Value.RoleID);
            
            #line default
            #line hidden
            __w.Write("\" ");
            
            #line 170 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             // Both sides are compared as strings, so a numeric RoleID from the database matches
             // the role's RoleID text. For example, RoleID 3 selects the option whose value is 3.
             if (user.Rows[0]["RoleID"].ToString() == role.Value.RoleID.ToString()) { 
            
            #line default
            #line hidden
            __w.Write("selected=\"selected\"");
            
            #line 170 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write(">");
            
            #line 170 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // Role names are HTML-encoded; the RoleID value written just before is not, since it
            // is written straight out as its text form.
            __w.Write(System.Web.HttpUtility.HtmlEncode(role.Value.Name));
            
            #line default
            #line hidden
            __w.Write("</option>   \n                            ");
            
            #line 171 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             } 
            
            #line default
            #line hidden
            __w.Write("\n                        </select>\n                    </td>\n            " +
                    "    </tr>\n                ");
            
            #line 175 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
                 // The e-mail row is added only when the user's stored e-mail is empty, so users
                 // who already have an address are never asked again.
                 if (user.Rows[0]["email"].ToString() == "") { 
            
            #line default
            #line hidden
            __w.Write("\n                    <tr>\n                        <td style=\"vertical-align" +
                    ": text-top;\">E-mail:</td>\n                        <td>\n                      " +
                    "      ");
            
            #line 179 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
                             // Looks up the address in tblAdusers by matching both username and
                             // userdomain from the user row.
                             DataTable emailRow = DB.ExecuteDataset(@"SELECT Email FROM tblAdusers WHERE Username = @p1 AND Userdomain = @p2", DB.NewDBParameter("@p1", user.Rows[0]["username"]), DB.NewDBParameter("@p2", user.Rows[0]["userdomain"]));
                            
            
            #line default
            #line hidden
            __w.Write("\n                            <input id=\"email\" name=\"email\" class=\"required " +
                    "stylish email\" value=\"");
            
            #line 181 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // Uses the first matching directory e-mail if there is one, otherwise an empty value;
            // HtmlAttributeEncode keeps the address safe inside the quoted value attribute.
            __w.Write(System.Web.HttpUtility.HtmlAttributeEncode(emailRow.Rows.Count > 0 ? emailRow.Rows[0]["Email"].ToString() : ""));
            
            #line default
            #line hidden
            // The e-mail input is marked required and tagged email, so the popup's validation asks
            // for an address before submit.
            __w.Write("\" style=\"width: 250px;\"/>\n                        </td>\n                " +
                    "    </tr>\n                ");
            
            #line 184 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
                 } 
            
            #line default
            #line hidden
            
            #line 184 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
             
            }

            
            #line default
            #line hidden
            // The hidden teams and leaders fields are written with no value; the rendered
            // checkboxes hold the choices, and the hidden fields are what gets posted.
            __w.Write("\n        </table>\n        <input type=\"hidden\" id=\"teams\" name=\"teams\"/>\n   " +
                    "     <input type=\"hidden\" id=\"leaders\" name=\"leaders\"/>\n    ");
            
            #line 188 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            
		
        }

        #line default
        #line hidden
        /// <summary>
        /// Builds the add-permission popup form. It has a name, post method, multipart encoding,
        /// the popup class and a fixed 730px width, and its body comes from the
        /// __Renderfrmaddpermission delegate.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmaddpermission() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line 601 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // Stores the new form in the frmaddpermission page field before the rest of its setup.
            this.frmaddpermission = @__ctrl;
            
            #line default
            #line hidden
            
            #line 601 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            @__ctrl.ID = "frmaddpermission";
            
            #line default
            #line hidden
            
            #line 601 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            #line 601 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            @__ctrl.Name = "frmaddpermission";
            
            #line default
            #line hidden
            
            #line 601 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            
            #line 601 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            // Multipart encoding is set after the class here, unlike some earlier forms; the order
            // makes no difference, since each call sets a separate attribute.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 601 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 730px;");
            
            #line default
            #line hidden
            
            #line 601 "C:\\RalvorixV5.3\\configuration\\HelpdeskUsers\\HelpdeskUsersActions.aspx"
            ((System.Web.UI.HtmlControls.HtmlContainerControl)(@__ctrl)).SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmaddpermission));
            
            #line default
            #line hidden
            // Returns the configured form; as with the other delegate-based forms, no child
            // controls are added.
            return @__ctrl;
        }
    }
}
