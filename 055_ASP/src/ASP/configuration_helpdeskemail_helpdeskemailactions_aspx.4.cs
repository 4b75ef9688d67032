/*
 * Builds the two popup forms for setting up automatic ticket closing and attaches them, along with
 * seven other forms, to the page's control tree. The autoclosefrm form holds fixed markup: a name
 * box, empty state and type lists, three delay settings with mail options, and two messages, each
 * starting at a default. The autoclosetypesfrm form writes its markup at render time and fills two
 * hidden inputs with the ticket type ids and ticket state ids stored under the id taken from the
 * request. __BuildControlTree sets page options first, then calls each form builder, adds the
 * results to the page in a fixed order, and hands page rendering to a render delegate. Each
 * builder both stores its form in a page member and returns it, so the member and the tree refer
 * to the same instance.
 */
namespace ASP {
    using LS;
    using LS.BLL;
    using LS.BLL.Helpdesk;
    using LS.InterSNMP;
    using LS.Models.Helpdesk;
    using LS.Models.Scan;
    using System.Data;
    using System.Diagnostics;
    using System.Net.Mail;
    using System.Web;
    using System.Web.Compilation;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.XPath;
    
    
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Creates the blank auto-close popup as a posting form. Nothing here reads the request or
        /// a database, so every request gets the same markup and the same default values.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlautoclosefrm() {
            // One local is used throughout so the same instance is configured, stored in the page
            // member and returned.
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            #line 446 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            
            #line 446 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // The form is stored in the page's autoclosefrm member before it is configured, so
            // code using that member sees every setting applied below.
            this.autoclosefrm = @__ctrl;
            
            #line default
            #line hidden
            
            
            #line 446 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // This server ID is the key under which the form can be found among the page's
            // controls; lookups by "autoclosefrm" depend on it staying unchanged.
            @__ctrl.ID = "autoclosefrm";
            
            #line default
            #line hidden
            
            
            #line 446 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // Browser submits go out as POST, so the field values travel in the request body and
            // not in the URL.
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            
            #line 446 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // With multipart/form-data, each field comes back as its own part of the body instead
            // of one URL-encoded string.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            
            #line 446 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            
            
            #line 446 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "min-width: 610px;");
            
            #line default
            #line hidden
            
            // The content is added through IParserAccessor, the same route the page parser uses
            // for markup, so the literal below becomes the only child added in this method.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 447 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // A single LiteralControl carries all of the inner markup. The delay units are select
            // values, where 0 means hours and 1 means days, and days is preselected. By the
            // labels, the defaults give 14 days to the first follow-up, then 7 more to close
            // pending, then 1 more to closed, for 22 days in total. The ticket type cells and both
            // message textareas start hidden; each message shows a "None" placeholder. The three
            // hidden inputs start empty.
            @__parser.
            
