/*
 * Serves the popups of a user-page actions configuration screen as HTML fragments. The fragment is
 * chosen by the "action" query value on a first (non-postback) request: a form for adding a user
 * action, a form for adding or editing an allowed administrator, or a table listing the allowed
 * administrators. The page's control tree holds two server forms. Their render delegates write
 * literal markup and render child controls by position, so the order children are added in the
 * build methods must match the indexes used when rendering. The file dependency list is computed
 * by the first instance and reused by every later one. A small factory class at the end holds
 * static methods that each return a new instance of one of two page classes.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using LS;
    
    
    /// <summary>
    /// Page class layered on the code-behind base type, which supplies the control fields assigned
    /// below and the DsAdmins and count members read during rendering. IRequiresSessionState gives
    /// it read/write session access.
    /// </summary>
    public class configuration_userpages_userpagesactions_aspx : global::Configuration_UserPages_UserpagesActions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set once the first constructor call has filled __fileDependencies, so later instances
        /// skip that work.
        /// </summary>
        static bool __initialized;

        /// <summary>
        /// Wrapped form of the .aspx path and its .cs path. It is shared by all instances and added
        /// to each one in FrameworkInitialize, so changes to either file are tracked.
        /// </summary>
        static object __fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public configuration_userpages_userpagesactions_aspx() {
            this.AppRelativeVirtualPath = "~/configuration/UserPages/UserpagesActions.aspx";
            if ((global::ASP.configuration_userpages_userpagesactions_aspx.__initialized == false)) {
                string[] fileDependencies = new string[2];
                fileDependencies[0] = "~/configuration/UserPages/UserpagesActions.aspx";
                fileDependencies[1] = "~/configuration/UserPages/UserpagesActions.aspx.cs";
                global::ASP.configuration_userpages_userpagesactions_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                global::ASP.configuration_userpages_userpagesactions_aspx.__initialized = true;
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlDescription() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            // Stored in the inherited field before it is configured, so the code-behind reaches
            // this box by name. ApplyStyleSheetSkin applies any theme skin first, and the local
            // settings after it take precedence.
            this.Description = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "required";
            @__ctrl.ID = "Description";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:240px;");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlaAction() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.aAction = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "required";
            @__ctrl.ID = "aAction";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:240px;");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.TextBox __BuildControlSortorder() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.Sortorder = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // Carries two space-separated CSS class names. The Text of 1000 gives a new action a
            // sort order without the user typing one.
            @__ctrl.CssClass = "required digits";
            @__ctrl.ID = "Sortorder";
            @__ctrl.Text = "1000";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:60px;");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlEnabled() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.Enabled = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Enabled";
            @__ctrl.Text = "Enabled";
            // Checked from the start, so a newly added action is enabled unless the user clears
            // the box.
            @__ctrl.Checked = true;
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlConfirmation() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.Confirmation = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Confirmation";
            @__ctrl.Text = "Ask for confirmation";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.CheckBox __BuildControlAdvanced() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.Advanced = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "Advanced";
            @__ctrl.Text = "Advanced action";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            // The class is set through the Attributes collection because HtmlForm has no CssClass
            // property.
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            System.Web.UI.WebControls.TextBox __ctrl1;
            __ctrl1 = this.__BuildControlDescription();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Children are added in a fixed order: Description 0, aAction 1, Sortorder 2, Enabled
            // 3, Confirmation 4, Advanced 5. __RenderForm1 reads Controls by these indexes, so
            // reordering the additions here would put fields under the wrong labels.
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.TextBox __ctrl2;
            __ctrl2 = this.__BuildControlaAction();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.WebControls.TextBox __ctrl3;
            __ctrl3 = this.__BuildControlSortorder();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.CheckBox __ctrl4;
            __ctrl4 = this.__BuildControlEnabled();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.WebControls.CheckBox __ctrl5;
            __ctrl5 = this.__BuildControlConfirmation();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.WebControls.CheckBox __ctrl6;
            __ctrl6 = this.__BuildControlAdvanced();
            __parser.AddParsedSubObject(__ctrl6);
            // The render delegate replaces default child rendering, letting __RenderForm1
            // interleave literal labels and the icon list with the children.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the add-action form. It places the labelled child controls by index and builds
        /// the Icon select in between. The select is plain HTML rather than a server control, so
        /// its choice arrives only as the posted "Icon" field.
        /// </summary>
        private void __RenderForm1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    \n    <label style=\"width:80px;\">Description: </label>\n    ");
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\n    <br class=\"clear\" />\n    <label style=\"width:80px;\">Action: </label>\n    ");
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("\n    <br class=\"clear\" />\n\n    <label style=\"width:80px;\">Icon: </label>\n    \n    " +
                    "<select title=\"Icon\" name=\"Icon\" style=\"width:240px;\">\n    ");
            // Icon choices are read from the file system on every render, and every file in
            // ~/actions becomes an option. Example: action.gif, Thumbs.db and run.png give two
            // options, with action.gif preselected. Option order is whatever GetFiles returns.
            System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo(Server.MapPath("~/actions"));
            System.IO.FileInfo[] files = dirInfo.GetFiles();
            foreach (System.IO.FileInfo file in files) {
                // Thumbs.db is skipped only by exact, case-sensitive name. Any other file in the
                // folder still appears as an option.
                if ((file.Name == "Thumbs.db")) {
                }
                else {
                    __w.Write("\n\n        <option value=\"");
                    // The file name is HTML-encoded both as the option value and as its visible
                    // label.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(file.Name));
                    __w.Write("\" ");
                    // action.gif is the default selection when it exists. If it does not, no
                    // option carries selected and the browser falls back to the first option.
                    if ((file.Name == "action.gif")) {
                        __w.Write(" selected=\"selected\" ");
                    }
                    __w.Write(" >");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(file.Name));
                    __w.Write("</option>\n    ");
                }
            }
            __w.Write("\n\t                                \n\t                               \n    </" +
                    "select>\n\n    <br class=\"clear\" />\n    <label style=\"width:80px;\">Sort order: <" +
                    "/label>\n    ");
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("\n    <br class=\"clear\" />\n        ");
            parameterContainer.Controls[3].RenderControl(__w);
            __w.Write("\n        <br class=\"clear\"/>\n        ");
            parameterContainer.Controls[4].RenderControl(__w);
            __w.Write("\n        <br class=\"clear\"/>\n        ");
            parameterContainer.Controls[5].RenderControl(__w);
            // Lists placeholder tokens for the user to type into the action. Nothing in this page
            // substitutes them.
            __w.Write("\n        <br class=\"clear\"/>\n\n<br />\n\n\n  <table border=\"0\" cellspacing=\"0\"" +
                    " cellpadding=\"1\">\n          <tr>\n            <td valign=\"top\"><strong>Action parameters" +
                    ":</strong></td>\n            <td valign=\"top\">{actionpath},{username},{userdomain},{" +
                    "displayname}<br />\n            {telephone},{fax},{mobile},{email},{ou},{cn}</td>\n    " +
                    "      </tr>\n  </table>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form2 = @__ctrl;
            @__ctrl.ID = "Form2";
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            // Form2 gets no server children, so its render delegate writes every field as plain
            // HTML inputs.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm2));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the administrator form with Domain and AdminName inputs. It pre-fills them from
        /// the tsysadmins row whose ID is given in the request, or leaves them blank when adding.
        /// </summary>
        private void __RenderForm2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n        ");

              DataTable sysadmin;
              // A missing id is treated like "0", which means a new administrator with blank
              // fields. Any other value is passed as the @ID parameter to load an existing row.
              if ((Request["id"] ?? "0") != "0") {
                  string strsql = "SELECT * FROM tsysadmins WHERE ID = @ID";

                  // Parameterized lookup. If no row matches, the Rows.Count checks below give
                  // empty inputs, just as for a new entry.
                  sysadmin = LS.DB.ExecuteDataset(strsql, new System.Data.IDbDataParameter[] { LS.DB.NewDBParameter("@ID", Request["id"]) });
              }
              else {
                  sysadmin = new DataTable();
              }
              
            __w.Write("\n        <table>\n            <tbody>\n                <tr>\n                 " +
                    "   <td><label for=\"Domain\" style=\"width:140px;\">Domain or Computer: </label></td>\n " +
                    "                   <td><input type=\"text\" id=\"Domain\" name=\"Domain\" style=\"width:240p" +
                    "x;\" class=\"required\" value=\"");
            // Only the first row is used. Convert.ToString turns a DBNull column into an empty
            // string, and HtmlAttributeEncode keeps a quote in the value from closing the
            // attribute.
            __w.Write(System.Web.HttpUtility.HtmlAttributeEncode(Convert.ToString(sysadmin.Rows.Count > 0 ? sysadmin.Rows[0]["Domain"] : "")));
            __w.Write("\"/></td>\n                </tr>\n                <tr>\n                    <td><label" +
                    " for=\"AdminName\" style=\"width:140px;\">Administrator account: </label></td>\n        " +
                    "            <td><input type=\"text\" id=\"AdminName\" name=\"AdminName\" style=\"width:240px" +
                    ";\" class=\"required\" value=\"");
            __w.Write(System.Web.HttpUtility.HtmlAttributeEncode(Convert.ToString(sysadmin.Rows.Count > 0 ? sysadmin.Rows[0]["AdminName"] : "")));
            __w.Write("\"/></td>\n                </tr>\n            </tbody>\n        </table>\n   " +
                    "     <br class=\"clear\" />\n    ");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(configuration_userpages_userpagesactions_aspx __ctrl) {
            // Page-wide settings applied before any child is built: UTF-8 output, no view state
            // and no event validation.
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // InitializeCulture runs here, before the forms are created.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.__BuildControlForm1();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // Form1 is added first and Form2 second, matching Controls[0] and Controls[1] in
            // __Render__control1.
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            __ctrl2 = this.__BuildControlForm2();
            __parser.AddParsedSubObject(__ctrl2);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Top-level render. It sets no-cache headers, then writes at most one fragment chosen by
        /// the action query value, and only when the request is not a postback.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // No-cache headers and an immediate expiry are set before any output is written, so
            // each popup fetch returns current data instead of a cached copy.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            // adduseraction renders Form1 and actallowedadminadd renders Form2, and the else makes
            // the two exclusive. On a postback or with any other action, neither form is rendered.
            if (((this.IsPostBack == false) 
                        && (Request["action"] == "adduseraction"))) {
                parameterContainer.Controls[0].RenderControl(__w);
                __w.Write("\n");
            }
            else {
                if (((this.IsPostBack == false) 
                            && (Request["action"] == "actallowedadminadd"))) {
                    parameterContainer.Controls[1].RenderControl(__w);
                    __w.Write("\n");
                }
            }
            // This check stands apart from the branch above, but action holds only one value, so
            // at most one fragment is written. An unknown or missing action yields an empty body
            // carrying only the headers.
            if (((this.IsPostBack == false) 
                        && (Request["action"] == "getallowedadmins"))) {
                __w.Write("\n    <table class=\"configtable\" id=\"tblallowedadmins\">\n        <thead>\n  " +
                        "          <tr style=\"background-image: url(\'");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/topbar.png\');\">\n                <th class=\"lock\"></th>\n                <th" +
                        " class=\"dummy\"></th>\n                <th style=\"cursor: pointer\" class=\"adminsort" +
                        " ");
                // Sort state is echoed as a class name: sort=2 marks the Domain/Computer header
                // and sort=3 marks the Administrator Name header. Example: sort=3 with order=asc
                // gives class "adminsort sorting_asc" on the name header. Any other sort value
                // marks neither header.
                if ((Request["sort"] == "2")) {
                    __w.Write("sorting_");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(Request["order"]));
                }
                __w.Write("\">Domain/Computer</th>\n                <th style=\"cursor: pointer\" class=\"adminso" +
                        "rt ");
                if ((Request["sort"] == "3")) {
                    __w.Write("sorting_");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(Request["order"]));
                }
                __w.Write("\">Administrator Name</th>\n                <th width=\"16\"></th>\n             " +
                        "   <th width=\"16\"></th>\n            </tr>\n            <tr>\n                <th" +
                        " class=\"lock\">&nbsp;</th>\n                <th class=\"dummy\"></th>\n               " +
                        " <th><input type=\"text\" class=\"filtercol\" id=\"domfilter\" value=\"");
                // The dom and name query values are echoed, encoded, into the filter boxes so the
                // active filters stay visible after a reload.
                __w.Write(System.Web.HttpUtility.HtmlEncode(Request["dom"]));
                __w.Write("\"></th>\n                <th><input type=\"text\" class=\"filtercol\" id=\"namefilter" +
                        "\" value=\"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(Request["name"]));
                __w.Write("\"></th>\n                <th width=\"16\"></th>\n                <th width=\"16\"" +
                        "></th>\n            </tr>\n        </thead>\n        <tbody>\n            ");
                // One table row is written per record in DsAdmins, which comes from the base
                // class. It is read here without a null check, so it must be set before rendering
                // starts.
                foreach (System.Data.DataRow admin in this.DsAdmins.Rows) {
                    __w.Write("\n                <tr>\n                    <td class=\"lock\">\n               " +
                            "         <img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/administrator.png\" alt=\"\" width=\"16\" height=\"16\" />\n                 " +
                            "   </td>\n                    <td axis=\"ID\" class=\"dummy lock\">");
                    // The record ID goes into a hidden dummy column and into the rel attribute of
                    // both the edit and delete links, tying each link to its row.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(admin["ID"]));
                    __w.Write("</td>\n                    <td axis=\"Domain\" class=\"lock\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(admin["Domain"]));
                    __w.Write("</td>\n                    <td axis=\"AdminName\" class=\"lock\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(admin["AdminName"]));
                    __w.Write("</td>\n                    <td class=\"lock secondlast\">\n                   " +
                            "     <a href=\"#\" class=\"editadmin\" rel=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(admin["ID"]));
                    __w.Write("\" title=\"Edit adminisitrator\"><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a>\n                    </td>\n   " +
                            "                 <td style=\"text-align: center;\" class=\"lock\">\n               " +
                            "         <a rel=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(admin["ID"]));
                    __w.Write("\" class=\"deladmin\" href=\"#\"><img src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>\n                    </td>" +
                            "\n                </tr>\n            ");
                }
                __w.Write("\n        </tbody>\n    </table>\n    <input type=\"hidden\" id=\"adminscount\"" +
                        " value=\"");
                // The count value from the base class is written as is into the hidden adminscount
                // input, next to the table it describes.
                __w.Write(this.count);
                __w.Write("\"/>\n");
            }
        }
        
        /// <summary>
        /// Builds the control tree first, then registers the shared file dependencies. Last, it
        /// calls ValidateInput, so later reads of form, query string and cookie values during
        /// rendering go through request validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_userpages_userpagesactions_aspx.__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 245143131;
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    
    
    /// <summary>
    /// Holds static creators that each return a new page instance. The private constructor keeps
    /// the class itself from being instantiated.
    /// </summary>
    internal class FastObjectFactory_app_web_nbimn2rh {
        
        private FastObjectFactory_app_web_nbimn2rh() {
        }
        
        private static object Create_ASP_configuration_userpages_default_aspx() {
            return new ASP.configuration_userpages_default_aspx();
        }
        
        private static object Create_ASP_configuration_userpages_userpagesactions_aspx() {
            return new ASP.configuration_userpages_userpagesactions_aspx();
        }
    }
}
