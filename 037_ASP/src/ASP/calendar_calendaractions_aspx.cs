/*
 * Serves the markup for a calendar event dialog: a form that either shows an existing scheduled
 * event, when the request carries an id, or prefills a new one from the date, allday and tid
 * request values, followed by the script and styles that drive it. Page setup builds one form
 * control whose whole body is written by __RenderfrmScheduleEvent, and the page-level render
 * delegate __Render__control1 writes the script and styles before rendering that form as the
 * page's first child. Output is produced only for a non-postback request whose action is
 * scheduleinfo or cloneevent. Each render method derives its own editable flag from
 * EventController.IsEventEditable on the same cached event, so the form's disabled attributes and
 * the script's button state agree. The script copies the chosen agents and teams into hidden JSON
 * fields that are posted with the form.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    
    
    /// <summary>
    /// Page handler for the event dialog. It takes its fields and any request handling from
    /// Calendar_CalendarActions and implements IRequiresSessionState, so ASP.NET gives it
    /// read-write session state before it runs; the rendering below reads per-user values through
    /// LS.User.Current() throughout.
    /// </summary>
    public class calendar_calendaractions_aspx : global::Calendar_CalendarActions, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Static, so it is shared by every instance in the application domain; once it is set,
        /// later constructions skip building the dependency list.
        /// </summary>
        private static bool __initialized;
        
        /// <summary>
        /// Shared wrapped dependency list built by the first constructor. FrameworkInitialize
        /// passes it to AddWrappedFileDependencies on every request, so it has to be filled before
        /// that call, which the constructor running first guarantees.
        /// </summary>
        private static object __fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode()]
        public calendar_calendaractions_aspx() {
            string[] dependencies;
            // Set on every instance because it is per-instance state, while the dependency list
            // below is built only for the first instance that reaches this constructor.
            base.AppRelativeVirtualPath = "~/Calendar/CalendarActions.aspx";
            // First construction only: the list names the markup file and its code-behind file, so
            // ASP.NET can watch both for changes to the page.
            if ((calendar_calendaractions_aspx.__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Calendar/CalendarActions.aspx";
                dependencies[1] = "~/Calendar/CalendarActions.aspx.cs";
                calendar_calendaractions_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Marks the shared list as ready; it is set only after __fileDependencies is
                // stored, so a later instance that sees true also sees the list.
                calendar_calendaractions_aspx.__initialized = true;
            }
        }
        
        /// <summary>
        /// Creates the single form control, stores it in the inherited frmScheduleEvent field, and
        /// gives it a render delegate, so none of the form's inner markup exists as child controls;
        /// __RenderfrmScheduleEvent writes all of it as text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmScheduleEvent() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmScheduleEvent = @__ctrl;
            @__ctrl.ID = "frmScheduleEvent";
            @__ctrl.Method = "post";
            // POST with multipart encoding; the fields it carries include the hidden agents,
            // teams, delete and ticketid inputs that the page script fills before submission.
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "height: 625px; width: 661px;");
            // With this delegate set, the form writes its own opening and closing tags and calls
            // __RenderfrmScheduleEvent for everything between them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmScheduleEvent));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the whole form body in one pass. It loads the event row, the assigned agents and
        /// the assigned teams up front, then either writes the field table and returns early, or,
        /// when an id was given but no row came back, writes only a script that reports the event
        /// as deleted and closes the dialog. With no id the event is new, and every field falls
        /// back to request values (date, allday, tid) or fixed defaults.
        /// </summary>
        private void __RenderfrmScheduleEvent(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n");
            // Starts true, so a new event is always editable; only an existing event can turn it
            // off, through IsEventEditable.
            bool editable = true;
            LS.Models.Helpdesk.Event ev = null;
            if ((this.Request["id"] != null)) {
                // int.Parse throws FormatException for a non-numeric id, and nothing in this
                // method catches it, so such a request ends before any field is written.
                ev = LS.Controllers.Helpdesk.EventController.GetCachedEvent(int.Parse(this.Request["id"]));
                editable = LS.Controllers.Helpdesk.EventController.IsEventEditable(ev);
            }
            // Main event row joined with the creator's name, the repeat settings, the linked
            // ticket's subject and the last editor's name (name2). Every join is LEFT, so an event
            // with no repeat, no ticket or no creator agent still yields one row, with DBNull in
            // the unmatched columns. Without an id the parameter falls back to "0".
            System.Data.DataTable dt = LS.DB.ExecuteDataset("SELECT htblschedule.title, htblschedule.description, htblschedule.[date], htblschedule.[enddate], htblschedule.typeid, htblschedule.allday,\n                                        htblschedule.createdby, htblusers.name, htblschedule.status, htblschedule.ticketid, htblschedulerepeat.repeatid, htblschedulerepeat.repeattype, htblschedulerepeat.amount, htblschedulerepeat.dayofmonth, \n                                        htblschedulerepeat.ends, htblschedulerepeat.occurrences, htblschedulerepeat.weekdays, htblschedulerepeat.day, htblschedulerepeat.enddate AS repeatenddate,\n                                        htblticket.subject, htblschedule.reminder, htblschedule.[public], htblusers_2.name AS name2 FROM htblschedule \n                                        LEFT JOIN htblagents ON htblagents.agentid = htblschedule.createdBy\n                                        LEFT JOIN htblusers ON htblusers.userid = htblagents.userid \n                                        LEFT JOIN htblschedulerepeat ON htblschedule.scheduleid = htblschedulerepeat.scheduleid \n                                        LEFT JOIN htblticket ON htblticket.ticketid = htblschedule.ticketid \n                                        LEFT JOIN htblusers AS htblusers_2 ON htblusers_2.userid = htblschedule.alteredby\n                                        WHERE htblschedule.scheduleid=@p1", LS.DB.NewDBParameter("@p1", this.Request["id"] ?? "0"));
            // Agents already assigned to the event, ordered by name, with their editAllowed and
            // active flags. The table serves twice: it keeps those agents out of both pick lists
            // and it fills the selected list in edit mode.
            DataTable agentsDt = LS.DB.ExecuteDataset("SELECT htblscheduleagents.AgentID, htblscheduleagents.editAllowed, htblusers.name, htblagents.active FROM htblscheduleagents \n                                        JOIN htblagents on htblagents.agentid = htblscheduleagents.AgentID\n                                        JOIN htblusers on htblusers.userid = htblagents.userid\n                                        JOIN htblschedule on htblschedule.scheduleid = htblscheduleagents.ScheduleID\n                                        WHERE htblschedule.scheduleid = @scheduleid\n                                        ORDER BY htblusers.name", LS.DB.NewDBParameter("@scheduleid", this.Request["id"] ?? "0"));
            // Teams already assigned to the event, ordered by team name, used for the team picker
            // in the same two ways as agentsDt.
            DataTable teamsDt = LS.DB.ExecuteDataset("SELECT htblscheduleteams.TeamID, htblscheduleteams.editAllowed, htblteams.color, htblteams.teamname FROM htblscheduleteams \n                                        JOIN htblschedule on htblschedule.scheduleid = htblscheduleteams.ScheduleID\n                                        JOIN htblteams on htblteams.teamid = htblscheduleteams.teamid\n                                        WHERE htblschedule.scheduleid = @scheduleid\n                                        ORDER BY htblteams.teamname", LS.DB.NewDBParameter("@scheduleid", this.Request["id"] ?? "0"));
            // Event types ordered by their translated name; ToDictionary rebuilds the map from
            // that ordered sequence, and the type select below walks its Values in the order they
            // were added.
            Dictionary<int, LS.Models.Helpdesk.EventType> eventTypes = LS.Controllers.Helpdesk.EventTypeController.GetClonedCachedEventTypes().OrderBy(key => key.Value.GetNameTranslation()).ToDictionary(key => key.Key, key => key.Value);
            // The form is written for a found row or for a new event; an id with no matching row
            // skips everything to the deleted-event script at the end. Inside, any branch that
            // runs with an id can therefore read dt.Rows[0] knowing the row exists.
            if (((dt.Rows.Count > 0) 
                        || (this.Request["id"] == null))) {
                __w.Write("\n    <table width=\"100%\">\n    ");
                // The delete, take-ownership, owner and last-editor rows exist only for an
                // existing event.
                if ((this.Request["id"] != null)) {
                    __w.Write("\n        <tr>\n            <td>\n            </td>\n            <td>\n                  <a href=\"#\" id=\"deleteevent\" class=\"btn\" style=\"float: right; ");
                    // The delete button is always written and merely hidden when the event is not
                    // editable, so enableEdit in the page script can reveal it after ownership is
                    // taken without reloading the form.
                    if ((editable == false)) {
                        __w.Write("display: none;");
                    }
                    __w.Write("\">\n                    <img align=\"absbottom\" src=\"");
                    // Image paths here and below are built by prefixing LS.General.PathPrefix() to
                    // a path under images/.
                    __w.Write(LS.General.PathPrefix());
                    __w.Write("images/delete16.png\" alt=\"\" width=\"16\" height=\"16\" />&nbsp;");
                    __w.Write(LS.Tr.Do("Delete", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</a>\n                \n                ");
                    // Take-ownership needs all three: the event was found, the current user holds
                    // the EditAllEvent permission, and EventController.IsTeamleadOfCreator returns
                    // true for this event id.
                    if (((ev != null) 
                                && (LS.User.Current().IsInRole(LS.Enums.Permission.EditAllEvent) 
                                && LS.Controllers.Helpdesk.EventController.IsTeamleadOfCreator(ev.EventID)))) {
                        // Skipped when the current agent already owns the event; a null Creator
                        // counts as not owned, so the button appears for it.
                        if (((ev.Creator == null) 
                                    || (ev.Creator.AgentID != LS.User.Current().AgentId))) {
                            __w.Write("<a href=\"#\" id=\"makeMeCreator\" class=\"btn\" style=\"float: right; margin-right: 10px\" data-eventid=\"");
                            // data-eventid holds the raw request id, HTML-encoded for the
                            // attribute; the makeMeCreator click handler in the page script reads
                            // it and posts it back with action=makemecreator.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["id"]));
                            __w.Write("\">\n                    <img align=\"absbottom\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/agent_transfer.png\" alt=\"\" width=\"16\" height=\"16\" />&nbsp;");
                            __w.Write(LS.Tr.Do("Take ownership", LS.Tr.TranslationEncoding.HTML));
                            __w.Write("</a>\n                ");
                        }
                    }
                    __w.Write("\n                \n            </td>\n        </tr>\n        <tr>\n            <td>\n                <label>\n                    ");
                    __w.Write(LS.Tr.Do("Owner", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</label>\n            </td>\n            <td id=\"creatorCell\">\n                ");
                    // Shows the literal "System" when the joined creator name is empty or
                    // whitespace, which includes DBNull since DBNull.ToString() returns an empty
                    // string, as happens when the LEFT JOINs find no agent or user.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(((string.IsNullOrWhiteSpace(dt.Rows[0]["name"].ToString()) == false) ? dt.Rows[0]["name"] : "System")));
                    __w.Write("\n            </td>\n        </tr>\n        ");
                    // name2 is the last editor's name from the alteredby join; DBNull turns into
                    // an empty string through ToString, which leaves the row out.
                    if ((dt.Rows[0]["name2"].ToString() != "")) {
                        __w.Write("\n            <tr>\n            <td>\n                <label>\n                    ");
                        __w.Write(LS.Tr.Do("Last altered by", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</label>\n            </td>\n            <td>\n                ");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["name2"]));
                        __w.Write("\n            </td>\n        </tr> \n        ");
                    }
                }
                __w.Write("\n        <tr>\n            <td style=\"width: 170px;\">\n                <label for=\"title\">");
                __w.Write(LS.Tr.Do("Title", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</label>\n            </td>\n            <td>\n                ");
                // Title source in order: the stored title for an existing event; for a new event
                // with tid, "#" + tid + ": " + ticket subject, so tid 42 with subject Printer
                // gives "#42: Printer"; otherwise an empty string.
                string title = "";
                if ((dt.Rows.Count > 0)) {
                    title = ((string)(dt.Rows[0]["title"]));
                }
                else {
                    if ((this.Request["tid"] != null)) {
                        title = ("#" + this.Request["tid"] + ": " + LS.Controllers.Helpdesk.TicketController.GetTicket(int.Parse(this.Request["tid"])).Subject);
                    }
                }
                __w.Write("\n                <input id=\"title\" data-testid=\"input-title\" type=\"text\" name=\"title\" value=\"");
                // Every free-text value written into an attribute or element body goes through
                // HtmlEncode, so quotes and angle brackets in a stored title cannot end the value
                // attribute early.
                __w.Write(System.Web.HttpUtility.HtmlEncode(title));
                __w.Write("\" style=\"width: 100%;\" class=\"required stylish\" ");
                // This disabled switch recurs on each input below; the page script's enableEdit
                // clears the disabled property on all inputs, textareas and selects when ownership
                // is taken.
                if ((editable == false)) {
                    __w.Write("disabled");
                }
                __w.Write("/>\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                <label for=\"description\">");
                __w.Write(LS.Tr.Do("Description", LS.Tr.TranslationEncoding.HTML));
                // maxlength 1000 matches the limit message that the page script puts in #counter
                // and shows once no characters remain.
                __w.Write("</label>\n            </td>\n            <td>\n                <textarea id=\"description\" name=\"description\" rows=\"5\" cols=\"36\" maxlength=\"1000\" style=\"width: 100%;\"\n                        class=\"stylish\" ");
                if ((editable == false)) {
                    __w.Write("disabled");
                }
                __w.Write(">");
                // The object overload of HtmlEncode is used, so a DBNull description is written as
                // an empty string rather than failing.
                __w.Write(System.Web.HttpUtility.HtmlEncode((dt.Rows.Count > 0) ? dt.Rows[0]["description"] : ""));
                __w.Write("</textarea><span id=\"counter\" style=\"display: none;\"></span>\n            </td>\n        </tr>\n        <tr>\n            <td>\n                <label for=\"type\" style=\"margin-top: -6px;\">\n                    ");
                __w.Write(LS.Tr.Do("Type", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</label>\n            </td>\n            <td>\n                <select id=\"type\" name=\"type\" class=\"stylish\" style=\"width: 248px\" ");
                if ((editable == false)) {
                    __w.Write("disabled");
                }
                __w.Write(">\n                    ");
                // Options appear in translated-name order from eventTypes; each option's value is
                // the type id and its text colour is the type's Color, both encoded.
                IEnumerator<LS.Models.Helpdesk.EventType> enumerator = eventTypes.Values.GetEnumerator();
                while (enumerator.MoveNext()) {
                    LS.Models.Helpdesk.EventType et = enumerator.Current;
                    __w.Write("\n                    <option value=\"");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(et.EventTypeID));
                    __w.Write("\" style=\"color: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(et.Color));
                    __w.Write("\" ");
                    // The try discards any exception from the comparison, for example an int cast
                    // of a DBNull typeid, and that option is then written without selected.
                    try {
                        // An existing event selects its stored typeid; a new event, detected by
                        // the empty table, selects every type whose IsDefault is set.
                        if ((((dt.Rows.Count > 0) 
                                    && (et.EventTypeID == ((int)(dt.Rows[0]["typeid"])))) 
                                    || ((dt.Rows.Count == 0) 
                                    && et.IsDefault))) {
                            __w.Write("selected=\"selected\"\n                        ");
                        }
                    }
                    catch (System.Exception ex) {
                    }
                    __w.Write(">\n                        ");
                    // Option text is the type's translated name, encoded for the element body.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(et.GetNameTranslation()));
                    __w.Write("</option>\n                    ");
                }
                __w.Write("\n                </select>\n            </td>\n        </tr>\n        <tr>\n            <td valign=\"top\">\n                <label for=\"changescheduleticket\">");
                __w.Write(LS.Tr.Do("Ticket", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</label>\n            </td>\n            <td id=\"scheduletickettd\">\n                ");
                // The ticket cell has three states: a tid in the request shows that ticket as
                // fixed text with no buttons; otherwise a linked ticket shows a link or a bare
                // number plus Remove and Change when editable; otherwise a Select button.
                if ((this.Request["tid"] != null)) {
                    // With access the number and subject are shown; without it only "#" and the
                    // number, so the subject is not written in that case.
                    if (LS.Controllers.Helpdesk.TicketController.HasTicketAccess(int.Parse(this.Request["tid"]))) {
                        __w.Write("\n                                    <div style=\"color: #00A1FF;width: 230px; overflow: hidden; white-space: normal; text-overflow: ellipsis\">#");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["tid"]));
                        __w.Write(": ");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(LS.Controllers.Helpdesk.TicketController.GetTicket(int.Parse(this.Request["tid"])).Subject));
                        __w.Write("</div>\n                            ");
                    }
                    else {
                        __w.Write("\n                                    <span style=\"color: #00A1FF;\">#");
                        __w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["tid"]));
                        __w.Write("</span>\n                            ");
                    }
                }
                else {
                    // A non-empty subject is the sign that a ticket is linked; DBNull from the
                    // LEFT JOIN becomes "" and falls through to the Select button.
                    if ((((dt.Rows.Count > 0) 
                                ? dt.Rows[0]["subject"].ToString() : "") != "")) {
                        // The int cast of ticketid relies on the subject test above: a subject
                        // only comes back when the ticket join matched, which needs a non-null
                        // ticketid on the event.
                        if (LS.Controllers.Helpdesk.TicketController.HasTicketAccess(((int)(dt.Rows[0]["ticketid"])))) {
                            __w.Write("\n                                <a href=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("helpdesk/Ticket.aspx?tid=");
                            // The link and its text use the numeric ticketid column as written by
                            // the default object formatting, e.g. 42 gives tid=42 and "#42:".
                            __w.Write(dt.Rows[0]["ticketid"]);
                            __w.Write("\" style=\"white-space: normal;\">#");
                            __w.Write(dt.Rows[0]["ticketid"]);
                            __w.Write(":&nbsp;");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dt.Rows[0]["subject"]));
                            __w.Write("</a>\n                        ");
                        }
                        else {
                            __w.Write("\n                                <span style=\"color: #00A1FF;\">#");
                            __w.Write(dt.Rows[0]["ticketid"]);
                            __w.Write("</span>\n                        ");
                        }
                        __w.Write("\n                        <br/>\n                        ");
                        // Remove and Change carry the ids that the page script binds to: Remove
                        // resets the cell and sets #ticketid to -1, Change opens the ticket
                        // picker.
                        if ((editable == true)) {
                            __w.Write("\n                            <a href=\"#\" id=\"deletescheduleticket\" class=\"btn\" style=\"margin-top: 5px; margin-right: 5px;\"><img align=\"absbottom\" alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/>&nbsp;");
                            __w.Write(LS.Tr.Do("Remove", LS.Tr.TranslationEncoding.HTML));
                            __w.Write("</a>\n                            <a href=\"#\" id=\"changescheduleticket\" class=\"btn\" style=\"margin-top: 5px;\"><img align=\"absbottom\" alt=\"\" src=\"");
                            __w.Write(LS.General.PathPrefix());
                            __w.Write("images/page_edit.png\" width=\"16\" height=\"16\"/>&nbsp;");
                            __w.Write(LS.Tr.Do("Change", LS.Tr.TranslationEncoding.HTML));
                            __w.Write("</a>\n                        ");
                        }
                    }
                    else {
                        // Select shares the changescheduleticket id with the Change button, so the
                        // one click handler in the page script serves both.
                        __w.Write("\n                        <a href=\"#\" id=\"changescheduleticket\" class=\"btn ");
                        if ((editable == false)) {
                            __w.Write("disabled");
                        }
                        __w.Write("\"><img align=\"absbottom\" alt=\"\" src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("images/page_edit.png\" width=\"16\" height=\"16\"/>&nbsp;");
                        __w.Write(LS.Tr.Do("Select", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</a>\n                    ");
                    }
                }
                __w.Write("\n                <br class=\"clear\"/>\n            </td>\n        </tr>\n        <tr>\n            <td>\n            <td valign=\"top\">\n                ");
                // The all-day checkbox uses the stored allday flag for an existing event and the
                // allday request value for a new one, where only the exact string "1" checks it.
                // When checked, the page script disables both time inputs on load and on change.
                if ((this.Request["id"] != null)) {
                    __w.Write("\n                <input id=\"alllday\" name=\"alllday\" type=\"checkbox\" style=\"margin-left: 0px;\" ");
                    if ((((dt.Rows.Count > 0) 
                                && ((bool)(dt.Rows[0]["allday"]))))) {
                        __w.Write("checked=\"checked\"\n                    ");
                    }
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                ");
                }
                else {
                    __w.Write("\n                <input id=\"alllday\" style=\"margin-left: 0px;\" name=\"alllday\" type=\"checkbox\" ");
                    try {
                        if ((this.Request["allday"] == "1")) {
                            __w.Write("checked=\"checked\"\n                    ");
                        }
                    }
                    catch (System.Exception ex) {
                    }
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                ");
                }
                __w.Write("\n                <label style=\"white-space: nowrap;\" for=\"alllday\">\n                    ");
                // The label text is passed through LS.Strings.UCaseFirst after LS.Tr.Do, as its
                // name suggests, to capitalise its first letter.
                __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("All day", LS.Tr.TranslationEncoding.HTML)));
                __w.Write("</label>\n            </td>\n        </tr>\n        <tr>\n            <td>\n                <label for=\"startdate\" style=\"margin-top: -6px;\">\n                    ");
                __w.Write(LS.Tr.Do("Start", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</label>\n            </td>\n            <td>\n                ");
                // Start and end each get a date box in the user's DateFormat and a time box in
                // 24-hour HH:mm; the existing-event branch reads the row, the new-event branch
                // parses the date request value.
                if ((this.Request["id"] != null)) {
                    __w.Write("\n                <input class=\"datepicker stylish start\" style=\"width: 106px;\" type=\"text\" id=\"startdate\"\n                    value=\"");
                    try {
                        // The cast throws when the date column is DBNull or not a DateTime, which
                        // sends control to the catch.
                        __w.Write(((DateTime)(dt.Rows[0]["date"]))
                                    .ToString(LS.User.Current().DateFormat));
                    }
                    catch (System.Exception ex) {
                        this.Response.Write(System.DateTime.Now.ToString(LS.User.Current().DateFormat));
                    }
                    __w.Write("\"\n                    name=\"startdate\" ");
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                &nbsp;<input style=\"width: 107px; margin: 0 auto;\" id=\"txtStart\" name=\"txtStart\" class=\"time stylish start\"\n                    value=\"");
                    try {
                        // The time is read by formatting the column as a string and parsing it
                        // back, then written as HH:mm, so a stored 14:05 gives "14:05".
                        __w.Write(System.DateTime.Parse(dt.Rows[0]["date"].ToString())
                                        .ToString("HH:mm"));
                    }
                    catch (System.Exception ex) {
                        this.Response.Write(System.DateTime.Now.ToString("HH:mm"));
                    }
                    __w.Write("\" ");
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                ");
                }
                else {
                    __w.Write("\n                <input class=\"datepicker stylish start\" style=\"width: 106px;\" type=\"text\" id=\"startdate\"\n                    value=\"");
                    try {
                        // DateTime.Parse throws ArgumentNullException when date is absent and
                        // FormatException when it cannot be parsed; both land in the catch.
                        __w.Write(System.DateTime.Parse(this.Request["date"])
                                        .ToString(LS.User.Current().DateFormat));
                    }
                    catch (System.Exception ex) {
                        this.Response.Write(System.DateTime.Now.ToString(LS.User.Current().DateFormat));
                    }
                    __w.Write("\"\n                    name=\"startdate\" ");
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                &nbsp;<input style=\"width: 107px; margin: 0 auto;\" id=\"txtStart\" name=\"txtStart\" class=\"time stylish start\"\n                    value=\"");
                    try {
                        // Start time for a new event is the time part of the date request value,
                        // so a value whose time part is 09:30 gives "09:30", and a date with no
                        // time part gives "00:00".
                        __w.Write(System.DateTime.Parse(this.Request["date"]).ToString("HH:mm"));
                    }
                    catch (System.Exception ex) {
                        this.Response.Write(System.DateTime.Now.ToString("HH:mm"));
                    }
                    __w.Write("\" ");
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                ");
                }
                __w.Write("\n            </td>\n        </tr>\n        <tr>\n            <td>\n                <label for=\"enddate\" style=\"margin-top: -6px;\">\n                    ");
                __w.Write(LS.Tr.Do("End", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</label>\n            </td>\n            <td>\n                ");
                // End fields follow the same pattern as the start fields, reading enddate instead
                // of date for an existing event.
                if ((this.Request["id"] != null)) {
                    __w.Write("\n                <input class=\"datepicker stylish end\" style=\"width: 106px;\" type=\"text\" id=\"enddate\"\n                    value=\"");
                    try {
                        __w.Write(((DateTime)(dt.Rows[0]["enddate"]))
                                    .ToString(LS.User.Current().DateFormat));
                    }
                    catch (System.Exception ex) {
                        this.Response.Write(System.DateTime.Now.ToString(LS.User.Current().DateFormat));
                    }
                    __w.Write("\"\n                    name=\"enddate\" ");
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write(" />\n                &nbsp;<input style=\"width: 107px; margin: 0 auto;\" id=\"txtEnd\" name=\"txtEnd\" class=\"time stylish end\"\n                    value=\"");
                    try {
                        // InvariantCulture fixes ':' as the separator here; in a custom format
                        // string ':' otherwise becomes the current culture's time separator.
                        __w.Write(System.DateTime.Parse(dt.Rows[0]["enddate"].ToString())
                                        .ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture));
                    }
                    catch (System.Exception ex) {
                        this.Response.Write(System.DateTime.Now.AddHours(1).ToString("HH:mm"));
                    }
                    __w.Write("\" ");
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                ");
                }
                else {
                    // A new event's end date box shows the same date as its start date box, both
                    // parsed from the one date request value.
                    __w.Write("\n                <input class=\"datepicker stylish end\" style=\"width: 106px;\" type=\"text\" id=\"enddate\"\n                    value=\"");
                    try {
                        __w.Write(System.DateTime.Parse(this.Request["date"])
                                        .ToString(LS.User.Current().DateFormat));
                    }
                    catch (System.Exception ex) {
                        this.Response.Write(System.DateTime.Now.ToString(LS.User.Current().DateFormat));
                    }
                    __w.Write("\"\n                    name=\"enddate\" />\n                &nbsp;<input style=\"width: 107px; margin: 0 auto;\" id=\"txtEnd\" name=\"txtEnd\" class=\"time stylish end\"\n                    value=\"");
                    try {
                        // A new event ends one hour after the requested start unless allday is
                        // "1", in which case the end time equals the start time; a 09:00 start
                        // therefore gives a 10:00 end.
                        __w.Write(((this.Request["allday"] == "1") 
                                        ? System.DateTime.Parse(this.Request["date"]) : System.DateTime.Parse(this.Request["date"]).AddHours(1))
                                        .ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture));
                    }
                    catch (System.Exception ex) {
                        this.Response.Write(System.DateTime.Now.AddHours(1).ToString("HH:mm"));
                    }
                    __w.Write("\" ");
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                ");
                }
                __w.Write("\n            </td>\n        </tr>\n        <tr>\n            <td>\n                <label for=\"reminder\" style=\"margin-top: -6px;\">\n                    ");
                __w.Write(LS.Tr.Do("Reminder", LS.Tr.TranslationEncoding.HTML));
                // Reminder option values are minutes, with -1 for the None option. The stored
                // reminder is compared as text, so only an exact string such as "15" selects an
                // option and any other stored value leaves None first and unselected.
                __w.Write("</label>\n            </td>\n            <td>\n                <select id=\"reminder\" name=\"reminder\" class=\"stylish\" style=\"width: 248px\" ");
                if ((editable == false)) {
                    __w.Write("disabled");
                }
                __w.Write(">\n                    <option value=\"-1\">");
                __w.Write(LS.Tr.Do("None", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                    <option ");
                // Each fixed option from 0 to 60 minutes repeats the same test against its own
                // literal value.
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["reminder"].ToString() == "0"))) {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(" value=\"0\">0 ");
                __w.Write(LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                    <option ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["reminder"].ToString() == "5"))) {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(" value=\"5\">5 ");
                __w.Write(LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                    <option ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["reminder"].ToString() == "10"))) {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(" value=\"10\">10 ");
                __w.Write(LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                    <option ");
                // 15 minutes is also the preselected choice for a new event, which is detected by
                // the empty table.
                if ((((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["reminder"].ToString() == "15")) 
                            || (dt.Rows.Count == 0))) {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(" value=\"15\">15 ");
                __w.Write(LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                    <option ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["reminder"].ToString() == "30"))) {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(" value=\"30\">30 ");
                __w.Write(LS.Tr.Do("minutes", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                    <option ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["reminder"].ToString() == "60"))) {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(" value=\"60\">1 ");
                __w.Write(LS.Tr.Do("hour", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option> \n                    ");
                int i;
                i = 2;
                // Adds the whole hours from 2 to 11: i = 2 gives value 120 labelled "2 hours", up
                // to i = 11 giving 660; 1 hour (60) and 12 hours (720) are written separately
                // around the loop.
                for (; (i < 12); i = (i + 1)) {
                    __w.Write("\n                        <option ");
                    if ((dt.Rows.Count > 0)) {
                        // The stored value is compared with i * 60 as text, so a stored 180
                        // selects the "3 hours" option.
                        if ((dt.Rows[0]["reminder"].ToString() == (i * 60).ToString())) {
                            __w.Write("selected=\"selected\"");
                        }
                    }
                    __w.Write(" value=\"");
                    __w.Write((i * 60));
                    __w.Write("\">");
                    __w.Write(i);
                    __w.Write(" ");
                    __w.Write(LS.Tr.Do("hours", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</option>    \n                    ");
                }
                __w.Write("\n                    <option ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["reminder"].ToString() == "720"))) {
                    __w.Write("selected=\"selected\"");
                }
                // 720 minutes is offered as 0.5 days rather than as 12 hours.
                __w.Write(" value=\"720\">0.5 ");
                __w.Write(LS.Tr.Do("days", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                    <option ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["reminder"].ToString() == "1080"))) {
                    __w.Write("selected=\"selected\"");
                }
                // 1080 minutes is 18 hours.
                __w.Write(" value=\"1080\">18 ");
                __w.Write(LS.Tr.Do("hours", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                    <option ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["reminder"].ToString() == "1440"))) {
                    __w.Write("selected=\"selected\"");
                }
                // Day and week options use 1440 minutes per day: 2880, 4320 and 5760 are 2, 3 and
                // 4 days, 10080 is 7 days or 1 week, and 20160 is 2 weeks.
                __w.Write(" value=\"1440\">1 ");
                __w.Write(LS.Tr.Do("day", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                    <option ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["reminder"].ToString() == "2880"))) {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(" value=\"2880\">2 ");
                __w.Write(LS.Tr.Do("days", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                    <option ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["reminder"].ToString() == "4320"))) {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(" value=\"4320\">3 ");
                __w.Write(LS.Tr.Do("days", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                    <option ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["reminder"].ToString() == "5760"))) {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(" value=\"5760\">4 ");
                __w.Write(LS.Tr.Do("days", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                    <option ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["reminder"].ToString() == "10080"))) {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(" value=\"10080\">1 ");
                __w.Write(LS.Tr.Do("week", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                    <option ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["reminder"].ToString() == "20160"))) {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(" value=\"20160\">2 ");
                __w.Write(LS.Tr.Do("weeks", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                </select>\n            </td>\n        </tr>\n        <tr>\n            <td style=\"vertical-align: top\"><label for=\"repeat\">");
                __w.Write(LS.Tr.Do("Repeat", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</label></td>\n            <td>\n                <input type=\"checkbox\" id=\"repeat\" name=\"repeat\" style=\"margin-left: 0px\" ");
                // A non-empty repeatid shows that the LEFT JOIN found a repeat row; most repeat
                // controls below use this same test before trusting any repeat column.
                if ((((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["repeatid"].ToString() != "")))) {
                    __w.Write("checked=\"checked\" ");
                }
                if ((editable == false)) {
                    __w.Write("disabled");
                }
                // The repeat panel is always written; repeatChange in the page script shows or
                // hides #repeatdiv from the checkbox state on load and on change.
                __w.Write("/>\n                <table style=\"border-collapse: collapse;\" id=\"repeatTbl\">\n                    <tr>\n                        <td valign=\"top\" style=\"padding-left: 0\">\n                            <div style=\"position: relative; width: 330px;z-index: 1000\" id=\"repeatdiv\">\n                                <table style=\"border-collapse: separate; display: block; background-color: #FBFBFB; border-radius: 3px; padding: 5px;border: 1px solid #D0D0D0; width: 396px;\">\n                                    <tr>\n                                        <td>\n                                            <label>\n                                                ");
                __w.Write(LS.Tr.Do("Summary", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</label>\n                                        </td>\n                                        <td colspan=\"2\">\n                                            <div id=\"repeatsummary\" style=\"font-weight: bold;\">\n                                            </div>\n                                        </td>\n                                    </tr>\n                                    <tr>\n                                        <td>\n                                            <label for=\"repeattype\">\n                                                ");
                __w.Write(LS.Tr.Do("Type", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</label>\n                                        </td>\n                                        <td colspan=\"2\">\n                                            <select id=\"repeattype\" name=\"repeattype\" style=\"width: 180px;\" class=\"stylish\" ");
                if ((editable == false)) {
                    __w.Write("disabled");
                }
                // repeattype codes: 1 daily, 2 weekly, 3 monthly, 4 yearly. repeattypeChange in
                // the script keys off these same values to choose which rows to show and which
                // unit word goes beside the amount; with none selected, as for a new event, the
                // first option is shown.
                __w.Write(">\n                                                <option value=\"1\" ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["repeattype"].ToString() == "1"))) {
                    __w.Write("selected=\"selected\"\n                                                    ");
                }
                __w.Write(">\n                                                    ");
                __w.Write(LS.Tr.Do("Daily", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                                                <option value=\"2\" ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["repeattype"].ToString() == "2"))) {
                    __w.Write("selected=\"selected\"\n                                                    ");
                }
                __w.Write(">\n                                                    ");
                __w.Write(LS.Tr.Do("Weekly", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                                                <option value=\"3\" ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["repeattype"].ToString() == "3"))) {
                    __w.Write("selected=\"selected\"\n                                                    ");
                }
                __w.Write(">\n                                                    ");
                __w.Write(LS.Tr.Do("Monthly", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                                                <option value=\"4\" ");
                if (((dt.Rows.Count > 0) 
                            && (dt.Rows[0]["repeattype"].ToString() == "4"))) {
                    __w.Write("selected=\"selected\"\n                                                    ");
                }
                __w.Write(">\n                                                    ");
                __w.Write(LS.Tr.Do("Yearly", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</option>\n                                            </select>\n                                        </td>\n                                                    \n                                    </tr>\n                                    <tr id=\"repeatamounttr\">\n                                        <td>\n                                            <label for=\"amount\">");
                __w.Write(LS.Tr.Do("Every", LS.Tr.TranslationEncoding.HTML));
                __w.Write("</label>\n                                        </td>\n                                        <td colspan=\"2\">\n                                            <select id=\"amount\" name=\"amount\" style=\"width: auto;\" class=\"stylish\" ");
                if ((editable == false)) {
                    __w.Write("disabled");
                }
                __w.Write(">\n                                                ");
                {
                    int i_1;
                    i_1 = 1;
                    // Interval options from 1 to 50 inclusive; the loop stops before 51. The
                    // stored amount selects an option by text equality.
                    for (; (i_1 < 51); i_1 = (i_1 + 1)) {
                        __w.Write("\n                                                <option value=\"");
                        __w.Write(i_1);
                        __w.Write("\" ");
                        if (((dt.Rows.Count > 0) 
                                    && (dt.Rows[0]["amount"].ToString() == i_1.ToString()))) {
                            __w.Write("selected=\"selected\"\n                                                    ");
                        }
                        __w.Write(">\n                                                    ");
                        __w.Write(i_1);
                        __w.Write("</option>\n                                                ");
                    }
                    // The unit word starts as the "days" text; repeattypeChange replaces it on
                    // load to match the chosen repeat type.
                    __w.Write("\n                                            </select>\n                                            &nbsp; \n                                            <span id=\"repeatamount\">");
                    __w.Write(LS.Tr.Do("days", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</span>\n                                        </td>\n                                    </tr>\n\n                                    <tr id=\"weekdayslist\">\n                                        <td valign=\"top\">\n                                            <label style=\"white-space: nowrap;\">");
                    __w.Write(LS.Tr.Do("On these days", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</label>\n                                        </td>\n                                        <td colspan=\"2\">\n                                            <table>\n                                                <tr>\n                                                    <td>\n                                                        <input type=\"checkbox\" id=\"weekday1\" name=\"weekday1\" ");
                    // weekdays is a seven-character string read position by position, index 0 for
                    // Monday through index 6 for Sunday, with '1' meaning checked; for example
                    // "1010100" checks Monday, Wednesday and Friday.
                    if ((((dt.Rows.Count > 0) 
                                && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                && (dt.Rows[0]["weekdays"].ToString()[0] == '1'))))) {
                        __w.Write("checked=\"checked\"");
                    }
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                                                    </td>\n                                                    <td>\n                                                        <label for=\"weekday1\">");
                    __w.Write(LS.Tr.Do("Mon", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</label>\n                                                    </td>\n                                                    <td>\n                                                        <input type=\"checkbox\" id=\"weekday2\" name=\"weekday2\" ");
                    if ((((dt.Rows.Count > 0) 
                                && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                && (dt.Rows[0]["weekdays"].ToString()[1] == '1'))))) {
                        __w.Write("checked=\"checked\"");
                    }
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                                                    </td>\n                                                    <td>\n                                                        <label for=\"weekday2\">\n                                                            ");
                    __w.Write(LS.Tr.Do("Tue", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</label>\n                                                    </td>\n                                                    <td>\n                                                        <input type=\"checkbox\" id=\"weekday3\" name=\"weekday3\" ");
                    if ((((dt.Rows.Count > 0) 
                                && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                && (dt.Rows[0]["weekdays"].ToString()[2] == '1'))))) {
                        __w.Write("checked=\"checked\"");
                    }
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                                                    </td>\n                                                    <td>\n                                                        <label for=\"weekday3\">\n                                                            ");
                    __w.Write(LS.Tr.Do("Wed", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</label>\n                                                    </td>\n                                                </tr>\n                                                <tr>\n                                                    <td>\n                                                        <input type=\"checkbox\" id=\"weekday4\" name=\"weekday4\" ");
                    if ((((dt.Rows.Count > 0) 
                                && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                && (dt.Rows[0]["weekdays"].ToString()[3] == '1'))))) {
                        __w.Write("checked=\"checked\"");
                    }
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                                                    </td>\n                                                    <td>\n                                                        <label for=\"weekday4\">\n                                                            ");
                    __w.Write(LS.Tr.Do("Thu", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</label>\n                                                    </td>\n                                                    <td>\n                                                        <input type=\"checkbox\" id=\"weekday5\" name=\"weekday5\" ");
                    if ((((dt.Rows.Count > 0) 
                                && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                && (dt.Rows[0]["weekdays"].ToString()[4] == '1'))))) {
                        __w.Write("checked=\"checked\"");
                    }
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                                                    </td>\n                                                    <td>\n                                                        <label for=\"weekday5\">\n                                                            ");
                    __w.Write(LS.Tr.Do("Fri", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</label>\n                                                    </td>\n                                                    <td>\n                                                        <input type=\"checkbox\" id=\"weekday6\" name=\"weekday6\" ");
                    if ((((dt.Rows.Count > 0) 
                                && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                && (dt.Rows[0]["weekdays"].ToString()[5] == '1'))))) {
                        __w.Write("checked=\"checked\"");
                    }
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                                                    </td>\n                                                    <td>\n                                                        <label for=\"weekday6\">\n                                                            ");
                    __w.Write(LS.Tr.Do("Sat", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</label>\n                                                    </td>\n                                                </tr>\n                                                <tr>\n                                                    <td>\n                                                        <input type=\"checkbox\" id=\"weekday7\" name=\"weekday7\" ");
                    // Sunday is the last position, index 6, matching its place after Saturday in
                    // the grid.
                    if ((((dt.Rows.Count > 0) 
                                && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                && (dt.Rows[0]["weekdays"].ToString()[6] == '1'))))) {
                        __w.Write("checked=\"checked\"");
                    }
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/>\n                                                    </td>\n                                                    <td>\n                                                        <label for=\"weekday7\">");
                    __w.Write(LS.Tr.Do("Sun", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</label>\n                                                    </td>\n                                                </tr>\n                                            </table>\n                                        </td>\n                                    </tr>\n                                    <tr id=\"repeatbytr\">\n                                        <td valign=\"top\">\n                                            <label style=\"white-space: nowrap;\">");
                    __w.Write(LS.Tr.Do("Repeat by", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</label>\n                                        </td>\n                                        <td valign=\"top\">\n                                            <table>\n                                                <tr>\n                                                    <td><input type=\"radio\" id=\"repeatby1\" name=\"repeatby\" value=\"0\" ");
                    // Day of the week is the default: checked for a new event, for an event
                    // without a repeat row, or when dayofmonth is false. repeatby2 uses the exact
                    // opposite test, so exactly one of the two radios is written as checked.
                    if ((((dt.Rows.Count == 0) 
                                || ((dt.Rows[0]["repeatid"].ToString() == "") 
                                || (((bool)(dt.Rows[0]["dayofmonth"])) == false))))) {
                        __w.Write("checked=\"checked\"");
                    }
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write(" /></td>\n                                                    <td>\n                                                        <label for=\"repeatby1\">");
                    __w.Write(LS.Tr.Do("Day of the week", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</label>\n                                                    </td>\n                                                </tr>\n                                                <tr>\n                                                    <td><input type=\"radio\" id=\"repeatby2\" name=\"repeatby\" value=\"1\" ");
                    if ((((dt.Rows.Count > 0) 
                                && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                && ((bool)(dt.Rows[0]["dayofmonth"])))))) {
                        __w.Write("checked=\"checked\"");
                    }
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write("/></td>\n                                                    <td>\n                                                        <label for=\"repeatby2\"> ");
                    __w.Write(LS.Tr.Do("Day of the month", LS.Tr.TranslationEncoding.HTML));
                    // Only one of the next two rows is visible at a time; repeatbyChange shows
                    // #monthdaytr for the day-of-month radio and #monthweekdaytr for the
                    // day-of-week radio.
                    __w.Write("</label>\n                                                    </td>\n                                                </tr>\n                                            </table>\n                                        </td>\n                                    </tr>\n                                    <tr id=\"monthdaytr\">\n                                        <td valign=\"top\">\n                                            <label for=\"monthday\">\n                                                ");
                    __w.Write(LS.Tr.Do("Day", LS.Tr.TranslationEncoding.HTML));
                    __w.Write("</label>\n                                        </td>\n                                        <td colspan=\"2\">\n                                            <select id=\"monthday\" name=\"monthday\" style=\"width: auto;\" class=\"stylish\" ");
                    if ((editable == false)) {
                        __w.Write("disabled");
                    }
                    __w.Write(">\n                                                ");
                    {
                        int i_2;
                        i_2 = 1;
                        // Days 1 to 31; an option is selected only when the stored day equals its
                        // number as text, so a stored "15" selects 15.
                        for (; (i_2 < 32); i_2 = (i_2 + 1)) {
                            __w.Write("\n                                                <option value=\"");
                            __w.Write(i_2);
                            __w.Write("\" ");
                            if ((((dt.Rows.Count > 0) 
                                        && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                        && (dt.Rows[0]["day"].ToString() == i_2.ToString()))))) {
                                __w.Write("selected=\"selected\"\n                                                    ");
                            }
                            __w.Write(">\n                                                    ");
                            __w.Write(i_2);
                            __w.Write("</option>\n                                                ");
                        }
                        __w.Write("\n                                            </select>\n                                        </td>\n                                    </tr>\n                                    <tr id=\"monthweekdaytr\">\n                                        <td>\n                                            <label for=\"monthweekday\">\n                                                ");
                        __w.Write(LS.Tr.Do("Day", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</label>\n                                        </td>\n                                        <td colspan=\"2\" style=\"white-space: nowrap\">\n                                            <select id=\"monthweekday\" name=\"monthweekday\" style=\"width: auto;\" class=\"stylish\" ");
                        if ((editable == false)) {
                            __w.Write("disabled");
                        }
                        __w.Write(">\n                                                <option value=\"1\" ");
                        // In the by-weekday form, day is read as two characters: the first is the
                        // ordinal 1 to 5, with 5 labelled Last, and the second is the weekday 0 to
                        // 6 with 0 for Sunday. For example "32" selects Third and Tuesday.
                        if ((((dt.Rows.Count > 0) 
                                    && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                    && (dt.Rows[0]["day"].ToString()[0] == '1'))))) {
                            __w.Write("selected=\"selected\"\n                                                    ");
                        }
                        __w.Write(">\n                                                    ");
                        __w.Write(LS.Tr.Do("First", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</option>\n                                                <option value=\"2\" ");
                        if ((((dt.Rows.Count > 0) 
                                    && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                    && (dt.Rows[0]["day"].ToString()[0] == '2'))))) {
                            __w.Write("selected=\"selected\"\n                                                    ");
                        }
                        __w.Write(">\n                                                    ");
                        __w.Write(LS.Tr.Do("Second", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</option>\n                                                <option value=\"3\" ");
                        if ((((dt.Rows.Count > 0) 
                                    && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                    && (dt.Rows[0]["day"].ToString()[0] == '3'))))) {
                            __w.Write("selected=\"selected\"\n                                                    ");
                        }
                        __w.Write(">\n                                                    ");
                        __w.Write(LS.Tr.Do("Third", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</option>\n                                                <option value=\"4\" ");
                        if ((((dt.Rows.Count > 0) 
                                    && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                    && (dt.Rows[0]["day"].ToString()[0] == '4'))))) {
                            __w.Write("selected=\"selected\"\n                                                    ");
                        }
                        __w.Write(">\n                                                    ");
                        __w.Write(LS.Tr.Do("Fourth", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</option>\n                                                <option value=\"5\" ");
                        if ((((dt.Rows.Count > 0) 
                                    && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                    && (dt.Rows[0]["day"].ToString()[0] == '5'))))) {
                            __w.Write("selected=\"selected\"\n                                                    ");
                        }
                        __w.Write(">\n                                                    ");
                        __w.Write(LS.Tr.Do("Last", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</option>\n                                            </select>\n                                            <select id=\"monthweekdayday\" name=\"monthweekdayday\" style=\"width: auto; margin-left: 2px;\" class=\"stylish\" ");
                        if ((editable == false)) {
                            __w.Write("disabled");
                        }
                        __w.Write(">\n                                                <option value=\"1\" ");
                        // The Length check guards the second-character read, so a one-character
                        // day such as "7" selects no weekday here.
                        if ((((dt.Rows.Count > 0) 
                                    && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                    && ((dt.Rows[0]["day"].ToString().Length > 1) 
                                    && (dt.Rows[0]["day"].ToString()[1] == '1')))))) {
                            __w.Write("selected=\"selected\"\n                                                    ");
                        }
                        __w.Write(">\n                                                    ");
                        __w.Write(LS.Tr.Do("Monday", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</option>\n                                                <option value=\"2\" ");
                        if ((((dt.Rows.Count > 0) 
                                    && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                    && ((dt.Rows[0]["day"].ToString().Length > 1) 
                                    && (dt.Rows[0]["day"].ToString()[1] == '2')))))) {
                            __w.Write("selected=\"selected\"\n                                                    ");
                        }
                        __w.Write(">\n                                                    ");
                        __w.Write(LS.Tr.Do("Tuesday", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</option>\n                                                <option value=\"3\" ");
                        if ((((dt.Rows.Count > 0) 
                                    && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                    && ((dt.Rows[0]["day"].ToString().Length > 1) 
                                    && (dt.Rows[0]["day"].ToString()[1] == '3')))))) {
                            __w.Write("selected=\"selected\"\n                                                    ");
                        }
                        __w.Write(">\n                                                    ");
                        __w.Write(LS.Tr.Do("Wednesday", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</option>\n                                                <option value=\"4\" ");
                        if ((((dt.Rows.Count > 0) 
                                    && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                    && ((dt.Rows[0]["day"].ToString().Length > 1) 
                                    && (dt.Rows[0]["day"].ToString()[1] == '4')))))) {
                            __w.Write("selected=\"selected\"\n                                                    ");
                        }
                        __w.Write(">\n                                                    ");
                        __w.Write(LS.Tr.Do("Thursday", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</option>\n                                                <option value=\"5\" ");
                        if ((((dt.Rows.Count > 0) 
                                    && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                    && ((dt.Rows[0]["day"].ToString().Length > 1) 
                                    && (dt.Rows[0]["day"].ToString()[1] == '5')))))) {
                            __w.Write("selected=\"selected\"\n                                                    ");
                        }
                        __w.Write(">\n                                                    ");
                        __w.Write(LS.Tr.Do("Friday", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</option>\n                                                <option value=\"6\" ");
                        if ((((dt.Rows.Count > 0) 
                                    && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                    && ((dt.Rows[0]["day"].ToString().Length > 1) 
                                    && (dt.Rows[0]["day"].ToString()[1] == '6')))))) {
                            __w.Write("selected=\"selected\"\n                                                    ");
                        }
                        __w.Write(">\n                                                    ");
                        __w.Write(LS.Tr.Do("Saturday", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</option>\n                                                <option value=\"0\" ");
                        // Sunday comes last in the list but carries value 0, matching the 0 code
                        // in the second character of the stored day.
                        if ((((dt.Rows.Count > 0) 
                                    && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                    && ((dt.Rows[0]["day"].ToString().Length > 1) 
                                    && (dt.Rows[0]["day"].ToString()[1] == '0')))))) {
                            __w.Write("selected=\"selected\"\n                                                    ");
                        }
                        __w.Write(">\n                                                    ");
                        __w.Write(LS.Tr.Do("Sunday", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</option>\n                                            </select>\n                                        </td>\n                                    </tr>\n                                    <tr>\n                                        <td valign=\"top\">\n                                            <label>");
                        __w.Write(LS.Tr.Do("Ends", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</label>\n                                        </td>\n                                        <td valign=\"top\">\n                                            <table>\n                                                <tr>\n                                                    <td>\n                                                        <input value=\"1\" type=\"radio\" id=\"ends1\" name=\"ends\" ");
                        // Ends codes: 1 never, 2 after a count, 3 on a date. Never is checked
                        // whenever there is no repeat row; the other two need the stored value, so
                        // the three tests never check two radios at once.
                        if ((((dt.Rows.Count == 0) 
                                    || ((dt.Rows[0]["repeatid"].ToString() == "") 
                                    || (dt.Rows[0]["ends"].ToString() == "1"))))) {
                            __w.Write("checked=\"checked\"");
                        }
                        if ((editable == false)) {
                            __w.Write("disabled");
                        }
                        __w.Write("/>\n                                                    </td>\n                                                    <td>\n                                                        <label for=\"ends1\">");
                        __w.Write(LS.Tr.Do("Never", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</label>\n                                                    </td>\n                                                </tr>\n                                                <tr>\n                                                    <td><input value=\"2\" type=\"radio\" id=\"ends2\" name=\"ends\" ");
                        if ((((dt.Rows.Count > 0) 
                                    && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                    && (dt.Rows[0]["ends"].ToString() == "2"))))) {
                            __w.Write("checked=\"checked\"");
                        }
                        if ((editable == false)) {
                            __w.Write("disabled");
                        }
                        __w.Write("/></td>\n                                                    <td style=\"white-space: nowrap\">\n                                                            <label id=\"ends2label\">\n                                                            <span>");
                        __w.Write(LS.Tr.Do("After", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("&nbsp;</span>\n                                                            <input class=\"stylish\" value=\"");
                        // The occurrence count defaults to 15 for a new or non-repeating event; a
                        // stored DBNull is written through its ToString as an empty value.
                        __w.Write(((dt.Rows.Count > 0) 
                                        && (dt.Rows[0]["repeatid"].ToString() != "")) ? dt.Rows[0]["occurrences"] : "15");
                        __w.Write("\"\n                                                                type=\"text\" class=\"number\" id=\"occurrences\" name=\"occurrences\" style=\"width: 50px;float: none\" ");
                        if ((editable == false)) {
                            __w.Write("disabled");
                        }
                        __w.Write(" /><span>&nbsp;");
                        __w.Write(LS.Tr.Do("occurrences", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</span></label>\n                                                    </td>\n                                                </tr>\n                                                <tr>\n                                                    <td><input value=\"3\" type=\"radio\" id=\"ends3\" name=\"ends\" ");
                        if ((((dt.Rows.Count > 0) 
                                    && ((dt.Rows[0]["repeatid"].ToString() != "") 
                                    && (dt.Rows[0]["ends"].ToString() == "3"))))) {
                            __w.Write("checked=\"checked\"");
                        }
                        if ((editable == false)) {
                            __w.Write("disabled");
                        }
                        __w.Write("/></td>\n                                                    <td style=\"white-space: nowrap\">\n                                                        <label for=\"ends3\">");
                        __w.Write(LS.Tr.Do("On", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("&nbsp;</label>\n                                                        <input class=\"datepicker stylish\" style=\"width: 85px;\" type=\"text\" id=\"repeatenddate\"\n                                                            value=\"");
                        try {
                            // For a new event dt has no rows, so Rows[0] throws
                            // IndexOutOfRangeException; that, or any failure inside the formatting
                            // call, leads to the catch, which writes tomorrow's date in the user's
                            // DateFormat.
                            __w.Write(LS.CF.LicenseActions.FormatDateTime(dt.Rows[0]["repeatenddate"].ToString()));
                        }
                        catch (System.Exception ex) {
                            __w.Write(System.DateTime.Now.AddDays(1).ToString(LS.User.Current().DateFormat));
                        }
                        __w.Write("\"\n                                                            name=\"repeatenddate\" ");
                        if ((editable == false)) {
                            __w.Write("disabled");
                        }
                        __w.Write("/>\n                                                    </td>\n                                                </tr>\n                                            </table>\n                                        </td>\n                                    </tr>\n                                </table>\n                            </div>\n                        </td>\n                        </tr>\n                </table>\n            </td>\n        </tr>\n        <tr>\n            <td><label for=\"public\">");
                        __w.Write(LS.Tr.Do("Visible to all agents", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</label></td>\n            <td>\n                <input id=\"public\" name=\"public\" style=\"margin-left: 0px;\" type=\"checkbox\" ");
                        // Rows[0] is read only when an id is present, where the outer check
                        // guarantees a row; the DBNull test runs first, so the bool cast is not
                        // reached for a DBNull value.
                        if ((((this.Request["id"] != null) 
                                    && ((dt.Rows[0]["public"] != System.DBNull.Value) 
                                    && ((bool)(dt.Rows[0]["public"])))))) {
                            __w.Write("checked=\"checked\" ");
                        }
                        if ((editable == false)) {
                            __w.Write("disabled");
                        }
                        // Agents are picked in a two-pane widget: tabbed pick lists ("My Team
                        // Agents" and "All Agents") on one side and a selected table on the other,
                        // moved between by the page script's click handlers.
                        __w.Write("/>\n            </td>\n        </tr>\n        <tr>\n            <td colspan=\"2\">\n              <div>\n                <div class=\"agents\">\n                  <div class=\"tableMultiselect-wrapper\">\n                    <nav>\n                      <ul >\n                        <li class=\"selectedTab\" data-tabid=\"1\"><a>");
                        __w.Write(LS.Tr.Do("My Team Agents", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</a></li>\n                        <li data-tabid=\"2\"><a>");
                        __w.Write(LS.Tr.Do("All Agents", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</a></li>\n                        </ul>\n                      </nav>\n                    <div id=\"teamAgents\" class=\"tableMultiselect-scroll\" data-tabid=\"1\">\n                      <table class=\"selectable tableMultiselect\">\n                        <thead>\n                          <tr>\n                            <th>");
                        __w.Write(LS.Tr.Do("Agent", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</th>\n                            </tr>\n                          </thead>\n                        <tbody>\n                          ");
                        // editMode marks an existing event. In create mode the current agent is
                        // kept out of both pick lists, because it is pre-placed in the selected
                        // list further down.
                        bool editMode = (this.Request["id"] != null);
                        // Team agents: distinct agents sharing any team with the current agent,
                        // skipping userid -1, and keeping inactive agents only when they are
                        // already assigned to this event.
                        System.Data.DataTable teamAgents = LS.DB.ExecuteDataset("SELECT DISTINCT htblagentteam_1.agentid, htblusers.name, htblagents.active \n                                                    FROM htblagentteam \n                                                    JOIN htblagentteam AS htblagentteam_1 ON htblagentteam.teamid = htblagentteam_1.teamid \n                                                    JOIN htblagents ON htblagentteam_1.agentid = htblagents.agentid\n                                                    JOIN htblusers ON htblusers.userid = htblagents.userid\n                                                    WHERE (htblagentteam.agentid = @agentid) and htblusers.userid <> -1 and (htblagents.active = 1 OR htblagents.agentid IN (SELECT htblscheduleagents.AgentID\n                                                                                                                                                                            FROM htblscheduleagents \n                                                                                                                                                                            WHERE htblscheduleagents.scheduleid = @scheduleid))\n                                                    ORDER BY htblusers.name", LS.DB.NewDBParameter("@agentid", LS.User.Current().AgentId), 
                                LS.DB.NewDBParameter("@scheduleid", this.Request["id"] ?? "0"));
                        System.Collections.IEnumerator enumerator_1 = teamAgents.Rows.GetEnumerator();
                        try {
                            while (enumerator_1.MoveNext()) {
                                System.Data.DataRow teamAgent = ((System.Data.DataRow)(enumerator_1.Current));
                                // A team agent is listed only when no row of agentsDt has its
                                // agentid, so assigned agents appear only in the selected table;
                                // with no assignments All() is true and everyone passes.
                                if (System.Data.DataTableExtensions.AsEnumerable(agentsDt).All(selectedAgent => ((int)(selectedAgent["agentid"])) != ((int)(teamAgent["agentid"])))) {
                                    // In create mode the current agent is skipped; in edit mode it
                                    // is offered like anyone else when it is not yet assigned.
                                    if ((editMode 
                                                || ((int)(teamAgent["agentid"])) != LS.User.Current().AgentId)) {
                                        __w.Write("\n                                        <tr data-id=\"");
                                        __w.Write(teamAgent["agentid"]);
                                        __w.Write("\" class=\"");
                                        // Rows of a non-editable event get the disabled class,
                                        // which both click handlers in the page script check
                                        // before moving a row.
                                        if ((editable == false)) {
                                            __w.Write("disabled");
                                        }
                                        __w.Write("\">\n                                        <td class=\"name\">");
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(teamAgent["name"]));
                                        __w.Write("</td>\n                                        </tr>\n                                        ");
                                    }
                                }
                            }
                        }
                        finally {
                            System.IDisposable disposable = (enumerator_1 as System.IDisposable);
                            if ((disposable != null)) {
                                disposable.Dispose();
                            }
                        }
                        __w.Write("\n                          </tbody>\n                        </table>\n                      </div>\n                    <div id=\"allAgents\" class=\"tableMultiselect-scroll\" data-tabid=\"2\"  style=\"display: none\">\n                      <table class=\"selectable tableMultiselect\">\n                        <thead>\n                          <tr>\n                            <th>");
                        __w.Write(LS.Tr.Do("Agent", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</th>\n                            </tr>\n                          </thead>\n                        <tbody>\n                          ");
                        // All-agents tab: active agents whose Client.ClientID is not -1, taken
                        // from AgentController.GetClonedCachedAgents; the same two exclusions as
                        // the team tab follow.
                        Dictionary<int, LS.Models.Helpdesk.Agent> allAgents = System.Linq.Enumerable.ToDictionary(System.Linq.Enumerable.Where(LS.Controllers.Helpdesk.AgentController.GetClonedCachedAgents().AsEnumerable(), key => (key.Value.Active && (key.Value.Client.ClientID != -1))), key => key.Key, key => key.Value);
                        IEnumerator<LS.Models.Helpdesk.Agent> enumerator_2 = allAgents.Values.GetEnumerator();
                        try {
                            while (enumerator_2.MoveNext()) {
                                LS.Models.Helpdesk.Agent allAgent = enumerator_2.Current;
                                if (System.Data.DataTableExtensions.AsEnumerable(agentsDt).All(selectedAgent => ((int)(selectedAgent["agentid"])) != allAgent.AgentID)) {
                                    if ((editMode 
                                                || (allAgent.AgentID != LS.User.Current().AgentId))) {
                                        __w.Write("\n                                        <tr data-id=\"");
                                        __w.Write(allAgent.AgentID);
                                        __w.Write("\" class=\"");
                                        if ((editable == false)) {
                                            __w.Write("disabled");
                                        }
                                        __w.Write("\">\n                                            <td class=\"name\">");
                                        // The shown name here is the agent's Client.Name, whereas
                                        // the team tab writes the name column from its query.
                                        __w.Write(System.Web.HttpUtility.HtmlEncode(allAgent.Client.Name));
                                        __w.Write("</td>\n                                        </tr>\n                                    ");
                                    }
                                }
                            }
                        }
                        finally {
                            enumerator_2.Dispose();
                        }
                        __w.Write("\n                          </tbody>\n                        </table>\n                      </div>\n                    </div>\n                  <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("img/switch.png\" class=\"swapImage\"/>\n                  <div class=\"tableMultiselect-wrapper\">\n                    <p class=\"selectTitle\" style=\"margin-top: 0\">\n                      ");
                        __w.Write(LS.Tr.Do("Selected", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("\n                     </p>\n                    <div class=\"tableMultiselect-scroll\">\n                      <table class=\"selecteds tableMultiselect\">\n                        <thead>\n                          <tr>\n                            <th>");
                        __w.Write(LS.Tr.Do("Name", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</th>\n                            <th>");
                        __w.Write(LS.Tr.Do("Allow Edit", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</th>\n                            </tr>\n                          </thead>\n                        <tbody>\n                          ");
                        // In edit mode the selected agents are exactly the rows of agentsDt, each
                        // tagged with data-source naming the tabs the row returns to when
                        // deselected.
                        if (editMode) {
                            enumerator_1 = agentsDt.Rows.GetEnumerator();
                            try {
                                while (enumerator_1.MoveNext()) {
                                    System.Data.DataRow agent = ((System.Data.DataRow)(enumerator_1.Current));
                                    string source = "";
                                    // data-source is built as "1," when the agent is in teamAgents
                                    // plus "2" when it is in allAgents, then a trailing comma is
                                    // trimmed. For example, in both gives "1,2", only in the team
                                    // list gives "1", and in neither gives "", so deselecting it
                                    // returns it to no tab.
                                    if (System.Data.DataTableExtensions.AsEnumerable(teamAgents).Any(teamAgent => ((int)(teamAgent["agentid"])) == ((int)(agent["agentid"])))) {
                                        source += "1,";
                                    }
                                    if (System.Linq.Enumerable.Any(allAgents, allAgent => allAgent.Value.AgentID == ((int)(agent["agentid"])))) {
                                        source += "2";
                                    }
                                    source = source.TrimEnd(',');
                                    __w.Write("\n                                    <tr data-id=\"");
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(agent["agentid"]));
                                    __w.Write("\" data-source=\"");
                                    __w.Write(source);
                                    __w.Write("\" class=\"");
                                    if ((editable == false)) {
                                        __w.Write("disabled");
                                    }
                                    // Assigned agents that are no longer active stay listed but
                                    // get the nonActive class, which the style block greys out.
                                    if (((bool)(agent["active"])) == false) {
                                        __w.Write(" nonActive");
                                    }
                                    __w.Write("\">\n                                    <td class=\"name\">");
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(agent["name"]));
                                    __w.Write("</td>\n                                    <td><input type=\'checkbox\' class=\'allowEdit\' ");
                                    // The checkbox mirrors the stored editAllowed flag;
                                    // setMemberValues in the page script reads it back on load
                                    // into the JSON held in #agentsHdn.
                                    if (((bool)(agent["editAllowed"]))) {
                                        this.Response.Write("checked");
                                    }
                                    if ((editable == false)) {
                                        __w.Write(" disabled");
                                    }
                                    __w.Write("/></td>\n                                    </tr>\n                                ");
                                }
                            }
                            finally {
                                System.IDisposable disposable_1 = (enumerator_1 as System.IDisposable);
                                if ((disposable_1 != null)) {
                                    disposable_1.Dispose();
                                }
                            }
                        }
                        else {
                            // Create mode pre-selects the current agent with edit allowed and
                            // data-source "1,2", so removing it puts it back into both tabs even
                            // though neither tab listed it at first.
                            __w.Write("\n                                <tr data-id=\"");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().AgentId));
                            __w.Write("\" data-source=\"1,2\">\n                                    <td class=\"name\">");
                            __w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().Displayname));
                            __w.Write("</td>\n                                    <td><input type=\'checkbox\' class=\'allowEdit\' checked/></td>\n                                </tr>\n                          ");
                        }
                        // agentsHdn starts empty; the script fills it with the JSON of
                        // selectedAgents on load and after every change.
                        __w.Write("\n                          </tbody>\n                        </table>\n                     </div>\n                    </div>\n                  <input type=\"hidden\" id=\"agentsHdn\" name=\"agents\"/>\n                  </div>\n                \n                <div class=\"teams\" style=\"margin-top: 10px;\">\n                  <div class=\"tableMultiselect-wrapper teams\" style=\"vertical-align: top\">\n                    <nav class=\"tableMultiselect\">\n                      <ul >\n                        <li class=\"selectedTab\" data-tabid=\"1\"><a>");
                        __w.Write(LS.Tr.Do("My Teams", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</a></li>\n                        <li data-tabid=\"2\"><a>");
                        __w.Write(LS.Tr.Do("All Teams", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</a></li>\n                        </ul>\n                      </nav>\n                    <div class=\"tableMultiselect-scroll\" data-tabid=\"1\">\n                      <table class=\"selectable tableMultiselect\">\n                        <thead>\n                          <tr>\n                            <th>");
                        __w.Write(LS.Tr.Do("Team", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</th>\n                            </tr>\n                          </thead>\n                        <tbody>\n                          ");
                        // The My Teams tab comes from the current agent's cached Teams ordered by
                        // Name; myTeams is reused below to work out data-source for selected
                        // teams.
                        Dictionary<int, LS.Models.Helpdesk.Team> myTeams = System.Linq.Enumerable.ToDictionary(LS.Controllers.Helpdesk.AgentController.GetCachedAgent(LS.User.Current().AgentId).Teams.OrderBy(key => key.Value.Name), key => key.Key, key => key.Value);
                        IEnumerator<LS.Models.Helpdesk.Team> enumerator_3 = myTeams.Values.GetEnumerator();
                        try {
                            while (enumerator_3.MoveNext()) {
                                LS.Models.Helpdesk.Team team = enumerator_3.Current;
                                // As with agents, a team already in teamsDt is left out of the
                                // pick lists and appears only in the selected table.
                                if (System.Data.DataTableExtensions.AsEnumerable(teamsDt).All(selectedTeam => ((int)(selectedTeam["teamid"])) != team.TeamID)) {
                                    __w.Write("\n                              <tr data-id=\"");
                                    __w.Write(team.TeamID);
                                    __w.Write("\" class=\"");
                                    if ((editable == false)) {
                                        __w.Write("disabled");
                                    }
                                    __w.Write("\">\n                                <td style=\"color: ");
                                    // Each team name is drawn in the team's own colour, encoded
                                    // for the style attribute.
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(team.Color));
                                    __w.Write("\" class=\"name\">");
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(team.GetNameTranslation()));
                                    __w.Write("</td>\n                                </tr>\n                              ");
                                }
                            }
                        }
                        finally {
                            enumerator_3.Dispose();
                        }
                        __w.Write("\n                          </tbody>\n                        </table>\n                      </div>\n                    <div class=\"tableMultiselect-scroll\" data-tabid=\"2\" style=\"display: none\">\n                      <table class=\"selectable tableMultiselect\">\n                        <thead>\n                          <tr>\n                            <th>");
                        __w.Write(LS.Tr.Do("Team", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</th>\n                            </tr>\n                          </thead>\n                        <tbody>\n                          ");
                        // The All Teams tab lists every cached team ordered by Name, minus those
                        // already assigned.
                        Dictionary<int, LS.Models.Helpdesk.Team> allTeams = System.Linq.Enumerable.ToDictionary(LS.Controllers.Helpdesk.TeamController.GetClonedCachedTeams().OrderBy(key => key.Value.Name), key => key.Key, key => key.Value);
                        enumerator_3 = allTeams.Values.GetEnumerator();
                        try {
                            while (enumerator_3.MoveNext()) {
                                LS.Models.Helpdesk.Team team = enumerator_3.Current;
                                if (System.Data.DataTableExtensions.AsEnumerable(teamsDt).All(selectedTeam => ((int)(selectedTeam["teamid"])) != team.TeamID)) {
                                    __w.Write("\n                          <tr data-id=\"");
                                    __w.Write(team.TeamID);
                                    __w.Write("\" class=\"");
                                    if ((editable == false)) {
                                        __w.Write("disabled");
                                    }
                                    __w.Write("\">\n                            <td style=\"color: ");
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(team.Color));
                                    __w.Write("\" class=\"name\">");
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(team.GetNameTranslation()));
                                    __w.Write("</td>\n                            </tr>\n                          ");
                                }
                            }
                        }
                        finally {
                            enumerator_3.Dispose();
                        }
                        __w.Write("\n                          </tbody>\n                        </table>\n                      </div>\n                    </div>\n                  <img src=\"");
                        __w.Write(LS.General.PathPrefix());
                        __w.Write("img/switch.png\" class=\"swapImage\"/>\n                  <div class=\"tableMultiselect-wrapper\">\n                    <div class=\"tableMultiselect-scroll\">\n                      <table class=\"selecteds tableMultiselect\">\n                        <thead>\n                          <tr>\n                            <th>");
                        __w.Write(LS.Tr.Do("Team", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</th>\n                            <th>");
                        __w.Write(LS.Tr.Do("Allow Edit", LS.Tr.TranslationEncoding.HTML));
                        __w.Write("</th>\n                            </tr>\n                          </thead>\n                        <tbody>\n                          ");
                        enumerator_1 = teamsDt.Rows.GetEnumerator();
                        try {
                            while (enumerator_1.MoveNext()) {
                                System.Data.DataRow team = ((System.Data.DataRow)(enumerator_1.Current));
                                // Selected team rows are written only in edit mode; in create mode
                                // the loop still runs but writes nothing.
                                if (editMode) {
                                    string source = "";
                                    // Same data-source scheme as for agents: "1," when the team is
                                    // in myTeams and "2" when in allTeams, e.g. a team in both
                                    // gives "1,2".
                                    if (myTeams.ContainsKey(((int)(team["teamid"])))) {
                                        source += "1,";
                                    }
                                    if (System.Linq.Enumerable.Any(allTeams, allTeam => allTeam.Value.TeamID == ((int)(team["teamid"])))) {
                                        source += "2";
                                    }
                                    source = source.TrimEnd(',');
                                    __w.Write("\n                                <tr data-id=\"");
                                    __w.Write(team["teamid"]);
                                    __w.Write("\" data-source=\"");
                                    __w.Write(source);
                                    __w.Write("\" class=\"");
                                    if ((editable == false)) {
                                        __w.Write("disabled");
                                    }
                                    __w.Write("\">\n                                <td style=\"color: ");
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(team["color"]));
                                    __w.Write("\" class=\"name\">");
                                    __w.Write(team["teamname"]);
                                    __w.Write("</td>\n                                <td><input type=\'checkbox\' class=\'allowEdit\' ");
                                    // The team's allow-edit checkbox mirrors the stored
                                    // editAllowed flag, and setMemberValues copies it into
                                    // selectedTeams on load.
                                    if (((bool)(team["editAllowed"]))) {
                                        this.Response.Write("checked");
                                    }
                                    if ((editable == false)) {
                                        __w.Write(" disabled");
                                    }
                                    __w.Write("/></td>\n                                </tr>\n                                ");
                                }
                            }
                        }
                        finally {
                            System.IDisposable disposable_2 = (enumerator_1 as System.IDisposable);
                            if ((disposable_2 != null)) {
                                disposable_2.Dispose();
                            }
                        }
                        // The hidden delete field stays "false" until the delete confirmation in
                        // the page script sets it to "true"; ticketid holds the tid request value
                        // when there is one and is blank otherwise.
                        __w.Write("\n                          </tbody>\n                        </table>\n                     </div>\n                    </div>\n                  <input type=\"hidden\" id=\"teamsHdn\" name=\"teams\"/>\n                  </div>\n                </div>            </td>\n        </tr>\n    </table>\n    <input type=\"hidden\" id=\"delete\" name=\"delete\" value=\"false\" />\n    <input type=\"hidden\" id=\"ticketid\" name=\"ticketid\" value=\"");
                        if ((this.Request["tid"] != null)) {
                            // HtmlAttributeEncode is used because the value sits inside a
                            // double-quoted attribute; the ticket picker script later overwrites
                            // it with the chosen id, or with -1 on removal.
                            this.Response.Write(System.Web.HttpUtility.HtmlAttributeEncode(this.Request["tid"]));
                        }
                        __w.Write("\" />\n");
                        // Returning here skips the deleted-event script, which is therefore
                        // reached only when an id was given and dt came back empty.
                        return;
                    }
                }
            }
            __w.Write("\n   <script>\n       $(document).ready(function () {\n           CustomAlert(\'");
            __w.Write(LS.Tr.Do("This event seems to have been deleted", LS.Tr.TranslationEncoding.Script));
            // Destroying and removing #DialogLoader closes the dialog that was loading this form,
            // after an error alert saying the event seems deleted.
            __w.Write(".\', \'Error\', \'error\');\n           $(\'#DialogLoader\').dialog(\"destroy\");\n           $(\'#DialogLoader\').remove();\n       });\n   </script>\n");
        }

        /// <summary>
        /// Builds the page's control tree once per request: page-wide settings, then the form as
        /// the only parsed child, then the render delegate that takes over the page's output.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(calendar_calendaractions_aspx @__ctrl) {
            // View state and event validation are turned off for the whole page, and the response
            // encoding is set to UTF-8.
            @__ctrl.EnableViewState = false;
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableEventValidation = false;
            // Culture is initialised before the form is built, so anything built afterwards sees
            // the chosen culture.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.__BuildControlfrmScheduleEvent();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The form becomes the page's first child, which __Render__control1 relies on when it
            // renders Controls[0].
            @__parser.AddParsedSubObject(@__ctrl1);
            // From here on the page writes its output through __Render__control1 instead of
            // rendering its children in order.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }

        /// <summary>
        /// Page-level render: sets caching headers on every request, then writes output only for a
        /// non-postback request whose action is scheduleinfo or cloneevent; any other action or a
        /// postback gives an empty body. The output is a script block, a style block and finally
        /// the form.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.Response.BufferOutput = true;
            this.Response.CacheControl = "no-cache";
            // Expires -1 together with the no-cache header tells clients not to reuse this markup,
            // so each opening of the dialog fetches current event data.
            this.Response.Expires = -1;
            if ((this.IsPostBack == false)) {

                if (this.Request["action"] == "scheduleinfo" || this.Request["action"] == "cloneevent")
                {
                    // The editable flag is worked out again here, from the same cached event,
                    // because this method decides whether the script hides the OK button; it has
                    // to match the flag used in the form.
                    bool editable = true;

                    if (this.Request["id"] != null)
                    {
                        LS.Models.Helpdesk.Event ev = LS.Controllers.Helpdesk.EventController.GetCachedEvent(int.Parse(this.Request["id"]));
                        editable = LS.Controllers.Helpdesk.EventController.IsEventEditable(ev);
                    }

            __w.Write("\n<script type=\"text/javascript\">\n    ");
            // A deleted event is reported only for scheduleinfo; cloneevent and requests without
            // an id go straight to the full script. GetCachedEvent is called again with int.Parse
            // on the same id.
            if (((string.IsNullOrEmpty(this.Request["id"]) == false) 
                        && ((this.Request["action"] == "scheduleinfo") 
                        && LS.Controllers.Helpdesk.EventController.GetCachedEvent(int.Parse(this.Request["id"])).Deleted))) {
                // Removes the calendar entry whose data-id matches the event, then shows an info
                // alert and closes the dialog.
                __w.Write("\n        $(document).ready(function () {\n            $(\'.fc-event-inner[data-id=\"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["id"]));
                __w.Write("\"]\').parent().remove();\n            CustomAlert(\'");
                __w.Write(LS.Strings.UCaseFirst(LS.Tr.Do("this event has been deleted", LS.Tr.TranslationEncoding.Script)));
                __w.Write(".\', \'Info\', \'info\');\n            $(\"#DialogLoader\").dialog(\'close\');\n            $(\"#DialogLoader\").remove();\n        });  \n    ");
            }
            else {
                // Full dialog script. Handlers are bound on document with off before each on, so
                // opening the dialog again in the same page does not stack duplicate handlers.
                // selectedAgents and selectedTeams hold {id, editAllowed} entries keyed by id, and
                // each change rewrites the matching hidden field with JSON.stringify of the whole
                // object.
                __w.Write("\n\n        var selectedAgents = new Object();\n        var selectedTeams = new Object();\n        var starttime = \'00:00\';\n\n        $(document).off(\'click\', \'#deleteevent\');\n        $(document).on(\'click\', \'#deleteevent\', function (e) {\n            e.preventDefault();\n            CustomConfirmdialog(htmlEncode(\'");
                __w.Write(LS.Tr.Do("Are you sure", LS.Tr.TranslationEncoding.Script));
                // A confirmed delete sets the hidden delete field to true and clicks the first
                // button in the dialog's button set, so the delete request travels with the form's
                // other values.
                __w.Write("?\'), function (data) {\n                if (data) {\n                    $(\'#delete\').val(\'true\');\n                    $(\'#DialogLoader\').next().find(\'.ui-dialog-buttonset button:nth-child(1)\').click();\n                }\n                else return false;\n            });\n        });\n\n        $(document).ready(function () {\n            $(\'#occurrences\').numeric();\n            $(\".time\").LSTimePicker();\n            $(\"#frmScheduleEvent .datepicker\").datepicker({ dateFormat: \'");
                // The datepickers take the user's JDateFormat and Firstdayofweek, so the
                // client-side format matches the DateFormat used for the server-rendered values.
                __w.Write(LS.User.Current().JDateFormat);
                __w.Write("\', firstDay: \'");
                __w.Write(LS.User.Current().Firstdayofweek);
                // On load the script disables the time boxes when all-day is checked, then runs
                // repeatChange, repeattypeChange and setSummary so visibility and the summary
                // match the server-rendered state. starttime is recorded for the start-time
                // handler.
                __w.Write("\' });\n            if ($(\'#alllday\').prop(\'checked\')) {\n                $(\'#txtStart\').attr(\'disabled\', true);\n                $(\'#txtEnd\').attr(\'disabled\', true);\n            }\n        \n            repeatChange();\n            repeattypeChange();\n            setSummary();\n            $(\"#repeatenddate\").on(\'click\', function () {\n                $(\"#ends3\").attr(\'checked\', \'checked\');\n            });\n\n            $(\'#reminder\').LSSlimSelect(false);\n            $(\'#type\').LSSlimSelect(false);\n\n            starttime = $(\'#txtStart\').val();\n\n            ");
                if ((editable == false)) {
                    // Non-editable events lose the OK button and Cancel is relabelled with the
                    // "Ok" text; enableEdit reverses both.
                    __w.Write(" \n                $(\"#dialogOK\").hide();\n                $(\"#dialogCancel\").find(\".ui-button-text\").text(\'");
                    __w.Write(LS.Tr.Do("Ok", LS.Tr.TranslationEncoding.Script));
                    __w.Write("\');\n            ");
                }
                // setMemberValues runs last in the ready handler, copying the server-rendered
                // selected rows into selectedAgents and selectedTeams, so the hidden fields are
                // filled even when the user changes nothing. The occurrences handler raises any
                // value below 1 to 1.
                __w.Write("\n\n            setMemberValues();\n        });\n\n        $(document).off(\'change\', \'#repeat\');\n        $(document).on(\'change\', \'#repeat\', function () {\n            repeatChange();\n        });\n\n        $(document).off(\'change\', \'#occurrences\');\n        $(document).on(\'change\', \'#occurrences\', function () {\n            if (parseInt($(this).val()) < 1) {\n                $(this).val(1);\n            }\n        });\n\n        $(document).off(\'change\', \'#alllday\');\n        $(document).on(\'change\', \'#alllday\', function () {\n            if ($(this).prop(\'checked\')) {\n                $(\'#txtStart\').attr(\'disabled\', true);\n                $(\'#txtEnd\').attr(\'disabled\', true);\n            }\n            else {\n                $(\'#txtStart\').attr(\'disabled\', false);\n                $(\'#txtEnd\').attr(\'disabled\', false);\n            }\n        });\n\n        $(document).off(\'change\', \'#repeat\');\n        $(document).on(\'change\', \'#repeat\', function () {\n            repeatChange();\n        });\n\n        function repeatChange() {\n            if ($(\'#repeat\').prop(\'checked\')) {\n                $(\'#repeatdiv\').show();\n            }\n            else {\n                $(\'#repeatdiv\').hide();\n            }\n        }\n\n        $(document).off(\'change\', \'#repeattype\');\n        $(document).on(\'change\', \'#repeattype\', function () {\n            repeattypeChange();\n        });\n\n        function repeattypeChange() {\n            var rt = \'");
                __w.Write(LS.Tr.Do("days", LS.Tr.TranslationEncoding.Script));
                // repeattypeChange: the unit word is the days text by default and the weeks,
                // months or years text for types 2, 3 and 4. Weekly shows the weekday row, monthly
                // shows the repeat-by row and leaves the two day rows to repeatbyChange, and the
                // others hide all three.
                __w.Write("\';\n            switch ($(\'#repeattype\').val()) {\n            case \'2\': rt = \'");
                __w.Write(LS.Tr.Do("weeks", LS.Tr.TranslationEncoding.Script));
                __w.Write("\'; $(\'#weekdayslist\').show(); $(\'#repeatbytr\').hide(); $(\'#repeatamounttr\').show(); $(\'#monthdaytr\').hide(); $(\'#monthweekdaytr\').hide(); break;\n            case \'3\': rt = \'");
                __w.Write(LS.Tr.Do("months", LS.Tr.TranslationEncoding.Script));
                __w.Write("\'; $(\'#weekdayslist\').hide(); $(\'#repeatbytr\').show(); $(\'#repeatamounttr\').show(); repeatbyChange(); break;\n            case \'4\': rt = \'");
                __w.Write(LS.Tr.Do("years", LS.Tr.TranslationEncoding.Script));
                // setSummary builds the text in #repeatsummary. An amount of 1 gives the plain
                // frequency text such as the "Daily" text; any other amount gives the "Every"
                // text, the number and the unit, so amount 3 with weekly gives the "Every" text,
                // then 3, then the "weeks on" text.
                __w.Write("\'; $(\'#weekdayslist\').hide(); $(\'#repeatbytr\').hide(); $(\'#repeatamounttr\').show(); $(\'#monthdaytr\').hide(); $(\'#monthweekdaytr\').hide(); break; \n            default: $(\'#weekdayslist\').hide(); $(\'#repeatbytr\').hide(); $(\'#repeatamounttr\').show(); $(\'#monthdaytr\').hide(); $(\'#monthweekdaytr\').hide(); break;\n            }\n            $(\'#repeatamount\').text(rt);\n        }\n\n        $(document).off(\'change\', \'#repeatby1, #repeatby2\');\n        $(document).on(\'change\', \'#repeatby1, #repeatby2\', function () {\n            repeatbyChange();\n        });\n\n        function repeatbyChange() {\n            if ($(\'#repeatby2\').prop(\'checked\')) {\n                $(\'#monthdaytr\').show();\n                $(\'#monthweekdaytr\').hide();\n            }\n            else {\n                $(\'#monthdaytr\').hide();\n                $(\'#monthweekdaytr\').show();\n            }\n        }\n\n        $(document).off(\'click\', \'#ends2label\');\n        $(document).on(\'click\', \'#ends2label\', function () { $(\'#ends2\').trigger(\'click\'); });\n\n        $(document).off(\'change\', \'#frmScheduleEvent input, #frmScheduleEvent select\');\n        $(document).on(\'change\', \'#frmScheduleEvent input, #frmScheduleEvent select\', function () {\n            setSummary();\n        });\n\n        function setSummary() {\n            var summary = \'\';\n            if ($(\'#amount\').val() == \'1\') {\n                switch ($(\'#repeattype\').val()) {\n                case \'2\': summary = \'");
                __w.Write(LS.Tr.Do("Weekly on", LS.Tr.TranslationEncoding.Script));
                __w.Write(" \'; break;\n                case \'3\': summary = \'");
                __w.Write(LS.Tr.Do("Monthly", LS.Tr.TranslationEncoding.Script));
                __w.Write(" \'; break;\n                case \'4\': summary = \'");
                __w.Write(LS.Tr.Do("Yearly", LS.Tr.TranslationEncoding.Script));
                __w.Write(" \'; break;\n                default: summary = \'");
                __w.Write(LS.Tr.Do("Daily", LS.Tr.TranslationEncoding.Script));
                __w.Write(" \'; break;\n                }\n            }\n            else {\n                summary = \'");
                __w.Write(LS.Tr.Do("Every", LS.Tr.TranslationEncoding.Script));
                __w.Write(" \' + $(\'#amount\').val() + \' \';\n                switch ($(\'#repeattype\').val()) {\n                case \'2\': summary += \'");
                __w.Write(LS.Tr.Do("weeks on", LS.Tr.TranslationEncoding.Script));
                __w.Write(" \'; break;\n                case \'3\': summary += \'");
                __w.Write(LS.Tr.Do("months", LS.Tr.TranslationEncoding.Script));
                __w.Write(" \'; break;\n                case \'4\': summary += \'");
                __w.Write(LS.Tr.Do("years", LS.Tr.TranslationEncoding.Script));
                __w.Write(" \'; break;\n                default: summary += \'");
                __w.Write(LS.Tr.Do("days", LS.Tr.TranslationEncoding.Script));
                // Weekly summaries list the checked weekdays joined by ", "; no box checked or all
                // seven checked both give the "all days" text instead, so Monday plus Friday gives
                // the Monday and Friday texts joined by a comma.
                __w.Write(" \'; break;\n                }\n            }\n\n            if ($(\'#repeattype\').val() == \'2\') {\n                var weekdays = \'\';\n                var dayscount = 0;\n                $(\'#weekdayslist input:checked\').each(function () {\n                    if (weekdays != \'\') weekdays += \', \';\n                    switch ($(this).attr(\'id\')) {\n                    case \'weekday1\': weekdays += \'");
                __w.Write(LS.Tr.Do("Monday", LS.Tr.TranslationEncoding.Script));
                __w.Write("\'; break;\n                    case \'weekday2\': weekdays += \'");
                __w.Write(LS.Tr.Do("Tuesday", LS.Tr.TranslationEncoding.Script));
                __w.Write("\'; break;\n                    case \'weekday3\': weekdays += \'");
                __w.Write(LS.Tr.Do("Wednesday", LS.Tr.TranslationEncoding.Script));
                __w.Write("\'; break;\n                    case \'weekday4\': weekdays += \'");
                __w.Write(LS.Tr.Do("Thursday", LS.Tr.TranslationEncoding.Script));
                __w.Write("\'; break;\n                    case \'weekday5\': weekdays += \'");
                __w.Write(LS.Tr.Do("Friday", LS.Tr.TranslationEncoding.Script));
                __w.Write("\'; break;\n                    case \'weekday6\': weekdays += \'");
                __w.Write(LS.Tr.Do("Saturday", LS.Tr.TranslationEncoding.Script));
                __w.Write("\'; break;\n                    case \'weekday7\': weekdays += \'");
                __w.Write(LS.Tr.Do("Sunday", LS.Tr.TranslationEncoding.Script));
                __w.Write("\'; break;\n                    }\n                    dayscount++;\n                });\n                if (weekdays == \'\' || dayscount == 7) summary += \'");
                __w.Write(LS.Tr.Do("all days", LS.Tr.TranslationEncoding.Script));
                // Monthly summaries use the texts of the selected ordinal and weekday options for
                // the day-of-week form, such as the Third and Tuesday option texts, or the "on
                // day" text plus the day number for the day-of-month form.
                __w.Write(" \';\n                else summary += weekdays + \' \';\n            }\n            else if ($(\'#repeattype\').val() == \'3\') {\n                if ($(\'#repeatby1\').prop(\'checked\')) {\n                    summary += \'");
                __w.Write(LS.Tr.Do("on the ", LS.Tr.TranslationEncoding.Script));
                __w.Write("\' + $(\'#monthweekday option:selected\').text() + \' \' + $(\'#monthweekdayday option:selected\').text();\n                }\n                else {\n                    summary += \'");
                __w.Write(LS.Tr.Do("on day", LS.Tr.TranslationEncoding.Script));
                // The ends choice adds a suffix: after a count gives ", " plus the count and the
                // "times" text, and an end date gives ", " plus the "until" text and the date;
                // Never adds nothing.
                __w.Write(" \' + $(\'#monthday\').val();\n                }\n            }\n\n            if ($(\'#ends2\').prop(\'checked\')) summary += \', \' + $(\'#occurrences\').val() + \' ");
                __w.Write(LS.Tr.Do("times", LS.Tr.TranslationEncoding.Script));
                __w.Write("\';\n            else if ($(\'#ends3\').prop(\'checked\')) summary += \', ");
                __w.Write(LS.Tr.Do("until", LS.Tr.TranslationEncoding.Script));
                // The ticket picker opens a dialog loaded from HelpdeskActions2.aspx with
                // action=selectticketforevent and parses its JSON reply. On success
                // AddedRows[0][0] is taken as the ticket id and AddedRows[0][1] as its subject;
                // the cell is rebuilt with a link plus Remove and Change, and #ticketid gets the
                // id.
                __w.Write(" \' + $(\'#repeatenddate\').val();\n\n            $(\'#repeatsummary\').text(summary);\n        }\n\n        $(document).off(\'click\', \'#changescheduleticket\');\n        $(document).on(\'click\', \'#changescheduleticket\', function (e) {\n            e.preventDefault();\n            StandardAppendDialog(\'");
                __w.Write(LS.General.PathPrefix());
                __w.Write("helpdesk/HelpdeskActions2.aspx?action=selectticketforevent\', \'");
                __w.Write(LS.Tr.Do("Select ticket", LS.Tr.TranslationEncoding.Script));
                __w.Write("\', function (data) {\n                data = JSON.parse(data);\n                if (data.Error) CustomAlert(data.Emsg, \'Error\', \'error\');\n                else {\n                    var row = \'<a href=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("helpdesk/Ticket.aspx?tid=\' + data.AddedRows[0][0] + \'\" ");
                // For a new event the rebuilt ticket link opens in a new window, so following it
                // does not leave the page holding the unsaved dialog.
                if ((this.Request["id"] == null)) {
                    this.Response.Write("target=\"_blank\"");
                }
                __w.Write(" style=\"white-space: normal;\">#\' + data.AddedRows[0][0] + \':&nbsp;\' + data.AddedRows[0][1] + \'</a><br/>\';\n                    row += \'<a href=\"#\" id=\"deletescheduleticket\" class=\"btn\" style=\"margin-top: 5px; margin-right: 5px;\"><img align=\"absbottom\" alt=\"\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/>&nbsp;Remove</a>\';\n                    row += \'<a href=\"#\" id=\"changescheduleticket\" class=\"btn\" style=\"margin-top: 5px;\"><img align=\"absbottom\" alt=\"\" src=\"");
                __w.Write(LS.General.PathPrefix());
                __w.Write("images/page_edit.png\" width=\"16\" height=\"16\"/>&nbsp;Change</a>\';\n                    $(\'#scheduletickettd\').html(row);\n                    $(\'#ticketid\').val(data.AddedRows[0][0]);\n                }\n            });\n        });\n\n        $(document).off(\'click\', \'#deletescheduleticket\');\n        $(document).on(\'click\', \'#deletescheduleticket\', function (e) {\n            e.preventDefault();\n            $(\'#scheduletickettd\').html(\'<a href=\"#\" id=\"changescheduleticket\" class=\"btn\"><img align=\"absbottom\" alt=\"\" src=\"");
                __w.Write(LS.General.PathPrefix());
                // When start and end are on the same date, moving the start shifts the end by the
                // same amount. Example: starttime 09:00, end 10:00, new start 09:45 gives hours 10
                // + (9 - 9) = 10 and minutes 0 + (45 - 0) = 45, so 10:45. Minutes above 59 carry
                // into the hour, negative minutes borrow from it, an end hour not after the start
                // hour becomes start hour plus 1, and anything past 23 is clamped to 23:59.
                __w.Write("images/page_edit.png\" width=\"16\" height=\"16\"/>&nbsp;Select</a>\');\n            $(\'#ticketid\').val(-1);\n        });\n\n        $(document).off(\'change\', \'#txtStart\');\n        $(document).on(\'change\', \'#txtStart\', function () {\n            if ($(\'#startdate\').val() == $(\'#enddate\').val()) {\n                var diff1 = parseInt($(\'#txtEnd\').val().split(\':\')[0]) + (parseInt($(this).val().split(\':\')[0]) - parseInt(starttime.split(\':\')[0]));\n                var diff2 = parseInt($(\'#txtEnd\').val().split(\':\')[1]) + (parseInt($(this).val().split(\':\')[1]) - parseInt(starttime.split(\':\')[1]));\n                if (diff1 <= parseInt($(\'#txtStart\').val().split(\':\')[0])) diff1 = parseInt($(\'#txtStart\').val().split(\':\')[0]) + 1;\n                if (diff2 > 59) { diff1++; diff2 -= 60; }\n                if (diff2 < 0) { diff2 += 60; diff1 = diff1 == 0 ? 0 : diff1 - 1; }\n                if (diff1 > 23) { diff1 = 23; diff2 = 59; }\n                $(\'#txtEnd\').val((diff1.toString().length == 1 ? \'0\' : \'\') + diff1 + \':\' + (diff2.toString().length == 1 ? \'0\' : \'\') + diff2);\n                $(\"#txtEnd\").LSTimePicker();\n                starttime = $(\'#txtStart\').val();\n            }\n        });\n\n        $(document).off(\'change\', \'#startdate\');\n        $(document).on(\'change\', \'#startdate\', function () {\n            if (jQuery.datepicker.parseDate(\'");
                __w.Write(LS.User.Current().JDateFormat);
                // If the start date moves past the end date, the end date is set equal to the
                // start date; both are parsed with the same JDateFormat before comparing.
                __w.Write("\', $(\'#startdate\').val()) > jQuery.datepicker.parseDate(\'");
                __w.Write(LS.User.Current().JDateFormat);
                __w.Write("\', $(\'#enddate\').val())) {\n                $(\'#enddate\').val($(\'#startdate\').val());\n                $(\"#enddate\").datepicker({ dateFormat: \'");
                __w.Write(LS.User.Current().JDateFormat);
                __w.Write("\', firstDay: \'");
                __w.Write(LS.User.Current().Firstdayofweek);
                // Picking a row appends an allow-edit cell (checked for agents, unchecked for
                // teams), records in data-source every tab that held the same id, moves the row to
                // the selected table, sorts it by comparing the name cells' HTML as strings, and
                // removes the id from all pick lists. Deselecting clones the row back into each
                // tab named in data-source and re-sorts. addAgent defaults editAllowed to true and
                // addTeam to false, so agent 12 gives {"12":{"id":12,"editAllowed":true}}.
                __w.Write("\' });\n            }\n        });\n\n        $(document).off(\"click\",\".agents .selectable > tbody > tr\");\n        $(document).on(\"click\",\".agents .selectable > tbody > tr\", function() {\n            if(!$(this).is(\".disabled\")){\n                var selectedTable = $(\".agents .selecteds\");\n                var selectableTable = $(\".agents .selectable\");\n                var row = $(this);\n                var id = $(this).data(\"id\");\n\n                $(this).append(\"<td><input type=\'checkbox\' class=\'allowEdit\' checked/></td>\");\n\n                //remember from where the row came from\n                var sources=\"\";\n                $.each(selectableTable, function() {\n                    if($(this).find(\"tr[data-id=\'\"+id+\"\']\").length != 0) {\n                        if(sources != \"\") sources += \",\";\n                        sources += $(this).parents(\".tableMultiselect-scroll\").data(\"tabid\");\n                    }\n                });\n                row.data(\"source\",sources);\n\n                selectedTable.find(\"tbody\").append($(this));\n\n                var agentRows = selectedTable.find(\"tbody tr\");\n                agentRows.sort(function(a,b){\n\t                var aName = $(a).find(\"td.name\").html(),\n\t\t                bName = $(b).find(\"td.name\").html();\n\n\t                if(aName > bName) {\n\t\t                return 1;\n\t                }\n\t                if(aName < bName) {\n\t\t                return -1;\n\t                }\n\t                return 0;\n                });\n                agentRows.detach().appendTo(selectedTable);\n\n                selectableTable.find(\"tr[data-id=\'\"+id+\"\']\").remove();\n                addAgent(id);\n            }\n        });\n\n        $(document).off(\"click\",\".agents .selecteds > tbody > tr\");\n        $(document).on(\"click\",\".agents .selecteds > tbody > tr\", function() {\n            if(!$(this).is(\".disabled\")){\n                var selectableTable = $(\".agents .selectable\");\n                var row = $(this);\n                row.find(\"input\").parent().remove();\n\n                var source = row.data(\"source\").toString().split(\",\");\n                $.each(selectableTable, function() {\n                    var tabid = $(this).parents(\".tableMultiselect-scroll\").data(\"tabid\").toString();\n                    if($.inArray(tabid, source) != -1){\n                        $(this).append(row.clone().data(\"source\",\"\"));\n                        var agentRows = $(this).find(\"tbody tr\");\n                        agentRows.sort(function(a,b){\n\t                        var aName = $(a).find(\"td.name\").html(),\n\t\t                        bName = $(b).find(\"td.name\").html();\n\n\t                        if(aName > bName) {\n\t\t                        return 1;\n\t                        }\n\t                        if(aName < bName) {\n\t\t                        return -1;\n\t                        }\n\t                        return 0;\n                        });\n\n                        agentRows.detach().appendTo($(this));\n                    }\n                });\n\n                $(this).remove();\n                removeAgent($(this).data(\"id\"));\n            }\n        });\n\n        $(document).on(\"click\", \".agents .selecteds > tbody > tr td:last-child\", function (ev) {\n            ev.stopPropagation();\n        });\n\n        $(document).off(\"click\",\".agents .selecteds input.allowEdit\");\n        $(document).on(\"click\",\".agents .selecteds input.allowEdit\", function(e) {\n            e.stopPropagation();\n            var row = $(this).parents(\"tr\").first();\n            allowAgentEdit(row.data(\"id\"), $(this).is(\":checked\"));\n        });\n\n        function addAgent(id, editAllowed) {\n            if(editAllowed == undefined) editAllowed = true;\n            selectedAgents[id] = { id: parseInt(id), editAllowed: editAllowed };      \n            $(\"#agentsHdn\").val(JSON.stringify(selectedAgents));\n        }\n\n        function removeAgent(id) {\n            delete selectedAgents[id];      \n            $(\"#agentsHdn\").val(JSON.stringify(selectedAgents));\n        }\n\n        function allowAgentEdit(id, allowed) {\n            selectedAgents[id].editAllowed = allowed;    \n            $(\"#agentsHdn\").val(JSON.stringify(selectedAgents));\n        }\n\n        $(document).off(\"click\",\".teams .selectable > tbody > tr\");\n        $(document).on(\"click\",\".teams .selectable > tbody > tr\", function() {\n            if(!$(this).is(\".disabled\")){\n                var row = $(this);\n                var id = row.data(\"id\");\n                var selectedTable = $(\".teams .selecteds\");\n                var selectableTable = $(\".teams .selectable\");\n                $(this).append(\"<td><input type=\'checkbox\' class=\'allowEdit\'/></td>\");\n\n                //remember from where the row came from\n                var sources=\"\";\n                $.each(selectableTable, function() {\n                    if($(this).find(\"tr[data-id=\'\"+id+\"\']\").length != 0) {\n                        if(sources != \"\") sources += \",\";\n                        sources += $(this).parents(\".tableMultiselect-scroll\").data(\"tabid\");\n                    }\n                });\n                row.data(\"source\",sources);\n\n                selectedTable.find(\"tbody\").append(row);\n\n                var teamRows = selectedTable.find(\"tbody tr\");\n\n                //sort\n                teamRows.sort(function(a,b){\n\t                var aName = $(a).find(\"td.name\").html(),\n\t\t                bName = $(b).find(\"td.name\").html();\n\n\t                if(aName > bName) {\n\t\t                return 1;\n\t                }\n\t                if(aName < bName) {\n\t\t                return -1;\n\t                }\n\t                return 0;\n                });\n                teamRows.detach().appendTo(selectedTable);\n\n                selectableTable.find(\"tr[data-id=\'\"+id+\"\']\").remove();\n                addTeam(id);\n            }\n        });\n\n        $(document).off(\"click\",\".teams .selecteds > tbody > tr\");\n        $(document).on(\"click\",\".teams .selecteds > tbody > tr\", function() {\n            if(!$(this).is(\".disabled\")){\n                var row = $(this);\n                var selectableTable = $(\".teams .selectable\");\n                $(this).find(\"input\").parent().remove();\n                var source = row.data(\"source\").toString().split(\",\");\n                $.each(selectableTable, function() {\n                    var tabid = $(this).parents(\".tableMultiselect-scroll\").data(\"tabid\").toString();\n                    if($.inArray(tabid, source) != -1){\n                        $(this).append(row.clone().data(\"source\",\"\"));\n                        var teamRows = $(this).find(\"tbody tr\");\n\n                        //sort\n                        teamRows.sort(function(a,b){\n\t                        var aName = $(a).find(\"td.name\").html(),\n\t\t                        bName = $(b).find(\"td.name\").html();\n\n\t                        if(aName > bName) {\n\t\t                        return 1;\n\t                        }\n\t                        if(aName < bName) {\n\t\t                        return -1;\n\t                        }\n\t                        return 0;\n                        });\n                        teamRows.detach().appendTo($(this));\n                    }\n                });\n                $(this).remove();\n                removeTeam($(this).data(\"id\"));\n            }\n        });\n\n        $(document).on(\"click\", \".teams .selecteds > tbody > tr td:last-child\", function (ev) {\n            ev.stopPropagation();\n        });\n\n        $(document).off(\"click\",\".teams .selecteds input.allowEdit\");\n        $(document).on(\"click\",\".teams .selecteds input.allowEdit\", function(e) {\n            e.stopPropagation();\n            var row = $(this).parents(\"tr\").first();\n            allowTeamEdit(row.data(\"id\"), $(this).is(\":checked\"));\n        });\n\n        function addTeam(id, editAllowed) {\n            if(editAllowed == undefined) editAllowed = false;\n            selectedTeams[id] = { id: parseInt(id), editAllowed: editAllowed };      \n            $(\"#teamsHdn\").val(JSON.stringify(selectedTeams));\n        }\n\n        function removeTeam(id) {\n            delete selectedTeams[id];      \n            $(\"#teamsHdn\").val(JSON.stringify(selectedTeams));\n        }\n\n        function allowTeamEdit(id, allowed) {\n            selectedTeams[id].editAllowed = allowed;    \n            $(\"#teamsHdn\").val(JSON.stringify(selectedTeams));\n        }\n\n        $(document).off(\"click\", \"nav li\");\n        $(document).on(\"click\", \"nav li\", function() {\n            switchTabs($(this));\n        });\n\n        $(document).on(\"click\", \"#makeMeCreator\", function (e) {\n            e.preventDefault();\n            var eventid = $(this).data(\"eventid\");\n            var dit = $(this);\n            $.post(\"");
                __w.Write(LS.General.PathPrefix());
                // Take-ownership posts action=makemecreator and the event id to this same page;
                // after the post succeeds it calls renderCalendar, and its callback removes the
                // button, shows the current user's encoded display name as owner, re-enables
                // editing and calls removeEventNotification for the event.
                __w.Write("Calendar/CalendarActions.aspx?action=makemecreator&eventid=\" + eventid, function () {\n                renderCalendar(undefined, function () {\n                    dit.remove();\n                    $(\"#creatorCell\").text(\"");
                __w.Write(System.Web.HttpUtility.HtmlEncode(LS.User.Current().Displayname));
                __w.Write("\");\n                    enableEdit();\n                    removeEventNotification(eventid);\n                });\n            });\n        });\n\n        function enableEdit() {\n            $(\"#dialogOK\").show();\n            $(\"#dialogCancel\").find(\".ui-button-text\").text(\'");
                __w.Write(LS.Tr.Do("Cancel", LS.Tr.TranslationEncoding.Script));
                // enableEdit undoes every read-only marker the server wrote: it shows OK, relabels
                // Cancel, enables inputs, textareas and selects, clears the disabled class on the
                // ticket button and picker rows, and shows the delete button. switchTabs shows
                // only the scroll pane whose data-tabid matches the clicked tab.
                __w.Write("\');\n            $(\"input, textarea\").prop(\"disabled\", false);\n            $(\"select\").attr(\'disabled\', false).LSSlimSelect(false);\n            $(\"#changescheduleticket\").removeClass(\"disabled\");\n            $(\".agents table.selectable tr, .agents table.selecteds tr, .teams table.selectable tr, .teams table.selecteds tr\").removeClass(\"disabled\");\n            $(\"#deleteevent\").show();\n        }\n\n        function switchTabs(selected) {\n            selected.parent().find(\"li\").removeClass(\"selectedTab\");\n            selected.addClass(\"selectedTab\");\n            var views = selected.parents(\"nav\").siblings(\".tableMultiselect-scroll\");\n            views.hide();\n            views.filter(\"[data-tabid=\'\"+selected.data(\"tabid\")+\"\']\").show();\n        }\n\n        function setMemberValues() {\n            var agentSelected = $(\".agents .selecteds\");\n            var teamSelected = $(\".teams .selecteds\");\n\n            $.each(agentSelected.find(\"tbody tr\"),function() {\n                var editAllowed = $(this).find(\"input.allowEdit\").is(\":checked\");\n                var id = $(this).data(\"id\");\n                addAgent(id,editAllowed);\n            });\n\n            $.each(teamSelected.find(\"tbody tr\"),function() {\n                var editAllowed = $(this).find(\"input.allowEdit\").is(\":checked\");\n                var id = $(this).data(\"id\");\n                addTeam(id,editAllowed);\n            });\n        }\n\n        $(document).ready(function () {\n            var length = $(\"#frmScheduleEvent #description\").attr(\'maxLength\');\n            var counter = $(\"#frmScheduleEvent #counter\")[0];\n            counter.innerHTML = \"<span>");
                __w.Write(LS.Tr.Do("Description has reached its limit. (Maximum 1000 characters)", LS.Tr.TranslationEncoding.HTML));
                // The description counter compares the textarea's maxLength of 1000 with the
                // current length on each key release, showing the limit message in tomato colour
                // when no characters remain and hiding it otherwise.
                __w.Write("</span>\";\n            $(\"#frmScheduleEvent #description\")[0].onkeyup = function () {\n                  if ((length - this.value.length) == 0) {\n                        counter.style.display = \"\";\n                        counter.style.color = \"tomato\";\n                } else {\n                        counter.style.display = \"none\";\n                        counter.style.color = \"\";\n                }\n            };\n        });\n    ");
            }
            // The nonActive rule greys out assigned inactive agents, and the datepicker z-index
            // keeps the date popup above the dialog.
            __w.Write("\n</script>\n<style type=\"text/css\">\n    .ui-spinner a\n    {\n        position: absolute;\n        margin: 0px;\n    }\n    #reminder option \n    {\n        color: #000000;   \n    }\n    #repeatTbl td\n    {\n        padding: 3px\n    }\n\n    .ui-datepicker{ z-index: 9999 !important;}\n\n    .nonActive {\n        background: #e8e8e8;\n        opacity: 0.4;\n    }\n</style>\n");
            // Controls[0] is the form added in __BuildControlTree; it is rendered only in this
            // branch, after the script and styles, so any other request returns a body without the
            // form.
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\n");
                }
            }

        }

        /// <summary>
        /// Runs base initialisation first, then builds this page's control tree, then registers the
        /// shared dependency list that the constructor filled.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(calendar_calendaractions_aspx.__fileDependencies);
        }

        /// <summary>
        /// Returns the same fixed constant for every instance of this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -834054733;
        }

        /// <summary>
        /// Hands the request straight to the base page, which runs the page lifecycle that ends in
        /// the render delegates above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