            #line default
            #line hidden
            AddParsedSubObject(new System.Web.UI.LiteralControl("\n        <table>\n" +
                        "            <tr>\n" +
                        "                <td valign=\"top\"><label for=\"autoclosename\">Name:</label></td>\n" +
                        "                <td valign=\"top\"><input type=\"text\" id=\"autoclosename\" name=\"autoclosename\" style=\"width: 200px;\" class=\"required\"/></td>\n" +
                        "            </tr>\n" +
                        "        </table>\n" +
                        "        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px;border: solid 1px #ccc;padding: 5px;background-color: #fafafa;box-shadow: 1px 1px 1px #ccc;margin-bottom: 7px;\">\n" +
                        "            <tr>\n" +
                        "                <td valign=\"top\"><div style=\"width: 75px;\">Ticket states:</div></td>\n" +
                        "                <td valign=\"top\">\n" +
                        "                    <table id=\"tstates\" style=\"display: block; max-height: 150px; overflow-y: auto; float: left; min-width: 200px; border: solid 1px #cccccc; box-shadow: 1px 1px 0 #ccc inset; background-color: #ffffff;\"></table>\n" +
                        "                </td>\n" +
                        "                <td valign=\"top\" class=\"autoclosetypes\" style=\"display: none;\"><div style=\"width: 75px;\">Ticket types:</div></td>\n" +
                        "                <td valign=\"top\" class=\"autoclosetypes\" style=\"display: none;\"><table id=\"ttypes\" style=\"display: block; max-height: 150px; overflow-y: auto; float: left; min-width: 200px; border: solid 1px #cccccc; box-shadow: 1px 1px 0 #ccc inset; background-color: #ffffff;\"></table></td>\n" +
                        "            </tr>\n" +
                        "            <tr>\n" +
                        "                <td>&nbsp;</td>\n" +
                        "                <td><a class=\"btn\" id=\"selectallstates\" style=\"margin-left: 10px;\" rel=\"1\">Select all available states</a></td>\n" +
                        "                <td class=\"autoclosetypes\" style=\"display: none;\">&nbsp;</td>\n" +
                        "                <td class=\"autoclosetypes\" style=\"display: none;\"><a class=\"btn\" id=\"selectalltypes\" style=\"margin-left: 10px;\" rel=\"1\">Select all available types</a></td>\n" +
                        "            </tr>\n" +
                        "        </table>\n" +
                        "        <table cellpadding=\"2\">\n" +
                        "            <tr>\n" +
                        "                <td valign=\"top\"><label for=\"time1a\" style=\"white-space: nowrap;\">Time until first follow-up:</label></td>\n" +
                        "                <td><input type=\"text\" class=\"number\" id=\"time1a\" name=\"time1a\" style=\"width: 50px;\" value=\"14\"/>&nbsp;<select id=\"time1b\" name=\"time1b\" style=\"width: 60px; margin-left: 5px;\"><option value=\"0\">hours</option><option value=\"1\" selected=\"selected\">days</option></select></td>\n" +
                        "            </tr>\n" +
                        "            <tr>\n" +
                        "                <td valign=\"top\">&nbsp;</td>\n" +
                        "                <td><label><input type=\"checkbox\" id=\"mail1\" name=\"mail1\" style=\"margin-top: 1px;\"/>&nbsp;Send mail</label></td>\n" +
                        "            </tr>\n" +
                        "            <tr>\n" +
                        "                <td valign=\"top\"><label for=\"message1\">First message:</label></td>\n" +
                        "                <td>\n" +
                        "                    <textarea id=\"message1\" name=\"message1\" rows=\"7\" cols=\"50\" style=\"display: none;\"></textarea>\n" +
                        "                    <span id=\"m1placeholder\">None</span>\n" +
                        "                </td>\n" +
                        "            </tr>\n" +
                        "            <tr><td>&nbsp;</td><td>Add tag:&nbsp;<a href=\"\" class=\"closependingtag\" title=\"Time until close pending\">[closependingtime]</a>&nbsp;<a href=\"\" class=\"closependingtag\" title=\"Time until closed\">[closetime]</a></td></tr>\n" +
                        "            <tr><td>&nbsp;</td><td>&nbsp;</td></tr>\n" +
                        "            <tr>\n" +
                        "                <td valign=\"top\"><label for=\"time2a\" style=\"white-space: nowrap;\">Time until close pending:</label></td>\n" +
                        "                <td><input type=\"text\" class=\"number\" id=\"time2a\" name=\"time2a\" style=\"width: 50px;\" value=\"7\"/>&nbsp;<select id=\"time2b\" name=\"time2b\" style=\"width: 60px; margin-left: 5px;\"><option value=\"0\">hours</option><option value=\"1\" selected=\"selected\">days</option></select>&nbsp;after first follow-up</td>\n" +
                        "            </tr>\n" +
                        "            <tr>\n" +
                        "                <td valign=\"top\">&nbsp;</td>\n" +
                        "                <td><label><input type=\"checkbox\" id=\"mail2\" name=\"mail2\" style=\"margin-top: 1px;\"/>&nbsp;Send mail</label></td>\n" +
                        "            </tr>\n" +
                        "            <tr>\n" +
                        "                <td valign=\"top\"><label for=\"message2\" name=\"message2\">Second message:</label></td>\n" +
                        "                <td>\n" +
                        "                    <textarea id=\"message2\" name=\"message2\" rows=\"7\" cols=\"50\" style=\"display: none;\"></textarea>\n" +
                        "                    <span id=\"m2placeholder\">None</span>\n" +
                        "                </td>\n" +
                        "            </tr>\n" +
                        "            <tr><td>&nbsp;</td><td>Add tag:&nbsp;<a href=\"\" class=\"closependingtag\" title=\"Time until close pending\">[closependingtime]</a>&nbsp;<a href=\"\" class=\"closependingtag\" title=\"Time until closed\">[closetime]</a></td></tr>\n" +
                        "            <tr><td>&nbsp;</td><td>&nbsp;</td></tr>\n" +
                        "            <tr>\n" +
                        "                <td valign=\"top\"><label for=\"time3a\">Time until closed:</label></td>\n" +
                        "                <td><input type=\"text\" class=\"number\" id=\"time3a\" name=\"time3a\" style=\"width: 50px;\" value=\"1\"/>&nbsp;<select id=\"time3b\" name=\"time3b\" style=\"width: 60px; margin-left:5px;\"><option value=\"0\">hours</option><option value=\"1\" selected=\"selected\">days</option></select>&nbsp;after close pending</td>\n" +
                        "            </tr>\n" +
                        "        </table>\n" +
                        "        <input type=\"hidden\" id=\"selectedactypes\" name=\"selectedactypes\" value=\"\"/>\n" +
                        "        <input type=\"hidden\" id=\"shownstates\" name=\"shownstates\" value=\"\"/>\n" +
                        "        <input type=\"hidden\" id=\"showntypes\" name=\"showntypes\" value=\"\"/>\n" +
                        "    "));
            
