/*
 * Serves the helpdesk setup popup fragments, choosing which one to write from the action request
 * parameter. Each fragment is inline CSS and jQuery followed by a form whose lists come from SQL
 * over the helpdesk tables, or from the icons folder on disk. While the page initializes it builds
 * seven forms in a fixed order. Its render method then writes only the form at the index tied to
 * the requested action, so that build order and the Controls indices used in rendering must stay
 * in step. The getslatargets and deletedemodatadisplay actions skip the built forms: they write
 * their own markup or run another page. Every branch runs only on a non-postback request, and an
 * action that matches no branch gets no markup from this render method.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web;
    using System.Web.Caching;
    
    
    /// <summary>
    /// Page handler for HelpdeskSetupActions.aspx. The form fields it assigns (Form1,
    /// frmaddexclusion, frmaddscheduletype, addshownrelationfrm, Form3, addslafrm, delctypefrm) are
    /// declared in the base class. Nothing here reads posted form values. The scripts it writes
    /// only fill hidden inputs, which the dialog that loads the fragment submits elsewhere.
    /// </summary>
    public class configuration_helpdesksetup_helpdesksetupactions_aspx : global::configuration_HelpdeskSetup_HelpdeskSetupActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructed instance once the dependency list is built, so later
        /// instances reuse that list instead of building it again. The flag is static, so it lasts
        /// as long as the application domain.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Wrapped list of the .aspx and code-behind files this page depends on. It is built once
        /// and handed to AddWrappedFileDependencies in FrameworkInitialize on every request.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Sets the page's virtual path and, on first use only, builds the shared file dependency
        /// list.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_helpdesksetup_helpdesksetupactions_aspx() {
            // The app-relative path must match the page's real location, because ASP.NET uses it
            // to resolve relative URLs and the dependency entries below.
            this.AppRelativeVirtualPath = "~/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx";
            // The check and the assignment are not locked. If two first requests arrive together,
            // both may build the list, and each builds the same two entries.
            if ((global::ASP.configuration_helpdesksetup_helpdesksetupactions_aspx.__initialized == false)) {
                // Both the markup file and its code-behind are listed, so a change to either one
                // can invalidate the compiled page.
                global::ASP.configuration_helpdesksetup_helpdesksetupactions_aspx.__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx",
                        "~/configuration/HelpdeskSetup/HelpdeskSetupActions.aspx.cs"});
                global::ASP.configuration_helpdesksetup_helpdesksetupactions_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the agent-exclusion form, which is child index 0 of the page, and stores it in
        /// the inherited Form1 field. It is a popup form with a fixed 280px width, and it renders
        /// through __RenderForm1 rather than through child controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The inherited field must point at this instance before any other code reads Form1.
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 280px;");
            // With a render delegate set, the form writes its own tag and then calls __RenderForm1
            // for its content, so no child controls are added.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the agent picker. It shows a search box and a dl of every agent who can still be
        /// excluded, plus two hidden inputs that the script in __Render__control1 fills when a dd
        /// is clicked. If no agent qualifies, a message replaces the list, and the hidden inputs
        /// are written in both cases.
        /// </summary>
        private void __RenderForm1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n        ");
            
            // Keeps only agents whose agentid is not already in htblassignexclusions with type 1,
            // so an agent never appears twice. It also requires the agent to be active and the
            // user id to be above 0. Names are sorted so the list and its text filter read
            // alphabetically.
            var agents = LS.DB.ExecuteDataset("SELECT htblagents.agentid,htblusers.name FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid \r\n                                    WHERE htblagents.active = 1 AND htblusers.userid > 0 AND htblagents.agentid NOT IN (SELECT htblassignexclusions.typeid FROM htblassignexclusions WHERE htblassignexclusions.type = 1) \r\n                                    ORDER BY htblusers.name" );
            // The text box the keyup handler reads. After 500 ms without typing, it hides every dd
            // whose text does not contain the search term, ignoring case.
            __w.Write("\r\n        <input id=\"usertxt\" type=\"text\" style=\"width: 322px;\"/>\r\n       ");
            
            // With zero rows, no dl#selectagent is written, so the click script has nothing to
            // bind to and the first dialog button stays disabled.
            if (agents.Rows.Count == 0)
            {
                
            __w.Write("\r\n            <div style=\"display: inline-block\">There are no agents to exclude </div>\r\n        ");
            
            }
            else
            {
                
            // The dl id is what the CSS and the click and filter handlers select on, so renaming
            // it breaks both.
            __w.Write("\r\n        <dl id=\"selectagent\">\r\n            ");
            
                // One dd per agent row, in the SQL's name order.
                foreach (DataRow row in agents.Rows)
                {
                
            __w.Write("\r\n                <dd data-aid=\"");
            // The agent id goes into data-aid, which the click handler copies into the hidden
            // agentid input via $(this).data('aid').
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["agentid"]));
            __w.Write("\">\r\n                    <span style=\"margin-top: 15px;\">");
            // The name is wrapped in a span because the click handler reads span HTML into
            // agentname. Since it is HTML-encoded here, agentname receives the encoded form of the
            // name.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
            __w.Write("</span>\r\n                </dd>   \r\n            ");
            
                }
                
            __w.Write("\r\n        </dl>\r\n        ");
            
            }
            
            // Both hidden inputs start empty and are only set by clicking an agent, which is also
            // what enables the first dialog button.
            __w.Write("\r\n        <input type=\"hidden\" id=\"agentid\" name=\"agentid\"/>\r\n        <input type=\"hidden\" id=\"agentname\" name=\"agentname\"/>\r\n    ");
            
        }
        
        /// <summary>
        /// Creates the generic exclusion form, which is child index 1 of the page and is stored in
        /// frmaddexclusion. It renders through __Renderfrmaddexclusion.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmaddexclusion() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmaddexclusion = @__ctrl;
            @__ctrl.ID = "frmaddexclusion";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmaddexclusion));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes a type selector and four item lists: teams, ticket types, states and priorities.
        /// Only the teams list is visible at first. The change handler unhides the list that
        /// matches the chosen type and records that type in selectedtype, and clicking an item
        /// fills itemid and itemname.
        /// </summary>
        private void __Renderfrmaddexclusion(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n        ");
            
            // Each query drops items already in htblassignexclusions under its own type code: 2
            // teams, 3 ticket types, 4 states, 5 priorities. Code 1 is used by the agent form.
            // These codes must match the option values in the select below.
            var teams = LS.DB.ExecuteDataset("SELECT * FROM htblteams WHERE htblteams.teamid NOT IN (SELECT typeid FROM htblassignexclusions WHERE type = 2) ORDER BY teamname" );
            var types = LS.DB.ExecuteDataset("SELECT * FROM htbltickettypes WHERE htbltickettypes.tickettypeid NOT IN (SELECT typeid FROM htblassignexclusions WHERE type = 3) ORDER BY typename" );
            var states = LS.DB.ExecuteDataset("SELECT * FROM htblticketstates WHERE htblticketstates.ticketstateid NOT IN (SELECT typeid FROM htblassignexclusions WHERE type = 4) ORDER BY statename" );
            // For priorities the priority column itself is the id, both in this filter and in the
            // data-id written for each item.
            var priorities = LS.DB.ExecuteDataset("SELECT * FROM htblpriorities WHERE htblpriorities.priority NOT IN (SELECT typeid FROM htblassignexclusions WHERE type = 5) ORDER BY name" );
            
            // The itemid input has the required class but sits 900px off screen, is read-only and
            // is zero-width. It can only be filled by the click handler, so a required check fails
            // until an item is chosen. Option values 2 to 5 are the exclusion type codes.
            __w.Write("\r\n        <table cellspacing=\"3\" cellpadding=\"3\">\r\n            <tr>\r\n                <td>Type</td>\r\n                <td style=\"position: relative;\">\r\n                    <select id=\"type\" name=\"type\" style=\"margin-bottom: 0px; z-index: 5;\">\r\n                        <option value=\"2\">Agent team</option>\r\n                        <option value=\"3\">Ticket type</option>\r\n                        <option value=\"4\">Ticket state</option>\r\n                        <option value=\"5\">Ticket priority</option>\r\n                    </select>\r\n                    <input type=\"text\" class=\"required\" id=\"itemid\" name=\"itemid\" readonly=\"readonly\" style=\"position: absolute; top: 0px; left: -900px; z-index: 0; width: 0px;\"/>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n\r\n        <ul id=\"teams\">\r\n            ");
            
                // Teams are shown first and without the hidden class, matching the select's
                // default option 2.
                foreach (DataRow row in teams.Rows)
                {
                
            __w.Write("\r\n               <li style=\"color: ");
            // Each team's stored color becomes the item's CSS color, which the selecteditem rule
            // overrides while the item is highlighted.
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["color"]));
            __w.Write("\" data-id=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["teamid"]));
            __w.Write("\"><span>");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["teamname"]));
            __w.Write("</span></li>    \r\n            ");
            
                }
                
            __w.Write("\r\n        </ul>\r\n\r\n        <ul id=\"types\" class=\"hidden\">\r\n            ");
            
                // Ticket types are shown with a 16px icon loaded from helpdesk/icons under the
                // path prefix, followed by the name in a span that the click handler reads.
                foreach (DataRow row in types.Rows)
                {
                
            __w.Write("\r\n               <li data-id=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["tickettypeid"]));
            __w.Write("\"><img alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("helpdesk/icons/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["icon"]));
            __w.Write("\" width=\"16\" height=\"16\"/>&nbsp;<span>");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["typename"]));
            __w.Write("</span></li>    \r\n            ");
            
            }
            
            __w.Write("\r\n        </ul>\r\n\r\n        <ul id=\"states\" class=\"hidden\">\r\n            ");
            
                // States are colored like teams and carry ticketstateid as data-id.
                foreach (DataRow row in states.Rows)
                {
                
            __w.Write("\r\n               <li style=\"color: ");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["color"]));
            __w.Write("\" data-id=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["ticketstateid"]));
            __w.Write("\"><span>");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["statename"]));
            __w.Write("</span></li>    \r\n            ");
            
                }
                
            __w.Write("\r\n        </ul>\r\n\r\n        <ul id=\"priorities\" class=\"hidden\">\r\n            ");
            
                // Priorities carry the priority value as data-id and are sorted by name here,
                // unlike the SLA lists, which sort by sortorder.
                foreach (DataRow row in priorities.Rows)
                {
                
            __w.Write("\r\n               <li style=\"color: ");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["color"]));
            __w.Write("\" data-id=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["priority"]));
            __w.Write("\"><span>");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
            __w.Write("</span></li>    \r\n            ");
            
                }
                
            // selectedtype starts at 2 to match the default Agent team option. The change handler
            // overwrites it with the new option value and clears itemid, so a stale item from
            // another list is never submitted.
            __w.Write("\r\n        </ul>\r\n\r\n        <input type=\"hidden\" style=\"display: none;\" id=\"selectedtype\" name=\"selectedtype\" value=\"2\"/>\r\n        <input type=\"hidden\" style=\"display: none;\" id=\"itemname\" name=\"itemname\"/>\r\n    ");
            
        }
        
        /// <summary>
        /// Creates the schedule-type form, which is child index 2. It is the only form built from a
        /// fixed literal child rather than a render delegate, because its content has no data in
        /// it. It posts as multipart/form-data.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmaddscheduletype() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmaddscheduletype = @__ctrl;
            @__ctrl.ID = "frmaddscheduletype";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // Adding the literal through the parser accessor makes it a child control, so the form
            // renders it through the normal child path.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

            // The form holds a required name field and a color swatch input. The swatch has no
            // name, so only the hidden color input posts. It starts at #000000, and the color
            // picker script rewrites it, together with the swatch's background and text color, on
            // every change.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" \r\n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\r\n        " +
                        "<tr>\r\n            <td>Name:</td>\r\n            <td><input type=\"text\" id=\"nam" +
                        "e\" name=\"name\" class=\"required\"/></td>\r\n        </tr>\r\n        <tr>\r\n          " +
                        "  <td>Color:</td>\r\n            <td><input type=\"text\" id=\"colorSelect1\" style=\"" +
                        "background-color: #000000; color: #000000; width: 50px; cursor: pointer;\"/></td>" +
                        "\r\n        </tr>\r\n        \r\n    </table>\r\n    <input type=\"hidden\" id=\"color\" " +
                        "name=\"color\" value=\"#000000\"/>\r\n"));
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the shown-relations form, which is child index 3 and is stored in
        /// addshownrelationfrm. It renders through __Renderaddshownrelationfrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdshownrelationfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.addshownrelationfrm = @__ctrl;
            @__ctrl.ID = "addshownrelationfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddshownrelationfrm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Lists asset relation types that are not yet marked as shown, each as a clickable li. The
        /// script in __Render__control1 gathers the selected ids into the hidden showthese input.
        /// </summary>
        private void __Renderaddshownrelationfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write(" \r\n    ");
            
            // The NOT IN filter removes relation types already in htblshownclientrelations, and
            // DISTINCT keeps each RelationTypeID once, with its 16px icon returned as icon.
            var dba = LS.DB.ExecuteDataset("SELECT distinct RelationTypeID, RelationTypeIcon16 AS icon, Name FROM tsysAssetRelationTypes\r\n                                        WHERE (RelationTypeID NOT IN (SELECT RelationTypeID FROM htblshownclientrelations))");
            
            // The Select all paragraph toggles its own text between Select all and Deselect all.
            // The script compares that text to decide which way to go, so the initial text must
            // stay exactly Select all.
            __w.Write("\r\n    <p id=\"selectallrelations\">Select all</p>\r\n    <ul id=\"shownrelationsul\">\r\n    " +
                    "    ");
            
            // Each li carries RelationTypeID in data-id, the value that countShownRelations joins
            // with semicolons. For example, selecting ids 3 and 7 yields showthese = "3;7".
            foreach (DataRow row in dba.Rows)
            {
                
            __w.Write("\r\n           <li data-id=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["RelationTypeID"]));
            __w.Write("\"><img alt=\"\" src=\"");
            // Relation icons come from the images folder, unlike the helpdesk/icons folder used
            // for ticket types.
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["icon"]));
            __w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(row["Name"]));
            __w.Write("</li>    \r\n        ");
            
            }
            
            __w.Write("\r\n    </ul>\r\n    ");
            
            // An empty ul is still written before this check, so the script's selectors simply
            // match nothing and the message shows below it.
            if (dba.Rows.Count == 0)
            {
                
            __w.Write("\r\n        <p>All relations have been added.</p>       \r\n    ");
            
            }
            
            // showthese stays empty until at least one li is selected. While it is empty, the
            // first dialog button is kept disabled.
            __w.Write("\r\n    <input type=\"hidden\" id=\"showthese\" name=\"showthese\"/>\r\n");
            
        }
        
        /// <summary>
        /// Creates the deadline form, which is child index 4 and is stored in Form3. It renders
        /// through __RenderForm3.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm3() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form3 = @__ctrl;
            @__ctrl.ID = "Form3";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm3));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes fields for a description, a numeric time with a unit, and an icon chosen from the
        /// files in helpdesk/icons, with a preview image. The adddeadline script updates the
        /// preview src whenever the image select changes.
        /// </summary>
        private void __RenderForm3(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The unit option values are the minutes in one unit: 1 for minutes, 60 for an hour
            // and 1440 (24 × 60) for a day. The time field has the required and number classes.
            __w.Write(" \r\n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-" +
                    "size:12px\">\r\n        <tr>\r\n            <td>Description:</td>\r\n            <td><in" +
                    "put type=\"text\" id=\"description\" name=\"description\" class=\"required\"/></td>\r\n    " +
                    "    </tr>\r\n        <tr>\r\n            <td>Time:</td>\r\n            <td>\r\n           " +
                    "     <input type=\"text\" id=\"time\" name=\"time\" style=\"width: 50px;\" class=\"required num" +
                    "ber\"/>\r\n                <select name=\"deadlinetype\" title=\"deadlinetype\" style=\"wid" +
                    "th: 80px; margin-left: 5px;\">\r\n                    <option value=\"1\">minutes</option>\r" +
                    "\n                    <option value=\"60\">hours</option>\r\n                    <option va" +
                    "lue=\"1440\">days</option>\r\n                </select>\r\n            </td>\r\n        </tr>" +
                    "\r\n        ");
            
            // The folder is mapped from the app-relative path, so it is the same directory the
            // icon URLs below point at through the path prefix.
            var dir = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/helpdesk/icons"));
            // GetFiles reads the folder on every render, so adding an icon file makes it appear at
            // once. The order of the files follows the file system.
            FileInfo[] Files = dir.GetFiles();

            
            __w.Write("\r\n        <tr>\r\n            <td>Image:</td>\r\n            <td>\r\n                <se" +
                    "lect name=\"image\" id=\"image\">\r\n                    ");
            
                // Each option writes the bare file name as both value and text, which the change
                // script appends to the icons URL for the preview.
                foreach (FileInfo file in Files)
                {
                    
            __w.Write("\r\n                        <option value=\"");
            __w.Write(file.Name);
            __w.Write("\">");
            __w.Write(file.Name);
            __w.Write("</option>\r\n                    ");
            
                }
                
            __w.Write("\r\n                </select>\r\n                <img id=\"previmg\" alt=\"\" src=\"" +
                    "");
            __w.Write(LS.General.PathPrefix());
            __w.Write("helpdesk/icons/");
            // The preview starts on the first file, which is the option a select shows by default.
            // Indexing the array needs the folder to hold at least one file.
            __w.Write(Files[0]);
            // The hidden color input is posted under the name color with #ffffff. There is no
            // picker in this form, so that value is not changed here.
            __w.Write("\" style=\"margin-left: 5px;\" width=\"16\" height=\"16\"/>\r\n            </td>\r\n    " +
                    "    </tr>\r\n    </table>\r\n    <input type=\"hidden\" id=\"Hidden1\" name=\"color\"" +
                    " value=\"#ffffff\"/>\r\n");
            
        }
        
        /// <summary>
        /// Creates the SLA form, which is child index 5 and is stored in addslafrm. It renders
        /// through __Renderaddslafrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdslafrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.addslafrm = @__ctrl;
            @__ctrl.ID = "addslafrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddslafrm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the new-SLA form. It has a name, an hours mode, and day, hour and minute selects
        /// for the initial response and resolve times. It also has target lists for ticket types,
        /// priorities and sources, plus empty user, company and department tables. The addsla
        /// script keeps the selected* hidden inputs in sync with the checkboxes and table rows.
        /// </summary>
        private void __Renderaddslafrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The hours mode posts 0 for calendar hours and 1 for business hours.
            __w.Write(" \r\n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-" +
                    "size:12px\">\r\n        <tr>\r\n            <td>Name:</td>\r\n            <td><input ty" +
                    "pe=\"text\" id=\"name\" name=\"name\" class=\"required\"/></td>\r\n        </tr>\r\n        <tr" +
                    ">\r\n            <td>Hours:</td>\r\n            <td>\r\n                <select name=\"hours\" tit" +
                    "le=\"hours\">\r\n                    <option value=\"0\">Calendar hours</option>\r\n      " +
                    "              <option value=\"1\">Business hours</option>\r\n                </select>\r\n     " +
                    "       </td>\r\n        </tr>\r\n        <tr>\r\n            <td>Initial response time:</td" +
                    ">\r\n            <td>\r\n                <select id=\"days1\" name=\"days1\">\r\n            " +
                    "        <option value=\"0\" selected=\"selected\">0</option>\r\n                    ");
            // The day select lists 0, written as selected above, and then the loop adds 1 to 30.
            for (int i = 1; (i < 31); i = (i + 1)) {
                
            __w.Write("\r\n                        <option value=\"");
            __w.Write(i);
            __w.Write("\">");
            __w.Write(i);
            __w.Write("</option>\r\n                    ");
            
            }
            
            __w.Write("\r\n                </select>\r\n                <span style=\"float: left; margin-t" +
                    "op: 4px;\">&nbsp;days</span>\r\n                <select id=\"hours1\" name=\"hours1\">\r" +
                    "\n                    ");
            
                // The hour select covers 0 to 23, with 1 preselected, so the initial response
                // defaults to 0 days, 1 hour, 0 minutes.
                for (int i = 0; i < 24; ++i)
                {
                
            __w.Write("\r\n                        <option value=\"");
            __w.Write(i);
            __w.Write("\" ");
            if ((i == 1)) {
                __w.Write("selected=\"selected\"");
            }
            __w.Write(">");
            __w.Write(i);
            __w.Write("</option>\r\n                    ");
            
                }
                
            __w.Write("\r\n                </select>\r\n                <span style=\"float: left; mar" +
                    "gin-top: 4px;\">&nbsp;hours </span>\r\n                <select id=\"minutes1\" name=\"minut" +
                    "es1\">\r\n                    ");
            
                // The minute select covers 0 to 59. None is preselected, so the first option, 0,
                // is shown.
                for (int i = 0; i < 60; ++i)
                {
                
            __w.Write("\r\n                        <option value=\"");
            __w.Write(i);
            __w.Write("\">");
            __w.Write(i);
            __w.Write("</option>\r\n                    ");
            
                }
                
            __w.Write("\r\n                </select>\r\n                <span style=\"float: left; marg" +
                    "in-top: 4px;\">&nbsp;minutes</span>\r\n            </td>\r\n        </tr>\r\n        " +
                    "<tr>\r\n            <td>Resolve time:</td>\r\n            <td>\r\n                <sele" +
                    "ct id=\"days2\" name=\"days2\">\r\n                    <option value=\"0\" selected=\"s" +
                    "elected\">0</option>\r\n                    <option value=\"1\" selected=\"selected\">1" +
                    "</option>\r\n                    ");
            
                // The resolve-days list continues from 2 to 30 after the 0 and 1 written above.
                for (int i = 2; i < 31; ++i)
                {
                
            __w.Write("\r\n                        <option value=\"");
            __w.Write(i);
            __w.Write("\">");
            __w.Write(i);
            __w.Write("</option>\r\n                    ");
            
                }
                
            __w.Write("\r\n                </select>\r\n                <span style=\"float: left; margin" +
                    "-top: 4px;\">&nbsp;days</span>\r\n                <select id=\"hours2\" name=\"hours2\">\r\n" +
                    "                    ");
            
                // The resolve hours (0–23) and the minutes below (0–59) have no preselected
                // option, so both show 0.
                for (int i = 0; i < 24; ++i)
                {
                
            __w.Write("\r\n                        <option value=\"");
            __w.Write(i);
            __w.Write("\">");
            __w.Write(i);
            __w.Write("</option>\r\n                    ");
            
                }
                
            __w.Write("\r\n                </select>\r\n                <span style=\"float: left; margin" +
                    "-top: 4px;\">&nbsp;hours </span>\r\n                <select id=\"minutes2\" name=\"minutes2" +
                    "\">\r\n                    ");
            
                for (int i = 0; i < 60; ++i)
                {
                
            __w.Write("\r\n                        <option value=\"");
            __w.Write(i);
            __w.Write("\">");
            __w.Write(i);
            __w.Write("</option>\r\n                    ");
            
                }
                
            // The enabled checkbox starts checked. An unchecked checkbox posts no value at all.
            __w.Write("\r\n                </select>\r\n                <span style=\"float: left; marg" +
                    "in-top: 4px;\">&nbsp;minutes</span>\r\n            </td>\r\n        </tr>\r\n     " +
                    "   <tr>\r\n            <td>&nbsp;</td>\r\n            <td>\r\n                <label><in" +
                    "put type=\"checkbox\" id=\"enabled\" name=\"enabled\" checked=\"checked\" style=\"marg" +
                    "in-top: 0px\"/>&nbsp;enabled</label>\r\n            </td>\r\n        </tr>\r\n        <" +
                    "tr>\r\n            <td>Targets:</td>\r\n            <td>\r\n                <dl>\r\n       " +
                    "             ");
             
                    // Lists every ticket type, ignoring exclusions, because SLA targets are
                    // independent of the assignment exclusions.
                    var ttypes = LS.DB.ExecuteDataset("SELECT tickettypeid, typename, icon FROM htbltickettypes ORDER BY typename");
                    
            // The All ticket types box starts checked and selectedslatypes starts empty, meaning
            // no specific type is chosen. Checking All clears every individual box, and checking
            // any individual box unchecks All.
            __w.Write("\r\n                    <dt style=\"margin-bottom: 5px; font-weight: bold;\">Ticket t" +
                    "ypes:</dt>   \r\n                    <dd style=\"overflow-y: auto;\">\r\n                  " +
                    "      <table>\r\n                            <tr>\r\n                                <td><" +
                    "input type=\"checkbox\" id=\"allslatypes\" checked=\"checked\"/></td>\r\n                 " +
                    "               <td><label for=\"allslatypes\" style=\"margin-bottom: 10px; margin-top: 2" +
                    "px;\">All ticket types</label></td>\r\n                            </tr>\r\n              " +
                    "              ");
            
                                // Each checkbox id is slatype plus the type id and is linked to
                                // its label by for. The script reads data-id when it joins the
                                // checked types into selectedslatypes with commas, for example
                                // "2,5".
                                foreach (DataRow type in ttypes.Rows)
                                {
                
            __w.Write("\r\n                                <tr>\r\n                                    <td><inpu" +
                    "t type=\"checkbox\" id=\"slatype");
            __w.Write(System.Web.HttpUtility.HtmlEncode(type["tickettypeid"]));
            __w.Write("\" class=\"slatype\" data-id=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(type["tickettypeid"]));
            __w.Write("\"/></td>\r\n                                    <td><label title=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(type["typename"]));
            __w.Write("\" for=\"slatype");
            __w.Write(System.Web.HttpUtility.HtmlEncode(type["tickettypeid"]));
            __w.Write("\" style=\"color: ");
            // The label's CSS color comes from the cache lookup for this ticket type id with the
            // Color attribute. The icon and name come from the row itself.
            __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.Controllers.CacheController.GetItemFromCache(global::LS.Enums.CacheItem.TicketType, global::LS.Enums.TranslationAttribute.Color, type["tickettypeid"].ToString(), null)));
            __w.Write("; margin-top: 2px;\"><img alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("helpdesk/icons/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(type["icon"]));
            __w.Write("\" width=\"16\" height=\"16\" align=\"absbottom\"/> ");
            __w.Write(System.Web.HttpUtility.HtmlEncode(type["typename"]));
            __w.Write("</label></td>\r\n                                </tr>   \r\n                            ");
            
                                }
                                
            __w.Write("\r\n                        </table>\r\n                    </dd>\r\n                " +
                    "</dl>\r\n                <dl>\r\n                    ");
             
                    // Priorities are ordered by sortorder so they appear in their configured rank
                    // rather than by name.
                    var prios = LS.DB.ExecuteDataset("SELECT priority, name, color FROM htblpriorities ORDER BY sortorder");
                    
            __w.Write("\r\n                    <dt style=\"margin-bottom: 5px; font-weight: bold;\">Ticket p" +
                    "riorities:</dt>\r\n                    <dd style=\"overflow-y: auto;\">\r\n                " +
                    "        <table>\r\n                            <tr>\r\n                                " +
                    "<td><input type=\"checkbox\" id=\"allslapriorities\" checked=\"checked\"/></td>\r\n       " +
                    "                         <td><label for=\"allslapriorities\" style=\"margin-bottom: 10" +
                    "px; margin-top: 2px;\">All ticket priorities</label></td>\r\n                            <" +
                    "/tr>\r\n                            ");
            
                                // Priority checkboxes follow the same pattern under the slaprio
                                // class, joined into selectedslapriorities.
                                foreach (DataRow prio in prios.Rows)
                                {
                
            __w.Write("\r\n                                <tr>\r\n                                    <td><in" +
                    "put type=\"checkbox\" id=\"slaprio");
            __w.Write(System.Web.HttpUtility.HtmlEncode(prio["priority"]));
            __w.Write("\" class=\"slaprio\" data-id=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(prio["priority"]));
            __w.Write("\"/></td>\r\n                                    <td><label for=\"slaprio");
            __w.Write(System.Web.HttpUtility.HtmlEncode(prio["priority"]));
            __w.Write("\" style=\"color: ");
            __w.Write(System.Web.HttpUtility.HtmlEncode(prio["color"]));
            __w.Write("; margin-top: 2px;\">");
            __w.Write(System.Web.HttpUtility.HtmlEncode(prio["name"]));
            __w.Write("</label></td>\r\n                                </tr>   \r\n                            ");
            
                                }
                                
            __w.Write("\r\n                        </table>\r\n                    </dd>\r\n                " +
                    "</dl>\r\n                <dl style=\"width: 100%;\">\r\n                    ");
             
                    // Sources are listed by name, and their checkboxes feed selectedslasources the
                    // same way.
                    var sources = LS.DB.ExecuteDataset("SELECT sourceid, name, icon FROM htblsource ORDER BY name");
                    
            __w.Write("\r\n                    <dt style=\"margin-bottom: 5px; font-weight: bold;\">Ticket " +
                    "source:</dt>\r\n                    <dd style=\"overflow-y: auto;\">\r\n                " +
                    "        <table>\r\n                            <tr>\r\n                                " +
                    "<td><input type=\"checkbox\" id=\"allslasources\" checked=\"checked\"/></td>\r\n          " +
                    "                      <td><label for=\"allslasources\" style=\"margin-bottom: 10px; mar" +
                    "gin-top: 2px;\">All ticket sources</label></td>\r\n                            </tr>\r\n" +
                    "                            ");
            
                                foreach (DataRow source in sources.Rows)
                                {
                
            __w.Write("\r\n                                <tr>\r\n                                    <td><inpu" +
                    "t type=\"checkbox\" id=\"slasource");
            __w.Write(System.Web.HttpUtility.HtmlEncode(source["sourceid"]));
            __w.Write("\" class=\"slasource\" data-id=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(source["sourceid"]));
            __w.Write("\"/></td>\r\n                                    <td><label for=\"slasource");
            __w.Write(System.Web.HttpUtility.HtmlEncode(source["sourceid"]));
            __w.Write("\" style=\"margin-top: 2px;\"><img align=\"absbottom\" alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("helpdesk/icons/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(source["icon"]));
            __w.Write("\" width=\"16\" height=\"16\"/>&nbsp;");
            __w.Write(System.Web.HttpUtility.HtmlEncode(source["name"]));
            __w.Write("</label></td>\r\n                                </tr>   \r\n                            ");
            
                                }
                                
            // The Add user button opens the select-client dialog through the script. The returned
            // rows are appended to slaclientstbl, and setSLAClients rewrites selectedslaclients
            // from the rows' data-id values.
            __w.Write("\r\n                        </table>\r\n                    </dd>\r\n                " +
                    "</dl>\r\n                <dl>\r\n                    <dt style=\"margin-bottom: 5px; f" +
                    "ont-weight: bold;\">Users:</dt>\r\n                    <dd style=\"overflow-y: auto;\">\r" +
                    "\n                        <a class=\"btn\" href=\"#\" id=\"addslaclient\" style=\"margin" +
                    "-bottom: 10px;\"><img style=\"padding-top: 1px;\" alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/plus.png\" align=\"absbottom\" width=\"10\" height=\"10\"/>&nbsp;Add user</a>" +
                    "\r\n                        <table id=\"slaclientstbl\" style=\"min-width: 160px;\">\r\n" +
                    "                            \r\n                        </table>\r\n                  " +
                    "  </dd>\r\n                </dl>\r\n                <dl>\r\n                    <dt style=\"" +
                    "margin-bottom: 5px; font-weight: bold;\">Companies:</dt>\r\n                    <dd style" +
                    "=\"overflow-y: auto;\">\r\n                        <a class=\"btn\" href=\"#\" id=\"addslacom" +
                    "pany\" style=\"margin-bottom: 10px;\"><img style=\"padding-top: 1px;\" alt=\"\" src=\"");
            // Companies and departments are free-text rows that the script appends with increasing
            // data-id numbers. Only those numbers, not the typed text, go into
            // selectedslacompanies and selectedsladeps. The typed text posts under names
            // slacompanies{n} and sladeps{n}.
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/plus.png\" align=\"absbottom\" width=\"10\" height=\"10\"/>&nbsp;Add company</" +
                    "a>\r\n                        <table id=\"slacompaniestbl\" style=\"min-width: 160px;\"" +
                    ">\r\n                            \r\n                        </table>\r\n               " +
                    "     </dd>\r\n                </dl>\r\n                <dl>\r\n                    <dt style" +
                    "=\"margin-bottom: 5px; font-weight: bold;\">Departments:</dt>\r\n                    <d" +
                    "d style=\"overflow-y: auto;\">\r\n                        <a class=\"btn\" href=\"#\" id=\"" +
                    "addsladep\" style=\"margin-bottom: 10px;\"><img style=\"padding-top: 1px;\" alt=\"\" s" +
                    "rc=\"");
            __w.Write(LS.General.PathPrefix());
            // The two SLA colors are fixed hidden defaults, since this form has no picker for
            // them. All six selected* inputs start empty, which for the checkbox lists matches the
            // checked All boxes.
            __w.Write("images/plus.png\" align=\"absbottom\" width=\"10\" height=\"10\"/>&nbsp;Add department" +
                    "</a>\r\n                        <table id=\"sladepstbl\" style=\"min-width: 160px;\">" +
                    "\r\n                            \r\n                        </table>\r\n                 " +
                    "   </dd>\r\n                </dl>\r\n            </td>\r\n        </tr>\r\n    </table>" +
                    "\r\n    <input type=\"hidden\" id=\"slacolor1\" name=\"slacolor1\" value=\"#d4cb17\"/>\r\n" +
                    "    <input type=\"hidden\" id=\"slacolor2\" name=\"slacolor2\" value=\"#c71616\"/>\r\n    <in" +
                    "put type=\"hidden\" id=\"selectedslatypes\" name=\"selectedslatypes\" value=\"\"/>\r\n    <inp" +
                    "ut type=\"hidden\" id=\"selectedslapriorities\" name=\"selectedslapriorities\" value=\"\"/>\r" +
                    "\n    <input type=\"hidden\" id=\"selectedslasources\" name=\"selectedslasources\" value=\"\"/>" +
                    "\r\n    <input type=\"hidden\" id=\"selectedslaclients\" name=\"selectedslaclients\" valu" +
                    "e=\"\"/>\r\n    <input type=\"hidden\" id=\"selectedslacompanies\" name=\"selectedslacompanie" +
                    "s\" value=\"\"/>\r\n    <input type=\"hidden\" id=\"selectedsladeps\" name=\"selectedsladeps\" " +
                    "value=\"\"/>\r\n");
            
        }
        
        /// <summary>
        /// Creates the replacement-type form for deleting an event type, which is child index 6 and
        /// is stored in delctypefrm. It renders through __Renderdelctypefrm.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControldelctypefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.delctypefrm = @__ctrl;
            @__ctrl.ID = "delctypefrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderdelctypefrm));
            return @__ctrl;
        }
        
        /// <summary>
        /// Lists every event type except the one being deleted, so the user can choose the type its
        /// events will move to. Clicking a row stores its id in the hidden newid input and enables
        /// the first dialog button.
        /// </summary>
        private void __Renderdelctypefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n    <table>\r\n        <tr>\r\n            <td valign=\"top\">\r\n            " +
                    "    <p style=\"width: 400px;\">All events with this type will change to the following " +
                    "type:</p>\r\n        \r\n                ");
            
                    // Reads the id of the type being deleted from Request["id"], which must parse
                    // as an int or int.Parse throws. That id is filtered out of the cached event
                    // types, and the result is rebuilt into a new dictionary keyed like the
                    // original.
                    var remainingTypes = LS.Controllers.Helpdesk.EventTypeController.GetClonedCachedEventTypes().Where(x => x.Key != int.Parse(Request["id"])).ToDictionary(x => x.Key, x => x.Value);
                    
            __w.Write("\r\n        \r\n                <div style=\"max-height: 350px; overflow-y: auto;\">" +
                    "\r\n                    <table id=\"replacementTypeTbl\" cellpadding=\"5\" cellspacing" +
                    "=\"5\">\r\n                        ");
            
                        // Rows follow the dictionary's value order. Each row shows only the name,
                        // colored with the type's color.
                        foreach (LS.Models.Helpdesk.EventType type in remainingTypes.Values)
                        {
                        
            __w.Write("\r\n                            <tr data-id=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(type.EventTypeID));
            __w.Write("\" style=\"color: ");
            __w.Write(System.Web.HttpUtility.HtmlEncode(type.Color));
            // data-color keeps the original color so the click handler can restore it on the
            // previously selected row after painting the new selection white.
            __w.Write(";\" data-color=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(type.Color));
            __w.Write("\">\r\n                                <td>");
            __w.Write(System.Web.HttpUtility.HtmlEncode(type.Name));
            __w.Write("</td>\r\n                            </tr>\r\n                        ");
            
                        }
                        
            // newid starts empty, and the first dialog button stays disabled until a row is
            // clicked.
            __w.Write("\r\n                    </table>\r\n                </div>\r\n            </td>\r" +
                    "\n        </tr>\r\n    </table>\r\n    <input type=\"hidden\" id=\"newid\" name=\"newid\"/>\r\n");
            
        }
        
        /// <summary>
        /// Sets page options and adds the seven forms as page children in a fixed order. That order
        /// defines the Controls indices 0 to 6 used by __Render__control1. Then it replaces the
        /// page's rendering with that method, so children appear only when it renders one
        /// explicitly.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(configuration_helpdesksetup_helpdesksetupactions_aspx __ctrl) {
            // View state is off, so the forms carry no __VIEWSTATE. Event validation is also off,
            // so posts of the script-built hidden values are not checked against registered
            // values.
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Runs before any form is built, so any culture it sets is in place for the rest of
            // the request.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__tmp_ctrl0;
            // Agent exclusion comes first, at index 0. Inserting or reordering a form here shifts
            // every later index and would make an action render the wrong form.
            @__tmp_ctrl0 = this.__BuildControlForm1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__tmp_ctrl0);
            System.Web.UI.HtmlControls.HtmlForm @__tmp_ctrl1;
            @__tmp_ctrl1 = this.__BuildControlfrmaddexclusion();
            @__parser.AddParsedSubObject(@__tmp_ctrl1);
            System.Web.UI.HtmlControls.HtmlForm @__tmp_ctrl2;
            @__tmp_ctrl2 = this.__BuildControlfrmaddscheduletype();
            @__parser.AddParsedSubObject(@__tmp_ctrl2);
            System.Web.UI.HtmlControls.HtmlForm @__tmp_ctrl3;
            @__tmp_ctrl3 = this.__BuildControladdshownrelationfrm();
            @__parser.AddParsedSubObject(@__tmp_ctrl3);
            System.Web.UI.HtmlControls.HtmlForm @__tmp_ctrl4;
            @__tmp_ctrl4 = this.__BuildControlForm3();
            @__parser.AddParsedSubObject(@__tmp_ctrl4);
            System.Web.UI.HtmlControls.HtmlForm @__tmp_ctrl5;
            @__tmp_ctrl5 = this.__BuildControladdslafrm();
            @__parser.AddParsedSubObject(@__tmp_ctrl5);
            System.Web.UI.HtmlControls.HtmlForm @__tmp_ctrl6;
            @__tmp_ctrl6 = this.__BuildControldelctypefrm();
            @__parser.AddParsedSubObject(@__tmp_ctrl6);
            // The page now renders only through __Render__control1, so a form is written only when
            // a branch calls RenderControl on it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        /// <summary>
        /// Picks one branch from Request["action"] and writes its CSS and script, then its form or
        /// direct markup, and returns. Each script first unbinds the delegated handlers it is about
        /// to bind, so loading the same popup again does not stack duplicate handlers. Only the
        /// addagentexclusion keyup handler and the adddeadline, deletedemodatadisplay and
        /// addexclusion handlers are bound without unbinding first.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Agent exclusion renders Controls[0]. Its script disables the first dialog button
            // until an agent dd is clicked, and it filters the list with a custom case-insensitive
            // :Contains selector after 500 ms without typing.
            if (((this.IsPostBack == false) 
                        && (Request["action"] == "addagentexclusion"))) {
                
                    // refillAgentlist disables the button again and clears the current selection
                    // before filtering. This keeps a hidden agent from staying selected while the
                    // button is active. The hidden agentid is not cleared by the filter.
                    __w.Write("\r\n\r\n<style type=\"text/css\">\r\n    #selectagent \r\n    {\r\n        width: 323px" +
                            "; \r\n        float: left; \r\n        height: 250px; \r\n        margin-left: 1" +
                            "5px;\r\n        overflow-x: hidden;\r\n        overflow-y: auto;\r\n    }\r\n    #se" +
                            "lectagent dt \r\n    {\r\n        margin: 5px 0px 5px 0px;\r\n        font-weight: " +
                            "bold;\r\n        cursor: pointer;\r\n    }\r\n    \r\n    #selectagent dd\r\n    {\r\n" +
                            "        margin: 3px 0px 3px 0px;\r\n        cursor: pointer;\r\n        padding:" +
                            " 2px;\r\n    }\r\n    #selectagent dd:hover\r\n    {\r\n        background-color: #e" +
                            "ef;   \r\n    }\r\n    #selectagent dd.selectedagent, #selectagent dd.selectedage" +
                            "nt:hover \r\n    {\r\n        background-color: #3399FF;   \r\n        color: #fff" +
                            "fff;\r\n    }\r\n    #usertxt \r\n    {\r\n        float: left; \r\n        margin-ri" +
                            "ght: 20px; \r\n        max-height: 160px; \r\n        margin-left: 16px; \r\n      " +
                            "  width: 200px;\r\n    }\r\n  </style>\r\n\r\n  <script type=\"text/javascript\">\r\n   " +
                            "   $(document).ready(function () {\r\n          $(\".ui-dialog-buttonset button:fi" +
                            "rst-child\").addClass(\"ui-state-disabled\");\r\n          $(\".ui-dialog-buttonset" +
                            " button:first-child\").prop(\"disabled\", true);\r\n      });\r\n\r\n      $(document" +
                            ").off(\'click\', \'#selectagent dd\');\r\n      $(document).on(\'click\', \'#selectagen" +
                            "t dd\', function () {\r\n          $(\'#agentid\').val($(this).data(\'aid\'));\r\n     " +
                            "     $(\'#agentname\').val($(this).find(\'span\').html());\r\n          $(\'#selectag" +
                            "ent dd\').removeClass(\'selectedagent\');\r\n          $(this).addClass(\'selectedag" +
                            "ent\');\r\n          $(\".ui-dialog-buttonset button:first-child\").removeClass(" +
                            "\"ui-state-disabled\");\r\n          $(\".ui-dialog-buttonset button:first-child\")" +
                            ".prop(\"disabled\", false);\r\n      });\r\n\r\n      $(document).on(\'keyup\', \'#usertxt" +
                            "\', function () {\r\n          clearTimeout(window.timeout);\r\n          window.t" +
                            "imeout = setTimeout(function () { refillAgentlist(); }, 500);\r\n      });\r\n\r\n  " +
                            "    jQuery.expr[\':\'].Contains = function (a, i, m) {\r\n          return (a.te" +
                            "xtContent || a.innerText || \"\").toUpperCase().indexOf(m[3].toUpperCase()) >= 0" +
                            ";\r\n      };\r\n\r\n      function refillAgentlist() {\r\n          $(\".ui-dialog-but" +
                            "tonset button:first-child\").addClass(\"ui-state-disabled\");\r\n          $(\".ui" +
                            "-dialog-buttonset button:first-child\").prop(\"disabled\", true);\r\n          $(\'" +
                            "#selectagent dd\').removeClass(\'selectedagent\');\r\n          var search = $(\'#" +
                            "usertxt\').val();\r\n          if (search == \'\') $(\"#selectagent dd\").show();\r" +
                            "\n          else {\r\n              $(\"#selectagent dd\").hide();\r\n              " +
                            "$(\"#selectagent dd:Contains(\'\" + search + \"\')\").show();\r\n          }\r\n     " +
                            " }\r\n\r\n  </script>\r\n\r\n    ");
                    ((System.Web.UI.Control)(parameterContainer.Controls[0])).RenderControl(__w);
                    __w.Write("\r\n");
                    // Returning here stops any later branch from also writing; the same holds for
                    // the returns after the other branches.
                    return;

                }
            // Generic exclusion renders Controls[1]. The change handler hides all four lists,
            // unhides the one for the new type (priorities for any value other than 2, 3 or 4),
            // clears itemid and copies the type into selectedtype.
            if (((this.IsPostBack == false) 
                        && (Request["action"] == "addexclusion"))) {
                
                    // The item click handler is bound on every ul li in the document. It
                    // highlights the clicked item, copies its data-id and span text into itemid
                    // and itemname, and enables the first dialog button.
                    __w.Write("\r\n\r\n<style type=\"text/css\">\r\n    #frmaddexclusion ul \r\n    {\r\n        max-heig" +
                            "ht: 300px;\r\n        overflow-x: hidden;\r\n        overflow-y: auto;   \r\n    }" +
                            "\r\n    #frmaddexclusion ul li:hover \r\n    {\r\n        cursor: pointer;\r\n    }\r" +
                            "\n    #frmaddexclusion ul li \r\n    {\r\n        margin: 5px 0px; \r\n        pa" +
                            "dding: 3px;  \r\n    }\r\n    #frmaddexclusion .selecteditem \r\n    {\r\n        back" +
                            "ground-color: #3399FF;   \r\n        color: #ffffff; \r\n    }\r\n    #frmaddexclus" +
                            "ion .selecteditem span \r\n    {\r\n        color: white;   \r\n    }\r\n    #frmadde" +
                            "xclusion .hidden \r\n    {\r\n        display: none;   \r\n    }\r\n</style>\r\n\r\n<s" +
                            "cript type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(" +
                            "\".ui-dialog-buttonset button:first-child\").addClass(\"ui-state-disabled\");\r\n    " +
                            "    $(\".ui-dialog-buttonset button:first-child\").prop(\"disabled\", true);\r\n   " +
                            " });\r\n\r\n    $(document).on(\'click\', \'ul li\', function () {\r\n        $(\'ul li\'" +
                            ").removeClass(\'selecteditem\');\r\n        $(this).addClass(\'selecteditem\');\r\n " +
                            "       $(\'#itemid\').val($(this).data(\'id\'));\r\n        $(\'#itemname\').val($" +
                            "(this).find(\'span\').html());\r\n        $(\".ui-dialog-buttonset button:first-ch" +
                            "ild\").removeClass(\"ui-state-disabled\");\r\n        $(\".ui-dialog-buttonset butto" +
                            "n:first-child\").prop(\"disabled\", false);\r\n    });\r\n\r\n    $(document).on(\'chan" +
                            "ge\', \'#type\', function () {\r\n        $(\".ui-dialog-buttonset button:first-child\"" +
                            ").addClass(\"ui-state-disabled\");\r\n        $(\".ui-dialog-buttonset button:firs" +
                            "t-child\").prop(\"disabled\", true);\r\n        $(\'#frmaddexclusion ul\').addClass(\'" +
                            "hidden\');\r\n        switch ($(this).val()) {\r\n\r\n        case \'2\': $(\'#teams\'" +
                            ").removeClass(\'hidden\'); break;\r\n        case \'3\': $(\'#types\').removeClass(\'hi" +
                            "dden\'); break;\r\n        case \'4\': $(\'#states\').removeClass(\'hidden\'); break;\r" +
                            "\n        default: $(\'#priorities\').removeClass(\'hidden\'); break;\r\n        }\r\n " +
                            "       $(\'#itemid\').val(\'\');\r\n        $(\'#selectedtype\').val($(this).val());\r" +
                            "\n    });\r\n    \r\n    \r\n</script>\r\n\r\n    ");
                    ((System.Web.UI.Control)(parameterContainer.Controls[1])).RenderControl(__w);
                    __w.Write("\r\n");
                    return;

                }
            // Schedule type renders Controls[2]. Its script attaches a color picker to the swatch,
            // seeded from the swatch's current background color via rgb2hex. Each change writes
            // '#' plus the hex into the swatch colors and the hidden color input.
            if (((Request["action"] == "addscheduletype") 
                        && (this.IsPostBack == false))) {
                
                    // onShow moves the picker under the dialog's parent when needed and positions
                    // it 65px below and 7px right of the swatch. The CSS z-index of 10000 keeps it
                    // above the dialog.
                    __w.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n   " +
                            "     $(\'#colorSelect1\').each(function () {\r\n            var element = $(this" +
                            ");\r\n            element.ColorPicker({\r\n                color: rgb2hex(element" +
                            ".css(\'backgroundColor\')),\r\n                onShow: function (colpkr) {\r\n    " +
                            "                $(colpkr).show();\r\n                    if (!$(colpkr).parent()" +
                            ".hasClass(\'.ui-dialog\')) $(colpkr).appendTo($(\'#DialogLoader\').parent());\r\n   " +
                            "                 $(colpkr).css({ \'top\': parseInt($(\'#colorSelect1\').position" +
                            "().top) + 65 + \'px\', \'left\': parseInt($(\'#colorSelect1\').position().left) + " +
                            "7 + \'px\' });\r\n                    return false;\r\n                },\r\n          " +
                            "      onHide: function (colpkr) {\r\n                    $(colpkr).fadeOut(500);\r" +
                            "\n                    return false;\r\n                },\r\n                onChange" +
                            ": function (hsb, hex, rgb) {\r\n                    element.css(\'backgroundColor\'" +
                            ", \'#\' + hex);\r\n                    element.css(\'color\', \'#\' + hex);\r\n         " +
                            "           $(\'#color\').val(\'#\' + hex);\r\n                }\r\n            });\r" +
                            "\n        });\r\n    });\r\n</script>\r\n\r\n<style type=\"text/css\">\r\n    .colorpicke" +
                            "r {\r\n        z-index: 10000;\r\n        position: absolute;\r\n        left: 100px" +
                            ";\r\n        top: 100px;\r\n    }\r\n</style>\r\n\r\n");
                    ((System.Web.UI.Control)(parameterContainer.Controls[2])).RenderControl(__w);
                    __w.Write("    \r\n");
                    return;

                }
            // Shown relations renders Controls[3]. Clicking an li toggles the selected class and
            // recomputes showthese. Select all selects every li, and Deselect all clears every
            // class, empties showthese and disables the button.
            if (((Request["action"] == "addshownrelations") 
                        && (this.IsPostBack == false))) {
                
                    // countShownRelations walks every li in document order and joins the data-id
                    // of the selected ones with semicolons. An empty result disables the first
                    // dialog button; a non-empty one enables it.
                    __w.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function() {\r\n  " +
                            "      $(\'#DialogLoader\').parent().find(\".ui-dialog-buttonset\").children().fi" +
                            "rst().addClass(\"ui-state-disabled\");\r\n        $(\'#DialogLoader\').parent().find" +
                            "(\".ui-dialog-buttonset\").children().first(\"button\").prop(\"disabled\", true);\r\n  " +
                            "  });\r\n\r\n    $(document).off(\'click\', \'#shownrelationsul li\');\r\n    $(document" +
                            ").on(\'click\', \'#shownrelationsul li\', function () {\r\n        if ($(this).hasCl" +
                            "ass(\'selected\')) {\r\n            $(this).removeClass();\r\n        }\r\n        else " +
                            "$(this).addClass(\'selected\');\r\n        countShownRelations();\r\n    });\r\n\r\n    $(" +
                            "document).off(\'click\', \'#selectallrelations\');\r\n    $(document).on(\'click\', \'#" +
                            "selectallrelations\', function () {\r\n        if ($(this).html() == \'Select all\'" +
                            ") {\r\n            $(\'#shownrelationsul li\').addClass(\'selected\');\r\n            $(" +
                            "this).html(\'Deselect all\');\r\n            countShownRelations();\r\n        }\r\n     " +
                            "   else {\r\n            $(\'#shownrelationsul li\').removeClass();\r\n            $" +
                            "(this).html(\'Select all\');\r\n            $(\'#showthese\').val(\'\');\r\n            $" +
                            "(\'#DialogLoader\').parent().find(\".ui-dialog-buttonset\").children().first().addC" +
                            "lass(\"ui-state-disabled\");\r\n            $(\'#DialogLoader\').parent().find(\".ui-dia" +
                            "log-buttonset\").children().first(\"button\").prop(\"disabled\", true);\r\n        }\r" +
                            "\n    });\r\n\r\n    function countShownRelations() {\r\n        var dashown = \'\';\r\n " +
                            "       $(\'#shownrelationsul li\').each(function () {\r\n            if ($(this).h" +
                            "asClass(\'selected\')) {\r\n                if (dashown != \'\') dashown += \';\';\r\n  " +
                            "              dashown += $(this).data(\'id\');\r\n            }\r\n        });\r\n    " +
                            "    if (dashown == \'\') {\r\n            $(\'#DialogLoader\').parent().find(\".ui-di" +
                            "alog-buttonset\").children().first().addClass(\"ui-state-disabled\");\r\n           " +
                            " $(\'#DialogLoader\').parent().find(\".ui-dialog-buttonset\").children().first(\"bu" +
                            "tton\").prop(\"disabled\", true);\r\n        }\r\n        else {\r\n            $(\'#Di" +
                            "alogLoader\').parent().find(\".ui-dialog-buttonset\").children().first().removeCl" +
                            "ass(\"ui-state-disabled\");\r\n            $(\'#DialogLoader\').parent().find(\".ui-di" +
                            "alog-buttonset\").children().first(\"button\").prop(\"disabled\", false);\r\n        " +
                            "}\r\n        $(\'#showthese\').val(dashown);\r\n    }\r\n</script>\r\n\r\n<style type=\"te" +
                            "xt/css\">\r\n    #shownrelationsul li:hover:not(.selected) {\r\n        color: #FF6" +
                            "600;         \r\n    }      \r\n    #DialogLoader {\r\n        overflow-x: hidden; " +
                            "          \r\n    }\r\n    #shownrelationsul {\r\n        width: 405px;\r\n        l" +
                            "ist-style: none;\r\n        padding: 0px;\r\n        margin: 0px;\r\n        cursor:" +
                            " pointer;\r\n        user-select: none;\r\n    }\r\n    .popupselect span {\r\n\r\n    }" +
                            "\r\n      \r\n    #shownrelationsul li\r\n    {\r\n        display: block;\r\n        " +
                            "float: left;\r\n        width: 400px;\r\n        height: 18px;\r\n        text-ov" +
                            "erflow:ellipsis; \r\n        overflow:hidden;\r\n        padding: 2px;\r\n    }\r\n  " +
                            "  \r\n    .selected \r\n    {\r\n        background-color: #3399FF;   \r\n        col" +
                            "or: #ffffff;\r\n    }\r\n    \r\n    #selectallrelations \r\n    {\r\n        width: 10" +
                            "0%;\r\n        border-bottom: solid 1px lightgrey;   \r\n        cursor: pointe" +
                            "r;\r\n    }\r\n    \r\n    #selectallrelations:hover\r\n    {\r\n        color: #FF6600;" +
                            "\r\n    }\r\n</style>\r\n\r\n");
                    ((System.Web.UI.Control)(parameterContainer.Controls[3])).RenderControl(__w);
                    __w.Write("    \r\n");
                    return;

                }
            // Deadline renders Controls[4]. Its only script swaps the preview image to the icon
            // named by the selected option.
            if (((Request["action"] == "adddeadline") 
                        && (this.IsPostBack == false))) {
                
                    __w.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).on(\'change\', \'#image\', fun" +
                            "ction () {\r\n        $(\'#previmg\').attr(\'src\', \'");
                    // The path prefix is written into the script at render time, so the preview
                    // URL uses the same root as the server-written img src.
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("helpdesk/icons/\' + $(this).val());\r\n    });\r\n</script>\r\n\r\n");
                    ((System.Web.UI.Control)(parameterContainer.Controls[4])).RenderControl(__w);
                    __w.Write("    \r\n");
                    return;

                }
            // New SLA renders Controls[5]. For each of types, priorities and sources, checking All
            // empties the matching selected* input and unchecks the individual boxes. Checking an
            // individual box unchecks All and rewrites the input from the checked boxes in
            // document order.
            if (((Request["action"] == "addsla") 
                        && (this.IsPostBack == false))) {
                
                    // The sibling selectors target the third and fourth rows of the form's table,
                    // the two time rows, so their small day, hour and minute selects float side by
                    // side. Adding a row above them would restyle the wrong rows.
                    __w.Write("\r\n<style type=\"text/css\">\r\n    #addslafrm > table tr:first-child + tr + tr sel" +
                            "ect, #addslafrm table tr:first-child + tr + tr + tr select\r\n    {\r\n        widt" +
                            "h: 45px;\r\n        text-align: right;\r\n        float: left;\r\n        margin-" +
                            "right: 1px;\r\n        font-size: 11px;\r\n    }\r\n    #addslafrm > table tr:nth-" +
                            "child(3) span, #addslafrm table tr:nth-child(4) span\r\n    {\r\n        float: le" +
                            "ft;\r\n        margin-right: 2px;\r\n        font-size: 11px;\r\n        margin-top" +
                            ": 1px;\r\n    }\r\n    #addslafrm > table tr td \r\n    {\r\n        vertical-align: " +
                            "top;   \r\n    }\r\n    #addslafrm > table tr td dl \r\n    {\r\n        margin: 0px;" +
                            "\r\n        padding: 2px;\r\n        float: left;\r\n        margin-right: 10px;\r\n" +
                            "        max-height: 200px; min-height: 200px; min-width: 250px; max-width: 250px" +
                            ";\r\n        margin-top: 10px;\r\n        border: 1px solid #DDEEFF;\r\n    }\r\n    #add" +
                            "slafrm > table tr td dl dt, #addslafrm table tr td dl dd\r\n    {\r\n        float: l" +
                            "eft;  \r\n        width: 100%;\r\n        margin: 0px;\r\n    }\r\n    #addslafrm table" +
                            " tr td dl dd \r\n    {\r\n        margin-left: 10px;\r\n        max-height: 180px; m" +
                            "in-height: 180px; min-width: 240px; max-width: 240px;\r\n    }\r\n    .colorpicker" +
                            " {\r\n        z-index: 10000;\r\n        position: absolute;\r\n        left: 100px;" +
                            "\r\n        top: 100px;\r\n    }\r\n    #slacol1, #slacol2 \r\n    {\r\n        cursor" +
                            ": pointer;   \r\n    }\r\n    #addslafrm table label \r\n    {\r\n        width: 185px;" +
                            "\r\n        white-space: normal;\r\n    }\r\n</style>\r\n<script type=\"text/javascri" +
                            "pt\">\r\n    $(document).off(\'change\', \'#addslafrm #allslatypes\');\r\n    $(document)" +
                            ".on(\'change\', \'#addslafrm #allslatypes\', function () {\r\n        if($(this).prop" +
                            "(\'checked\'))\r\n        {\r\n            $(\'#addslafrm #selectedslatypes\').val(\'\');\r" +
                            "\n            $(\'.slatype\').prop(\'checked\', false);\r\n        }\r\n    });\r\n    $(d" +
                            "ocument).off(\'change\', \'#addslafrm .slatype\');\r\n    $(document).on(\'change\', \'#a" +
                            "ddslafrm .slatype\', function () {\r\n        $(\'#addslafrm #allslatypes\').prop(\'ch" +
                            "ecked\', false);\r\n        var types = \'\';\r\n        $(\'#addslafrm .slatype:checke" +
                            "d\').each(function () {\r\n            if (types != \'\') types += \',\';\r\n            ty" +
                            "pes += $(this).attr(\'data-id\');\r\n        });\r\n        $(\'#addslafrm #selected" +
                            "slatypes\').val(types);\r\n    });\r\n\r\n    $(document).off(\'change\', \'#addslafrm #" +
                            "allslapriorities\');\r\n    $(document).on(\'change\', \'#addslafrm #allslapriorit" +
                            "ies\', function () {\r\n        if ($(this).prop(\'checked\')) {\r\n            $(\'#a" +
                            "ddslafrm #selectedslapriorities\').val(\'\');\r\n            $(\'#addslafrm .slaprio" +
                            "\').prop(\'checked\', false);\r\n        }\r\n    });\r\n    $(document).off(\'change\'" +
                            ", \'#addslafrm .slaprio\');\r\n    $(document).on(\'change\', \'#addslafrm .slaprio\', fun" +
                            "ction () {\r\n        $(\'#addslafrm #allslapriorities\').prop(\'checked\', false);\r" +
                            "\n        var prios = \'\';\r\n        $(\'#addslafrm .slaprio:checked\').each(functio" +
                            "n () {\r\n            if (prios != \'\') prios += \',\';\r\n            prios += $(this" +
                            ").attr(\'data-id\');\r\n        });\r\n        $(\'#addslafrm #selectedslapriorities\')" +
                            ".val(prios);\r\n    });\r\n    \r\n    $(document).off(\'change\', \'#addslafrm #allsl" +
                            "asources\');\r\n    $(document).on(\'change\', \'#addslafrm #allslasources\', function " +
                            "() {\r\n        if ($(this).prop(\'checked\')) {\r\n            $(\'#addslafrm #selecte" +
                            "dslasources\').val(\'\');\r\n            $(\'#addslafrm .slasource\').prop(\'checked\', " +
                            "false);\r\n        }\r\n    });\r\n    $(document).off(\'change\', \'#addslafrm .slaso" +
                            "urce\');\r\n    $(document).on(\'change\', \'#addslafrm .slasource\', function () {\r\n      " +
                            "  $(\'#addslafrm #allslasources\').prop(\'checked\', false);\r\n        var srcs = " +
                            "\'\';\r\n        $(\'#addslafrm .slasource:checked\').each(function () {\r\n            if (" +
                            "srcs != \'\') srcs += \',\';\r\n            srcs += $(this).attr(\'data-id\');\r\n        " +
                            "});\r\n        $(\'#addslafrm #selectedslasources\').val(srcs);\r\n    });\r\n    \r\n   " +
                            " $(document).off(\'click\', \'#addslafrm #addslaclient\');\r\n    $(document).on(" +
                            "\'click\', \'#addslafrm #addslaclient\', function (e) {\r\n        e.preventDefault" +
                            "();\r\n        StandardAppendDialog(\'");
                    // Add user opens the selectclient popup from HelpdeskActions.aspx. Its
                    // callback parses the JSON reply and, unless Error is set, appends one row per
                    // AddedRows entry. Column 0 becomes data-id, and columns 1 and 2 are shown as
                    // "name (value)". When Error is set it shows Emsg instead.
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("helpdesk/HelpdeskActions.aspx?action=selectclient\', \'Select user\', function (" +
                            "data) {\r\n            var ret = $.parseJSON(data);\r\n            if (!ret.Error" +
                            ") {\r\n                for (var i = 0; i < ret.AddedRows.length; i++)\r\n         " +
                            "           $(\'#addslafrm #slaclientstbl\').append(\'<tr data-id=\"\' + ret.Added" +
                            "Rows[i][0] + \'\"><td><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/user.png\" width=\"16\" height=\"16\"\\/><\\/td><td>\' + ret.AddedRows[i][1] +" +
                            " \' (\' + ret.AddedRows[i][2] + \')<\\/td><td><a href=\"#\" class=\"delslaclient\"><img" +
                            " alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    // Deleting a user row removes its tr and recomputes selectedslaclients, so the
                    // hidden value always mirrors the rows present.
                    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"\\/><\\/a><\\/td><\\/tr>\');\r\n      " +
                            "          setSLAClients();\r\n            } else CustomAlert(ret.Emsg, \"Error d" +
                            "uring saving to DB...\", \"error\");\r\n        });\r\n    });\r\n    $(document).off(" +
                            "\'click\', \'#addslafrm .delslaclient\');\r\n    $(document).on(\'click\', \'#addslafrm " +
                            ".delslaclient\', function (e) {\r\n        e.preventDefault();\r\n        $(this).p" +
                            "arent().parent().remove();\r\n        setSLAClients();\r\n    });\r\n    function se" +
                            "tSLAClients() {\r\n        var clients = \'\';\r\n        $(\'#addslafrm #slaclientst" +
                            "bl tr\').each(function () {\r\n            if (clients != \'\') clients += \',\';\r\n    " +
                            "        clients += $(this).attr(\'data-id\');\r\n        });\r\n        $(\'#addslafr" +
                            "m #selectedslaclients\').val(clients);\r\n    }\r\n\r\n    $(document).off(\'click\', " +
                            "\'#addslafrm #addslacompany\');\r\n    $(document).on(\'click\', \'#addslafrm #addsla" +
                            "company\', function (e) {\r\n        e.preventDefault();\r\n        var maxcomp = " +
                            "1;\r\n        if ($(\'#addslafrm #slacompaniestbl tr\').length > 0) maxcomp = parseI" +
                            "nt($(\'#addslafrm #slacompaniestbl tr:last-child\').attr(\'data-id\')) + 1;\r\n      " +
                            "  $(\'#addslafrm #slacompaniestbl\').append(\'<tr data-id=\"\' + maxcomp + \'\"><td><" +
                            "img alt=\"\" src=\"");
                    // A new company row gets data-id 1 when the table is empty, otherwise the last
                    // row's data-id plus 1. With rows 1 and 2, the next is 3. After deleting row 3
                    // from rows 1–3, the next is again 3. The same numbering is used for
                    // departments below.
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/domain.gif\" width=\"16\" height=\"16\"\\/><\\/td><td><input type=\"text\" cl" +
                            "ass=\"required\" id=\"slacompanies\' + maxcomp + \'\" name=\"slacompanies\' + maxcomp + " +
                            "\'\"/><\\/td><td><a href=\"#\" class=\"delslacompany\"><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"\\/><\\/a></td><\\/tr>\');\r\n        s" +
                            "etSLACompanies();\r\n    });\r\n    $(document).off(\'click\', \'#addslafrm .delslaco" +
                            "mpany\');\r\n    $(document).on(\'click\', \'#addslafrm .delslacompany\', function (e) {\r" +
                            "\n        e.preventDefault();\r\n        $(this).parent().parent().remove();\r\n    " +
                            "    setSLACompanies();\r\n    });\r\n    function setSLACompanies() {\r\n        var " +
                            "comps = \'\';\r\n        $(\'#addslafrm #slacompaniestbl tr\').each(function () {\r\n " +
                            "           if (comps != \'\') comps += \',\';\r\n            comps += $(this).attr(" +
                            "\'data-id\');\r\n        });\r\n        $(\'#addslafrm #selectedslacompanies\').val(c" +
                            "omps);\r\n    }\r\n\r\n    $(document).off(\'click\', \'#addslafrm #addsladep\');\r\n   " +
                            " $(document).on(\'click\', \'#addslafrm #addsladep\', function (e) {\r\n        e.p" +
                            "reventDefault();\r\n        var maxdep = 1;\r\n        if ($(\'#addslafrm #sladepst" +
                            "bl tr\').length > 0) maxdep = parseInt($(\'#addslafrm #sladepstbl tr:last-child\')" +
                            ".attr(\'data-id\')) + 1;\r\n        $(\'#addslafrm #sladepstbl\').append(\'<tr data-i" +
                            "d=\"\' + maxdep + \'\"><td><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/company.png\" width=\"16\" height=\"16\"\\/><\\/td><td><input type=\"text\" cl" +
                            "ass=\"required\" id=\"sladeps\' + maxdep + \'\" name=\"sladeps\' + maxdep + \'\"/><\\/td>" +
                            "<td><a href=\"#\" class=\"delsladep\"><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    // setSLADeps, like setSLACompanies, joins the remaining rows' data-id values
                    // with commas, for example "1,3" after row 2 is removed.
                    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"\\/><\\/a><\\/td><\\/tr>\');\r\n        " +
                            "setSLADeps();\r\n    });\r\n    $(document).off(\'click\', \'#addslafrm .delsladep\');" +
                            "\r\n    $(document).on(\'click\', \'#addslafrm .delsladep\', function (e) {\r\n        " +
                            "e.preventDefault();\r\n        $(this).parent().parent().remove();\r\n        set" +
                            "SLADeps();\r\n    });\r\n    function setSLADeps() {\r\n        var deps = \'\';\r\n     " +
                            "   $(\'#addslafrm #sladepstbl tr\').each(function () {\r\n            if (deps != \'" +
                            "\') deps += \',\';\r\n            deps += $(this).attr(\'data-id\');\r\n        });\r\n  " +
                            "      $(\'#addslafrm #selectedsladeps\').val(deps);\r\n    }\r\n</script>\r\n\r\n");
                    ((System.Web.UI.Control)(parameterContainer.Controls[5])).RenderControl(__w);
                    __w.Write("    \r\n");
                    return;

                }
            // SLA targets for an existing SLA, identified by Request["id"], writes its markup
            // directly instead of rendering a built form. Every lookup passes the id as parameter
            // @p1 rather than inserting it into the SQL text.
            if (((Request["action"] == "getslatargets") 
                        && (this.IsPostBack == false))) {
                
                    // The drag-and-drop image is positioned absolutely over the top right corner
                    // of the form written below.
                    __w.Write("\r\n    <img width=\"65\" height=\"70\" style=\"position: absolute; top: -15px; rig" +
                            "ht: 0px; z-index: 10;\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    // An empty form is written before the real one, and the real form's id and
                    // data-slaid carry the SLA id, so one page can hold the targets of several
                    // SLAs side by side.
                    __w.Write("images/dragdrop.png\">\r\n    <form></form>\r\n    <form id=\"getslatargetsfrm");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
                    __w.Write("\" data-slaid=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
                    __w.Write("\" class=\"frmConfigPopup getslatargetsfrm\" method=\"post\" enctype=\"multipart/f" +
                            "orm-data\" style=\"width: 800px; border: 2px solid #CCCCCC; height: auto; top: 1" +
                            "5px; padding-left: 10px; padding-bottom: 10px;\"> \r\n        ");
                    
                        // Each target table for this SLA is read once. The first column of each
                        // row is turned into a list of strings for the checked-state lookups
                        // below.
                        var slatypes = LS.DB.ExecuteDataset("SELECT tickettypeid FROM htblslatickettypes WHERE slaid = @p1", LS.DB.NewDBParameter("@p1", Request["id"]));
                        var slatype = slatypes.AsEnumerable().Select(x => x[0].ToString()).ToList();
                        var slaprios = LS.DB.ExecuteDataset("SELECT priority FROM htblslapriorities WHERE slaid = @p1", LS.DB.NewDBParameter("@p1", Request["id"]));
                        var slaprio = slaprios.AsEnumerable().Select(x => x[0].ToString()).ToList();
                        var slasourceids = LS.DB.ExecuteDataset("SELECT sourceid FROM htblslasource WHERE slaid = @p1", LS.DB.NewDBParameter("@p1", Request["id"]));
                        var slasource = slasourceids.AsEnumerable().Select(x => x[0].ToString()).ToList();
                        // Users are joined to htblusers so each row has both the name to show and
                        // the userid for the row's data-id.
                        var slaclients = LS.DB.ExecuteDataset("SELECT htblusers.name, htblusers.userid FROM htblusers INNER JOIN htblslausers ON htblusers.userid = htblslausers.userid WHERE htblslausers.slaid = @p1", LS.DB.NewDBParameter("@p1", Request["id"]));
                        var slacompanies = LS.DB.ExecuteDataset("SELECT company FROM htblslacompanies WHERE slaid = @p1", LS.DB.NewDBParameter("@p1", Request["id"]));
                        var sladeps = LS.DB.ExecuteDataset("SELECT department FROM htblsladepartments WHERE slaid = @p1", LS.DB.NewDBParameter("@p1", Request["id"]));
                        
                    
                    __w.Write("\r\n        <dl>\r\n            ");
                    
                                // All ticket types are listed, and the SLA's own set only decides
                                // which boxes start checked.
                                var ttypes = LS.DB.ExecuteDataset("SELECT tickettypeid, typename, icon FROM htbltickettypes ORDER BY typename");
                                
                    __w.Write("\r\n            <dt style=\"margin-bottom: 5px; font-weight: bold;\">Ticket t" +
                            "ypes:</dt>   \r\n            <dd style=\"overflow-y: auto;\">\r\n                " +
                            "<table>\r\n                    <tr>\r\n                        <td class=\"loc" +
                            "k\"><input style=\"margin-bottom: 10px;\" type=\"checkbox\" class=\"allslatypes" +
                            "\" id=\"allslatypes");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
                    __w.Write("\" ");
                    // An empty type set for the SLA means all types apply, so the All box starts
                    // checked. Priorities and sources follow the same rule below.
                    if ((slatypes.Rows.Count == 0)) {
                        __w.Write("checked=\"checked\"");
                    }
                    __w.Write("/></td>\r\n                        <td><label for=\"allslatypes");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
                    __w.Write("\" style=\"margin-bottom: 10px; margin-top: 2px;\">All ticket types</label></" +
                            "td>\r\n                    </tr>\r\n                    ");
                    
                                    foreach (DataRow type in ttypes.Rows)
                                    {
                
                    __w.Write("\r\n                        <tr>\r\n                            <td class=\"" +
                            "lock\"><input type=\"checkbox\" id=\"slatype");
                    // The checkbox id joins the type id and the SLA id, so type 3 of SLA 12 gets
                    // id slatype312 and its label's for matches. The data-id still carries the
                    // plain type id.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(string.Concat(type["tickettypeid"], Request["id"])));
                    __w.Write("\" class=\"slatype\" data-id=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(type["tickettypeid"]));
                    __w.Write("\" ");
                    // The row's id is compared as a string against the list built from the SLA's
                    // rows. Both sides come from ToString, so a value that appears in both
                    // matches.
                    if ((slatype.IndexOf(type["tickettypeid"].ToString()) > -1)) {
                        __w.Write("checked=\"checked\"");
                    }
                    __w.Write("/></td>\r\n                            <td><label title=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(type["typename"]));
                    __w.Write("\" for=\"slatype");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(string.Concat(type["tickettypeid"], Request["id"])));
                    __w.Write("\" style=\"color: ");
                    // The label color is the same cached ticket-type Color lookup used in the
                    // new-SLA form.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(global::LS.Controllers.CacheController.GetItemFromCache(global::LS.Enums.CacheItem.TicketType, global::LS.Enums.TranslationAttribute.Color, type["tickettypeid"].ToString(), null)));
                    __w.Write("; margin-top: 2px;\"><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("helpdesk/icons/");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(type["icon"]));
                    __w.Write("\" height=\"16\" width=\"16\" align=\"absbottom\"/><span>&nbsp;");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(type["typename"]));
                    __w.Write("</span></label></td>\r\n                        </tr>   \r\n                  " +
                            "  ");
                    
                                    }
                                    
                    __w.Write("\r\n                </table>\r\n            </dd>\r\n        </dl>\r\n        <" +
                            "dl>\r\n            ");
                    
                        // Priorities are read again in sortorder, which is the order of the
                        // new-SLA form.
                        var prios = LS.DB.ExecuteDataset("SELECT priority, name, color FROM htblpriorities ORDER BY sortorder");
                        
                    __w.Write("\r\n            <dt style=\"margin-bottom: 5px; font-weight: bold;\">Ticket " +
                            "priorities:</dt>\r\n            <dd style=\"overflow-y: auto;\">\r\n                " +
                            "<table>\r\n                    <tr>\r\n                        <td class=\"lock" +
                            "\"><input style=\"margin-bottom: 10px;\" type=\"checkbox\" class=\"allslaprioritie" +
                            "s\" id=\"allslapriorities");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
                    __w.Write("\" ");
                    // No priority rows for this SLA checks the All priorities box.
                    if ((slaprios.Rows.Count == 0)) {
                        __w.Write("checked=\"checked\"");
                    }
                    __w.Write("/></td>\r\n                        <td><label for=\"allslapriorities");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
                    __w.Write("\" style=\"margin-bottom: 10px; margin-top: 2px;\">All ticket priorities</la" +
                            "bel></td>\r\n                    </tr>\r\n                    ");
                    
                                    foreach (DataRow prio in prios.Rows)
                                    {
                
                    __w.Write("\r\n                        <tr>\r\n                            <td class=\"" +
                            "lock\"><input type=\"checkbox\" id=\"slaprio");
                    // Priority checkbox ids join the priority with the SLA id, the same way type
                    // ids are built.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(string.Concat(prio["priority"], Request["id"])));
                    __w.Write("\" class=\"slaprio\" data-id=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(prio["priority"]));
                    __w.Write("\" ");
                    if ((slaprio.IndexOf(prio["priority"].ToString()) > -1)) {
                        __w.Write("checked=\"checked\"");
                    }
                    __w.Write("/></td>\r\n                            <td><label for=\"slaprio");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(string.Concat(prio["priority"], Request["id"])));
                    __w.Write("\" style=\"color: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(prio["color"]));
                    __w.Write(";\"><span style=\"margin-left: 3px;\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(prio["name"]));
                    __w.Write("</span></label></td>\r\n                        </tr>   \r\n                  " +
                            "  ");
                    
                                    }
                    
                    __w.Write("\r\n                </table>\r\n            </dd>\r\n        </dl>\r\n        <" +
                            "dl>\r\n            ");
                    
                    var sources = LS.DB.ExecuteDataset("SELECT sourceid, name, icon FROM htblsource ORDER BY name");
                    
                    __w.Write("\r\n            <dt style=\"margin-bottom: 5px; font-weight: bold;\">Ticket " +
                            "source:</dt>\r\n            <dd style=\"overflow-y: auto;\">\r\n                " +
                            "<table>\r\n                    <tr>\r\n                        <td class=\"lock" +
                            "\"><input style=\"margin-bottom: 10px;\" type=\"checkbox\" class=\"allslasource" +
                            "s\" id=\"allslasources");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
                    __w.Write("\" ");
                    // No source rows for this SLA checks the All sources box.
                    if ((slasourceids.Rows.Count == 0)) {
                        __w.Write("checked=\"checked\"");
                    }
                    __w.Write("/></td>\r\n                        <td><label for=\"allslasources");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(Request["id"]));
                    __w.Write("\" style=\"margin-bottom: 10px; margin-top: 2px;\">All ticket sources</label>" +
                            "</td>\r\n                    </tr>\r\n                    ");
                    
                                    foreach (DataRow source in sources.Rows)
                                    {
                
                    __w.Write("\r\n                        <tr>\r\n                            <td class=\"" +
                            "lock\"><input type=\"checkbox\" id=\"slasource");
                    // Source checkbox ids join the source id with the SLA id, and data-id holds
                    // only the source id.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(string.Concat(source["sourceid"], Request["id"])));
                    __w.Write("\" class=\"slasource\" data-id=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(source["sourceid"]));
                    __w.Write("\" ");
                    if ((slasource.IndexOf(source["sourceid"].ToString()) > -1)) {
                        __w.Write("checked=\"checked\"");
                    }
                    __w.Write("/></td>\r\n                            <td><label for=\"slasource");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(string.Concat(source["sourceid"], Request["id"])));
                    __w.Write("\"><img align=\"absbottom\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("helpdesk/icons/");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(source["icon"]));
                    __w.Write("\" width=\"16\" height=\"16\"/><span style=\"margin-left: 3px;\">");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(source["name"]));
                    __w.Write("</span></label></td>\r\n                        </tr>   \r\n                  " +
                            "  ");
                    
                                    }
                                    
                    __w.Write("\r\n                </table>\r\n            </dd>\r\n        </dl>\r\n        <" +
                            "dl>\r\n            <dt style=\"margin-bottom: 5px; font-weight: bold;\">Users:</" +
                            "dt>\r\n            <dd style=\"overflow-y: auto;\">\r\n                <a class=\"" +
                            "btn addslaclient\" href=\"#\" style=\"margin-bottom: 10px;\"><img style=\"paddin" +
                            "g-top: 1px;\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/plus.png\" align=\"absbottom\" width=\"10\" height=\"10\"/>&nbsp;Add user" +
                            "</a>\r\n                <table class=\"slaclientstbl\" style=\"min-width: 160p" +
                            "x;\">\r\n                    ");
                    
                                    // Users already linked to the SLA are written as rows whose
                                    // data-id is the userid, with the same delete link class as in
                                    // the new-SLA form.
                                    foreach (DataRow row in slaclients.Rows)
                                    {
                
                    __w.Write("\r\n                        <tr data-id=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["userid"]));
                    __w.Write("\"><td><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/user.png\" width=\"16\" height=\"16\"/></td><td>");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["name"]));
                    __w.Write("</td><td><a href=\"#\" class=\"delslaclient\"><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td></tr> \r\n          " +
                            "          ");
                    
                                    }
                                    
                    __w.Write("    \r\n                </table>\r\n            </dd>\r\n        </dl>\r\n     " +
                            "   <dl>\r\n            <dt style=\"margin-bottom: 5px; font-weight: bold;\">Comp" +
                            "anies:</dt>\r\n            <dd style=\"overflow-y: auto;\">\r\n                <a" +
                            " class=\"btn addslacompany\" href=\"#\" style=\"margin-bottom: 10px;\"><img style" +
                            "=\"padding-top: 1px;\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/plus.png\" align=\"absbottom\" width=\"10\" height=\"10\"/>&nbsp;Add compa" +
                            "ny</a>\r\n                <table id=\"slacompaniestbl\" style=\"min-width: 160px;" +
                            "\">\r\n                    ");
                    
                                    // Each stored company is written as an editable required input
                                    // with the slacompany class holding its value. Unlike the
                                    // new-SLA rows, these rows have no data-id.
                                    foreach (DataRow row in slacompanies.Rows)
                                    {
                    
                    __w.Write("\r\n                        <tr><td><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/domain.gif\" width=\"16\" height=\"16\"/></td><td class=\"lock\"><input s" +
                            "tyle=\"border: 1px solid #CCCCCC; margin: 0px;\" type=\"text\" class=\"required " +
                            "slacompany\" value=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row[0]));
                    __w.Write("\"/></td><td><a href=\"#\" class=\"delslacompany\"><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td></tr> \r\n              " +
                            "      ");
                    
                                    }
                                    
                    __w.Write("\r\n                </table>\r\n            </dd>\r\n        </dl>\r\n        <" +
                            "dl>\r\n            <dt style=\"margin-bottom: 5px; font-weight: bold;\">Departm" +
                            "ents:</dt>\r\n            <dd style=\"overflow-y: auto;\">\r\n                <a" +
                            " class=\"btn addsladep\" href=\"#\" style=\"margin-bottom: 10px;\"><img style=\"p" +
                            "adding-top: 1px;\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/plus.png\" align=\"absbottom\" width=\"10\" height=\"10\"/>&nbsp;Add depar" +
                            "tment</a>\r\n                <table id=\"sladepstbl\" style=\"min-width: 160px;" +
                            "\">\r\n                    ");
                    
                                    // Departments are written the same way, with the sladepartment
                                    // input class and the delsladepartment link class.
                                    foreach (DataRow row in sladeps.Rows)
                                    {
                    
                    __w.Write("\r\n                        <tr><td><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/company.png\" width=\"16\" height=\"16\"/></td><td class=\"lock\"><input" +
                            " style=\"border: 1px solid #CCCCCC; margin: 0px;\" type=\"text\" class=\"require" +
                            "d sladepartment\" value=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row[0]));
                    __w.Write("\"/></td><td><a href=\"#\" class=\"delsladepartment\"><img alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td></tr> \r\n              " +
                            "      ");
                    
                                    }
                                    
                    __w.Write("  \r\n                </table>\r\n            </dd>\r\n        </dl>\r\n    </fo" +
                            "rm>\r\n");
                    // The form was closed in the markup above, so nothing else is written.
                    return;

                }
            // The demo-data panel writes its script and then runs the static InfoBlock page, with
            // or without a wrapper div. It renders none of the built forms.
            if (((Request["action"] == "deletedemodatadisplay") 
                        && (this.IsPostBack == false))) {
                
                    // The remove button asks for confirmation, swaps itself for a loading image
                    // and posts action=deletedemotickets to this page. On an Error reply it shows
                    // Emsg and restores the button; otherwise it reloads the window. The demodata
                    // toggle shows or hides the message, flips its arrow span and triggers a
                    // resize.
                    __w.Write("\r\n    <script type=\"text/javascript\">\r\n        $(document).on(\'click\', \'#remo" +
                            "vedemobtn\', function (e) {\r\n            e.preventDefault();\r\n            var e" +
                            "lement = $(this);\r\n            CustomConfirmdialog(\'Are you sure you want to " +
                            "remove all demo data?\', function (data) {\r\n                if (data) {\r\n     " +
                            "               element.hide();\r\n                    element.after(\'<img id=\"" +
                            "deletedemowait\" alt=\"\" src=\"");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/loading.gif\">\');\r\n                    $.post(\'");
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=deletedemotickets\'" +
                            ", function (data) {\r\n                        data = JSON.parse(data);\r\n      " +
                            "                  if (data.Error) {\r\n                            CustomAlert(d" +
                            "ata.Emsg, \'Error\', \'error\');\r\n                            $(\'#deletedemowai" +
                            "t\').remove();\r\n                            $(\'#removedemobtn\').show();\r\n    " +
                            "                    } else {\r\n                            window.location.relo" +
                            "ad();\r\n                        }\r\n                    });\r\n                }" +
                            "\r\n                else return false;\r\n            });\r\n        });\r\n\r\n       " +
                            " $(document).on(\'click\', \'#demodata\', function () {\r\n            $(\'.demodatam" +
                            "sg\').toggle();\r\n            if ($(this).find(\'span\').hasClass(\'active\')) {\r\n    " +
                            "            $(this).find(\'span\').html(\'&#x25B4;\');\r\n                $(this).fi" +
                            "nd(\'span\').removeClass(\'active\');\r\n            }\r\n            else {\r\n          " +
                            "      $(this).find(\'span\').html(\'&#x25BE;\');\r\n                $(this).find(\'sp" +
                            "an\').addClass(\'active\');\r\n            }\r\n            $(window).trigger(\'resize\'" +
                            ");\r\n        });\r\n    </script>\r\n    ");
                    // With config=1 the InfoBlock output is produced without the demodatamsg div,
                    // so the toggle script has no message to show or hide.
                    if ((Request["config"] == "1")) {
                        
                    // The InfoBlock query uses display=1, type=0 and the static block's
                    // InfoBlockId. Server.Execute runs that page within the current request, and
                    // the return then skips the wrapped version below.
                    this.Server.Execute(((LS.General.PathPrefix() + "InfoBlock.aspx?display=1&type=") 
                                    + (0 + ("&static=" + LS.Models.InfoBlocks.StaticInfoBlock.DemoHeldeskData.InfoBlockId))));
                    return;

                    }
                    
                    // Without config=1, the same InfoBlock output is placed inside the demodatamsg
                    // div that the toggle script shows and hides.
                    __w.Write("\r\n        <div class=\"demodatamsg\" style=\"margin: 10px 10px 0px 5px; color" +
                            ":#262626; line-height:20px;\">\r\n            ");
                    
                        this.Server.Execute(((LS.General.PathPrefix() + "InfoBlock.aspx?display=1&type=") 
                                        + (0 + ("&static=" + LS.Models.InfoBlocks.StaticInfoBlock.DemoHeldeskData.InfoBlockId))));
                        
                    __w.Write("\r\n        </div>\r\n    ");
                    return;

                }
            // Delete event type renders Controls[6], the replacement-type list. Its script
            // disables the first dialog button until a row is chosen.
            if (((Request["action"] == "deletescheduletype") 
                        && (this.IsPostBack == false))) {
                
                    // Clicking a row restores every previously selected row to its data-color,
                    // stores the clicked row's data-id in #delctypefrm #newid, paints the row
                    // white and enables the first dialog button.
                    __w.Write("\r\n<style type=\"text/css\">\r\n     #replacementTypeTbl {\r\n         border-coll" +
                            "apse: collapse;\r\n     }\r\n     #replacementTypeTbl tr \r\n     {\r\n         cursor" +
                            ": pointer;\r\n         border-radius: 3px;\r\n     }\r\n</style>\r\n<script type=\"" +
                            "text/javascript\">\r\n    $(document).ready(function () {\r\n        $(\".ui-dialog" +
                            "-buttonset\").children().first().addClass(\"ui-state-disabled\");\r\n        $(\".u" +
                            "i-dialog-buttonset\").children().first(\"button\").prop(\"disabled\", true);\r\n    });" +
                            "\r\n\r\n    $(document).off(\'click\', \'#replacementTypeTbl tr\');\r\n    $(document).on" +
                            "(\'click\', \'#replacementTypeTbl tr\', function (e) {\r\n        $(\'#replacementTy" +
                            "peTbl tr.selectedrow\').each(function () {\r\n            $(this).css(\'color\', $(" +
                            "this).attr(\'data-color\')).removeClass(\'selectedrow\');\r\n        });\r\n        $" +
                            "(\'#delctypefrm #newid\').val($(this).attr(\'data-id\'));\r\n        $(this).css(\'co" +
                            "lor\', \'#ffffff\').addClass(\'selectedrow\');\r\n        $(\".ui-dialog-buttonset\")." +
                            "children().first().removeClass(\"ui-state-disabled\");\r\n        $(\".ui-dialog-b" +
                            "uttonset\").children().first(\"button\").prop(\"disabled\", false);\r\n    });\r\n</scr" +
                            "ipt>\r\n");
                    ((System.Web.UI.Control)(parameterContainer.Controls[6])).RenderControl(__w);
                    __w.Write(" \r\n");
                    
                }
        }
        
        /// <summary>
        /// Runs before the page lifecycle continues. It builds the control tree, attaches the
        /// shared file dependencies, and turns on request validation for values read from the
        /// request later.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Building the tree here makes all seven forms exist before any lifecycle event, so
            // the Controls indices used in rendering are fixed for every request.
            this.__BuildControlTree(this);
            // The dependencies were wrapped once by the first constructor and are reused on every
            // request.
            this.AddWrappedFileDependencies(global::ASP.configuration_helpdesksetup_helpdesksetupactions_aspx.__fileDependencies);
            // Once enabled, reading query string, form or cookie values through Request checks
            // them for markup-like input and throws on a match. This includes the action, id and
            // config lookups used in rendering.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed literal, so every instance reports the same value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1344608427;
        }
        
        /// <summary>
        /// Hands the request to the base page processing, which runs the lifecycle that calls
        /// FrameworkInitialize and later the render method chosen by the action.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