            #line default
            #line hidden
            // The form is returned without a parent; __BuildControlTree is what adds it to the
            // page.
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the popup that shows the states and types stored for one existing auto-close
        /// record. Unlike autoclosefrm it gets no child controls. Its content comes from
        /// __Renderautoclosetypesfrm when the form renders, so the lookups in that method run
        /// during rendering and not while the tree is built.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlautoclosetypesfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            
            #line 488 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            
            #line 488 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // As with autoclosefrm, the member is set first so it and the tree share one form
            // object.
            this.autoclosetypesfrm = @__ctrl;
            
            #line default
            #line hidden
            
            
            #line 488 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // The server ID under which this form is found among the page's controls.
            @__ctrl.ID = "autoclosetypesfrm";
            
            #line default
            #line hidden
            
            
            #line 488 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            @__ctrl.Method = "post";
            
            #line default
            #line hidden
            
            
            #line 488 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // Uses the same POST and multipart settings as autoclosefrm, so both popups submit
            // their fields the same way.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            
            #line 488 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            
            #line default
            #line hidden
            
            
            #line 488 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // Once a render delegate is set, the form's inner content is produced by
            // __Renderautoclosetypesfrm instead of by child controls, while the form still writes
            // its own opening and closing tags around it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderautoclosetypesfrm));
            
            #line default
            #line hidden
            // Returned unattached for __BuildControlTree to add to the page.
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the inner markup of autoclosetypesfrm in three steps: it looks up the stored type
        /// and state ids, writes the states/types panel, then writes hidden inputs that carry the
        /// ids as comma-separated lists. Both lookups take their key from Request["id"], which the
        /// HttpRequest indexer searches for in the query string, form, cookies and server variables
        /// in turn. The value is passed on without any check here.
        /// </summary>
        private void __Renderautoclosetypesfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 488 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // Output goes straight to the writer in order, so the sequence of Write calls is the
            // sequence of the markup.
            __w.Write("\n        ");
            
            #line default
            #line hidden
            
            #line 488 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            
            // The SQL selects the id, name and icon of each ticket type joined to the auto-close
            // record whose autocloseid equals @p1, and @p1 is paired with Request["id"]. Only
            // tickettypeid is read from these rows below.
            DataTable rows = DB.ExecuteDataset(@"SELECT htbltickettypes.tickettypeid, htbltickettypes.typename,
                                                htbltickettypes.icon FROM htbltickettypes INNER JOIN htblautomaticclosetickettypes ON 
                                                htbltickettypes.tickettypeid = htblautomaticclosetickettypes.tickettypeid
                                                WHERE htblautomaticclosetickettypes.autocloseid=@p1", DB.NewDBParameter("@p1", Request["id"]));
            // The SQL selects the ticketstateid of each state row for the same autocloseid. It
            // uses the same @p1 value, so both lists describe one record.
            DataTable ticketstates = DB.ExecuteDataset("SELECT ticketstateid FROM htblautomaticcloseticketstates WHERE autocloseid = @p1", DB.NewDBParameter("@p1", Request["id"]));
            
            
            #line default
            #line hidden
            
            #line 488 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // Same panel as in autoclosefrm, except that here the ticket type cells are always
            // visible rather than hidden with display: none.
            __w.Write("\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px;border: solid 1px #ccc;padding: 5px;background-color: #fafafa;box-shadow: 1px 1px 1px #ccc;margin-bottom: 7px;\">\n" +
                    "            <tr>\n" +
                    "                <td valign=\"top\"><div style=\"width: 75px;\">Ticket states:</div></td>\n" +
                    "                <td valign=\"top\">\n" +
                    "                    <table id=\"tstates\" style=\"display: block; max-height: 150px; overflow-y: auto; float: left; min-width: 200px; border: solid 1px #cccccc; box-shadow: 1px 1px 0 #ccc inset; background-color: #ffffff;\"></table>\n" +
                    "                </td>\n" +
                    "                <td valign=\"top\"><div style=\"width: 75px;\">Ticket types:</div></td>\n" +
                    "                <td valign=\"top\"><table id=\"ttypes\" style=\"display: block; max-height: 150px; overflow-y: auto; float: left; min-width: 200px; border: solid 1px #cccccc; box-shadow: 1px 1px 0 #ccc inset; background-color: #ffffff;\"></table></td>\n" +
                    "            </tr>\n" +
                    "            <tr>\n" +
                    "                <td>&nbsp;</td>\n" +
                    "                <td><a class=\"btn\" id=\"selectallstates\" style=\"margin-left: 10px;\" rel=\"1\">Select all available states</a></td>\n" +
                    "                <td>&nbsp;</td>\n" +
                    "                <td><a class=\"btn\" id=\"selectalltypes\" style=\"margin-left: 10px;\" rel=\"1\">Select all available types</a></td>\n" +
                    "            </tr>\n" +
                    "        </table>\n" +
                    "        ");
            
            #line default
            #line hidden
            
            #line 503 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
             // Both strings start empty, so a record with no linked rows writes empty value
             // attributes.
             string selectedtypes = "";
            string selectedstates = "";
            // Joins the type ids into a comma-separated list. For example, rows with ids 3, null
            // and 7 give "3,7", because a DBNull value's ToString is empty and that row is
            // skipped.
            foreach (DataRow r in rows.Rows) {
                if (r["tickettypeid"].ToString() != "") {
                    // A comma is added only when the list already holds something, so the result
                    // never starts with a separator, even when the first rows are blank.
                    if (selectedtypes != "") {
                        selectedtypes += ",";
                    }
                    // Appending the object to a string uses its ToString, so the id is written
                    // exactly as the data value converts to text.
                    selectedtypes += r["tickettypeid"];
                }
            }
            // Builds the state list the same way. The SQL has no ORDER BY, so ids appear in
            // whatever order the rows come back.
            foreach (DataRow r in ticketstates.Rows) {
                if (r["ticketstateid"].ToString() != "") {
                    if (selectedstates != "") {
                        selectedstates += ",";
                    }
                    selectedstates += r["ticketstateid"];
                }
            }
            
            
            #line default
            #line hidden
            
            #line 521 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // The type list is written inside the quotes of the showntypes value attribute; the
            // next write closes the quote.
            __w.Write("\n        <input type=\"hidden\" id=\"showntypes\" name=\"showntypes\" value=\"");
            
            #line 522 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            __w.Write(selectedtypes);
            
            #line default
            #line hidden
            
            #line 522 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            __w.Write("\"/>\n        <input type=\"hidden\" id=\"shownstates\" name=\"shownstates\" value=\"");
            
            #line 523 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // The state list is written into shownstates in the same way, between the quote opened
            // above and the one closed below.
            __w.Write(selectedstates);
            
            #line default
            #line hidden
            
            #line 523 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // selectedactypes is written with an empty value, just as in autoclosefrm, so neither
            // popup starts with anything in it.
            __w.Write("\"/>\n        <input type=\"hidden\" id=\"selectedactypes\" name=\"selectedactypes\" valu" +
                    "e=\"\"/>\n    ");
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Builds the page itself: it sets page-wide options, creates the nine forms, attaches
        /// them, and chooses how the page renders. The order matters, because the options and
        /// culture are set before any form builder runs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx __ctrl) {
            
            #line 6 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            
            
            #line default
            #line hidden
            
            
            #line 6 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // Responses from this page are encoded as UTF-8.
            __ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            
            #line 6 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // With view state off, controls keep no values between requests, so anything a later
            // request needs must come back in posted fields such as the hidden inputs.
            __ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            
            #line 6 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // With event validation off, posted values are not checked against values registered
            // during rendering.
            __ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            
            #line 17 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // Culture is set up before any form is built, so every builder runs under the culture
            // chosen here.
            this.InitializeCulture();
            
            #line default
            #line hidden
            
            // Each builder is called exactly once, and the two auto-close forms are built last.
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.__BuildControladdemailaccountfrm();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.__BuildControlForm2();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
            @__ctrl3 = this.__BuildControladdtemplatefrm();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl4;
            @__ctrl4 = this.__BuildControlfrmchangetemplatetext();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl5;
            @__ctrl5 = this.__BuildControlfrmchangetemptt();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl6;
            @__ctrl6 = this.__BuildControlfrmAddRule();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl7;
            @__ctrl7 = this.__BuildControleditrulefrm();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl8;
            @__ctrl8 = this.__BuildControlautoclosefrm();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl9;
            @__ctrl9 = this.__BuildControlautoclosetypesfrm();
            // The forms are added as children in the same order they were built. That puts
            // autoclosefrm at index 7 and autoclosetypesfrm at index 8 of the page's controls.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(@__ctrl4);
            @__parser.AddParsedSubObject(@__ctrl5);
            @__parser.AddParsedSubObject(@__ctrl6);
            @__parser.AddParsedSubObject(@__ctrl7);
            @__parser.AddParsedSubObject(@__ctrl8);
            @__parser.AddParsedSubObject(@__ctrl9);
            
            #line 488 "D:\Wrk\MVCWeb\configuration/helpdeskemail/helpdeskemailactions.aspx"
            // Page output is handed to __Render__control1 rather than rendered from the children
            // directly, so that method decides where, and whether, each form appears.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
            
            #line default
            #line hidden
        }
    }
}
