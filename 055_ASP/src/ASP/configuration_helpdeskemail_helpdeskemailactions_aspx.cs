/*
 * Renders the edit form for one helpdesk e-mail account as raw HTML: a strip of three tabs for
 * general settings, incoming and outgoing, then one panel per tab. The account id from the request
 * selects one account row and that account's alias rows. Both are loaded once, partway through
 * rendering, and every later branch reads those two results to decide which options are selected,
 * which boxes are checked and which table rows start with display: none. The stored incoming and
 * outgoing protocols decide which server, security, authentication and folder rows are visible at
 * load, and stored passwords and client secrets are written only as a mask.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Runtime.CompilerServices;

    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, System.Web.IHttpHandler {
        /// <summary>
        /// Writes the markup straight to the writer in document order. The tab strip is written
        /// before the account is queried, so a failing query or cast below leaves that first part
        /// already in the writer.
        /// </summary>
        private void __RenderForm2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {


            __w.Write("\n       \n       ");


            // In the tab strip, the first tab carries class selectedtab with white-bordered images
            // and the other two carry unselectedtab with grey ones. Their ids emailacctab1 to
            // emailacctab3 match the rel attributes of the three panels written further down.
            __w.Write("<div class=\"scanningblock\" style=\"width:100%; padding: 0px; margin-top: 6px;\">\n        <div id=\"SelectServerTab\" style=\"margin-top: 0px;width:100%\">\n            <div class=\"menubar\">\n                <div id=\"menuheader\">\n                    <div>\n                        <div id=\"selectserverd\">\n                            <div style=\"float: left; margin-bottom: 2px;\" id=\"emailacctab1\" class=\"selectedtab\">\n                                <div style=\"float: left; margin-left: 4px;\">\n                                    <img src=\"");


            // Each image URL in this method is made by writing LS.General.PathPrefix() directly
            // before a relative images/ path. For the URL to be well formed, the prefix has to end
            // where a path segment can follow, or be empty.
            __w.Write(LS.General.PathPrefix());


            __w.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\" width=\"3\"></div>\n                                <div style=\"float: left; height: 18px; background-image: url(");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/tabbackw.png); border-bottom: 1px solid #FFFFFF; padding: 3px 5px 0px 5px;\">\n                                    <a href=\"#\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/email_edit.png\" align=\"absbottom\"/>&nbsp;General settings</a>\n                                </div>\n                                <div style=\"float: left;\">\n                                    <img src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\"></div>\n                            </div>\n\n                            <div style=\"float: left; margin-bottom: 2px;\" id=\"emailacctab2\" class=\"unselectedtab\">\n                                <div style=\"float: left; margin-left: 4px;\">\n                                    <img src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\" width=\"3\"></div>\n                                <div style=\"float: left; height: 18px; background-image: url(");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/tabback.png); border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;\">\n                                    <a href=\"#\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/email_come.png\" align=\"absbottom\"/>&nbsp;Incoming</a>\n                                </div>\n                                <div style=\"float: left;\">\n                                    <img src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\"></div> \n                            </div>\n\n                            <div style=\"float: left; margin-bottom: 2px;\" id=\"emailacctab3\" class=\"unselectedtab\">\n                                <div style=\"float: left; margin-left: 4px;\">\n                                    <img src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\" width=\"3\"></div>\n                                <div style=\"float: left; height: 18px; background-image: url(");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/tabback.png); border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;\">\n                                    <a href=\"#\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/email_go.png\" align=\"absbottom\"/>&nbsp;Outgoing</a>\n                                </div>\n                                <div style=\"float: left;\">\n                                    <img src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\"></div>\n                            </div>\n\n\n                        </div>\n                        <div>\n                            <img align=\"absmiddle\" class=\"infoImageBalloon2\" style=\"cursor: help; margin-top: 2px; margin-left: 5px;\" src=\"");


            __w.Write(LS.General.PathPrefix());


            // The help balloon's rel value is the literal character 1 followed by an HTML table of
            // protocols and ports. Single quotes are used inside that table so the double-quoted
            // attribute is not closed early.
            __w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1<table class=\'configtable\' style=\'white-space: nowrap;\'><thead><tr><th>Protocol</th><th>No encryption port</th><th>TLS/SSL Explicit port</th><th>TLS/SSL Implicit port</th></tr></thead><tbody><tr><td>POP3</td><td>110</td><td>110</td><td>995</td></tr><tr><td>IMAP</td><td>143</td><td>143</td><td>993</td></tr><tr><td>SMTP</td><td>25 or 587</td><td>25 or 587</td><td>465</td></tr></tbody></table>\"/>\n                        </div>\n                    </div>\n                    <div class=\"clearall\">\n                    </div>\n                </div>\n            </div>\n        </div>\n    </div>\n    <br class=\"clear\"/>\n    <br/>\n\n    ");
            // Loads the account whose accountid equals the id request value, which is passed as a
            // query parameter rather than joined into the SQL text. Request[...] searches the
            // query string, form, cookies and server variables in that order. If no account
            // matches, Rows[0] throws and rendering stops at this point.
            System.Data.DataRow accountRow = LS.DB.ExecuteDataset("SELECT * FROM htblemailaccounts WHERE accountid = @p1", LS.DB.NewDBParameter("@p1", base.Request["id"])).Rows[0];
            // Aliases of the same account, sorted by display name and then by address. An empty
            // result is allowed and is handled by the alias rows further down.
            System.Data.DataTable aliases = LS.DB.ExecuteDataset("SELECT * FROM htblemailaccountaliases WHERE accountid = @p1 ORDER BY displayname, email", LS.DB.NewDBParameter("@p1", base.Request["id"]));
            // The protocol column is unboxed as byte before it is converted to the enum, so its
            // runtime type must be exactly byte. Any other numeric type, or DBNull, throws
            // InvalidCastException here.
            LS.Models.Helpdesk.IncomingMailProtocol incomingMailProtocol = ((LS.Models.Helpdesk.IncomingMailProtocol)((byte)(accountRow["protocol"])));
            // The outgoing protocol is converted in the same way into a separate enum. For that
            // reason the option values differ between the two tabs: Graph is option 4 on the
            // incoming select but 3 on the outgoing one.
            LS.Models.Helpdesk.OutgoingMailProtocol outgoingMailProtocol = ((LS.Models.Helpdesk.OutgoingMailProtocol)((byte)(accountRow["protocoloutgoing"])));


            // The general tab panel holds the display name and address. Both are passed through
            // HtmlEncode so that quotes or angle brackets in stored data cannot end the value
            // attribute.
            __w.Write("\n\n    <div class=\"emailacctabdiv\" id=\"emailacctab1div\" rel=\"emailacctab1\" style=\"margin-left: 10px;\">\n        <table cellpadding=\"1\" cellspacing=\"0\">\n            <tr>\n                <td><label>Displayname:&nbsp;</label></td>\n                <td><input type=\"text\" id=\"displayname2\" name=\"displayname2\" class=\"required\" style=\"width:240px\" value=\"");


            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["displayname"]));


            __w.Write("\"/></td>\n            </tr>\n            <tr>\n                <td><label>E-mail address:&nbsp;</label></td>\n                <td><input type=\"text\" id=\"address2\" name=\"address2\" class=\"required email\" style=\"width:240px\" value=\"");


            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["address"]));


            // The incoming and outgoing panels are moved off-screen with left: -9999px instead of
            // display: none, so they keep their layout while out of view.
            __w.Write("\"/></td>\n            </tr>\n        </table>\n    </div>\n        \n    <div class=\"emailacctabdiv\" id=\"emailacctab2div\" rel=\"emailacctab2\" style=\"position: absolute; left: -9999px; margin-left: 10px;\">    \n        <table>\n            <tr>\n                <td><input type=\"checkbox\" id=\"noincomingmail\" name=\"noincomingmail\" ");
            // The noincoming flag controls three things: the checkbox state, the warning table and
            // the incomingmaildata block. Because the warning and the settings block use opposite
            // tests, only one of them is visible at load. The bool cast throws if the column holds
            // DBNull.
            if (((bool)(accountRow["noincoming"]))) {

                __w.Write("checked=\"checked\"");

            }


            __w.Write("/></td>\n                <td><label for=\"noincomingmail\">No incoming mailserver</label></td>\n            </tr>\n        </table>\n        <table id=\"noincomingmailmsg\" style=\"");
            // This is the reverse of the checkbox test, so the warning is shown only when incoming
            // mail is switched off.
            if ((!((bool)(accountRow["noincoming"])))) {

                __w.Write("display: none;");

            }


            __w.Write(" padding: 7px;\" class=\"ui-state-highlight ui-corner-all\">\n            <tr>\n                <td><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/warning.gif\" width=\"16\" height=\"16\"/></td>\n                <td>Mails to this E-mail account won\'t be processed.</td>\n            </tr>\n        </table>\n        <br/>\n        <div id=\"incomingmaildata\" ");
            // When the account has no incoming server, this block is hidden, but all its inputs
            // are still written and prefilled.
            if (((bool)(accountRow["noincoming"]))) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n            <a href=\"#\" id=\"standardconfigparent\" class=\"btn\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            // This second help balloon starts with display: none, and nothing in this method makes
            // it visible.
            __w.Write("images/spanner_email.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Select standard configuration</a>\n            <img id=\"gmaillesssecure\" align=\"absmiddle\" class=\"infoImageBalloon2\" style=\"cursor: help; margin-top: 2px; margin-left: 5px; display: none;\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1When using Gmail, 2-Step Verification needs to be enabled and you need to use an app password.<br/>Please follow <a href=\'https://www.vendor-docs.example/knowledgebase/gmail-configuration\' target=\'_blank\'>this link</a> to learn more.<br/><br/><img width=\'600\' alt=\'\' src=\'");


            __w.Write(LS.General.PathPrefix());


            // Each preset entry in the menu carries only a data-id number and a label. No server,
            // port or security values for the presets are written by this method.
            __w.Write("images/google-app-password.png\'/>\"/>\n            <br/>\n            <br class=\"clear\"/>\n\n            <div style=\"position: relative;\">\n                <div id=\"standardconfig\" style=\"display: none; position: absolute; left: 0px; top: -15px; background-color: #ffffff; box-shadow: 1px 5px 5px #aaa; padding: 5px;\">\n                    <ul style=\"list-style: none; padding: 0px; margin: 0px;\">\n                        <li data-id=\"1\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/gmail.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Gmail</li>\n                        <li data-id=\"5\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/Exchange.jpg\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Local Exchange (EWS)</li>\n                        <li data-id=\"4\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/office365.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");


            // A constant label is encoded here. Since it has no characters that HTML treats
            // specially, the output is the same as the input.
            __w.Write(System.Web.HttpUtility.HtmlEncode("Microsoft 365"));


            __w.Write(" / Outlook</li>\n                        <li data-id=\"3\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/yahoo.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Yahoo! Mail</li>\n                        <li data-id=\"6\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            // The incoming protocol select writes option values 1 to 4 as literals. Only the
            // option whose enum value matches gets selected="selected". If the stored value is
            // none of the four, no option is marked and the browser shows the first one, POP3.
            __w.Write("images/yahoo.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Yahoo! Mail Plus</li>\n                    </ul>\n                </div>\n            </div>\n            <table cellpadding=\"1\" cellspacing=\"0\">\n                <tr>\n                    <td valign=\"top\"><label>Protocol:</label></td>\n                    <td valign=\"top\">\n                        <select id=\"protocol3\" name=\"protocol3\">\n                            <option value=\"1\" ");
            if ((incomingMailProtocol == LS.Models.Helpdesk.IncomingMailProtocol.POP3)) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">POP3</option>\n                            <option value=\"2\" ");
            if ((incomingMailProtocol == LS.Models.Helpdesk.IncomingMailProtocol.IMAP)) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">IMAP</option>\n                            <option value=\"3\" ");
            if ((incomingMailProtocol == LS.Models.Helpdesk.IncomingMailProtocol.Exchange)) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Exchange (EWS)</option>\n                            <option value=\"4\" ");
            if ((incomingMailProtocol == LS.Models.Helpdesk.IncomingMailProtocol.Graph)) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Microsoft Graph (REST)</option>\n                        </select>\n                        <img id=\"graphTooltipIncoming\" class=\"graphTooltip\"  width=\"16\" height=\"16\" align=\"absmiddle\" title=\"");


            // Both Graph tooltips take their title from GraphTooltipContent. The image itself is
            // visible only when the protocol is Graph.
            __w.Write(GraphTooltipContent);


            __w.Write("\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/unknown16.png\" style=\"");
            if ((incomingMailProtocol != LS.Models.Helpdesk.IncomingMailProtocol.Graph)) {

                __w.Write("display: none;");

            }


            // From here the rows split by protocol. The server, security and basic-authentication
            // rows get display: none for Graph. The Graph endpoint and client-credential rows get
            // it for every other protocol. As a result, each protocol starts with only its own set
            // of rows visible.
            __w.Write(" cursor: help;\" >\n                    </td>\n                </tr>\n                <tr id=\"incomingMailServerRow\" ");
            if ((incomingMailProtocol == LS.Models.Helpdesk.IncomingMailProtocol.Graph)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td><label>Incoming mail server:</label></td>\n                    <td>\n                        <input type=\"text\" id=\"mailserver2\" name=\"mailserver2\" style=\"width:240px\" value=\"");


            // Server name and port are written as stored, each encoded separately into its own
            // input.
            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["incomingmailserver"]));


            __w.Write("\" class=\"required\"/>\n                        <input type=\"text\" id=\"serverport2\" name=\"serverport2\" class=\"digits required\" style=\"width: 60px; margin-left: 5px;\" value=\"");


            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["serverport"]));


            __w.Write("\"/>\n                        <img align=\"absmiddle\" class=\"infoImageBalloon2\" id=\"exchangeIMAPedit\" style=\"cursor: help; margin-top: 2px; margin-left: 5px; display: none\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1This field requires one of these values:<ul><li>Server name</li><li>Server IP</li></ul>\"/>\n                    </td>\n                </tr>\n                <tr id=\"securityRow3\" ");
            // The security row is hidden for Graph, matching the server row above it.
            if ((incomingMailProtocol == LS.Models.Helpdesk.IncomingMailProtocol.Graph)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td valign=\"top\"><label>Security:</label></td>\n                    <td valign=\"top\" style=\"height: 30px\">\n                        <select id=\"ssl3\" name=\"ssl3\">\n                            <option value=\"0\" ");
            // The security level is matched as a string, so the column's ToString() must give
            // exactly "0", "1" or "2". Any other value, including DBNull, whose ToString() is an
            // empty string, leaves every option unselected.
            if ((accountRow["sslincoming"].ToString() == "0")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">No security</option>\n                            <option value=\"1\" ");
            if ((accountRow["sslincoming"].ToString() == "1")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Explicit TLS/SSL</option>\n                            <option value=\"2\" ");
            if ((accountRow["sslincoming"].ToString() == "2")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Implicit TLS/SSL</option>\n                        </select>\n                    </td>\n                </tr>\n                <tr class=\"msGraphEndpointRow\" ");
            // The endpoint row uses the opposite test from the rows above, so it is visible only
            // for Graph.
            if ((incomingMailProtocol != LS.Models.Helpdesk.IncomingMailProtocol.Graph)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td valign=\"top\"><label>Graph endpoint:</label></td>\n                    <td valign=\"top\" style=\"height: 30px\">\n                        <select class=\"stylish\" name=\"graphEndpointIncomingEdit\" style=\"width: 330px\">\n                            <option value=\"1\" ");
            // The Graph endpoint is matched the same way, against the string values 1 to 5. A
            // stored value outside that range selects nothing, and the browser falls back to the
            // first option.
            if ((accountRow["graphendpointincoming"].ToString() == "1")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Default and Government Community Cloud (GCC)</option>\n                            <option value=\"2\" ");
            if ((accountRow["graphendpointincoming"].ToString() == "2")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Department of Defense (DoD)</option>\n                            <option value=\"3\" ");
            if ((accountRow["graphendpointincoming"].ToString() == "3")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Government Community Cloud High (GCC High)</option>\n                            <option value=\"4\" ");
            if ((accountRow["graphendpointincoming"].ToString() == "4")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Germany</option>\n                            <option value=\"5\" ");
            if ((accountRow["graphendpointincoming"].ToString() == "5")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">China</option>\n                        </select>\n                    </td>\n                </tr>\n                <tr class=\"basicAuthenticationIncomingRow\" ");
            // This row and the credentials row after it are both hidden for Graph, which uses the
            // client-credential row instead.
            if ((incomingMailProtocol == LS.Models.Helpdesk.IncomingMailProtocol.Graph)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td valign=\"top\"><label>Authentication:</label></td>\n                    <td>\n                        <label><input type=\"checkbox\" id=\"authentication3\" name=\"authentication3\" ");
            // Authentication counts as on when ToString() gives "1" or "True". This covers both a
            // numeric column and a boolean one, since bool.ToString() returns "True". The reverse
            // of this test is used again below, so the inputs and the show-password cell always
            // agree with the checkbox.
            if (((accountRow["authenticationincoming"].ToString() == "1") 
                        || (accountRow["authenticationincoming"].ToString() == "True"))) {

                __w.Write("checked=\"checked\"");

            }


            __w.Write("/>Server requires authentication</label>\n                    </td>\n                </tr>\n                <tr class=\"basicAuthenticationIncomingRow\" ");
            if ((incomingMailProtocol == LS.Models.Helpdesk.IncomingMailProtocol.Graph)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td></td>\n                    <td><table border=\"0\" cellspacing=\"2\" cellpadding=\"0\" id=\"tblauth3\">\n                        <tr>\n                            <td>User:</td>\n                            <td><input type=\"text\" id=\"username3\" name=\"username3\" class=\"required\" value=\"");


            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["usernameincoming"]));


            __w.Write("\" ");
            // When authentication is off, the username input is disabled. Browsers do not submit
            // disabled inputs, so the username is left out of a post in that state.
            if (((accountRow["authenticationincoming"].ToString() != "1") 
                        && (accountRow["authenticationincoming"].ToString() != "True"))) {

                __w.Write("disabled=\"disabled\"");

            }


            __w.Write("/></td>\n                            <td>&nbsp;</td>\n                        </tr>\n                        <tr>\n                            <td>Password:&nbsp;</td>\n                            <td><input type=\"password\" id=\"password3\" name=\"password3\" class=\"required\" autocomplete=\"off\" value=\"");


            // The stored password is never written to the page. A non-empty password appears as
            // five asterisks and an empty one as an empty value, so a stored "abc" renders as
            // value="*****".
            __w.Write(((accountRow["passwordincoming"].ToString() == string.Empty) ? "" : "*****"));


            __w.Write("\" ");
            // The password input uses the same disabled rule as the username.
            if (((accountRow["authenticationincoming"].ToString() != "1") 
                        && (accountRow["authenticationincoming"].ToString() != "True"))) {

                __w.Write("disabled=\"disabled\"");

            }


            __w.Write("/></td>\n                            <td class=\"frmerrorcontainer\" ");
            // The show-password cell is hidden, rather than disabled, when authentication is off.
            if (((accountRow["authenticationincoming"].ToString() != "1") 
                        && (accountRow["authenticationincoming"].ToString() != "True"))) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                                <input type=\"checkbox\" class=\"togglePasswordMode3\" id=\"togglepassword3\"/>\n                                <label for=\"togglepassword3\">Show password</label>\n                            </td>\n                        </tr>\n                    </table></td>\n                </tr>\n                <tr class=\"msGraphIncomingRow\" ");
            // The client-credential row is visible only when the incoming protocol is Graph.
            if ((incomingMailProtocol != LS.Models.Helpdesk.IncomingMailProtocol.Graph)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td valign=\"top\" class=\"padding-top-8\">Authentication:&nbsp;</td>\n                    <td valign=\"top\">\n                        <table border=\"0\" cellspacing=\"2\" cellpadding=\"0\">\n                            <tr>\n                                <td>Application (client) ID:&nbsp;</td>\n                                <td><input type=\"text\" name=\"clientIdIncoming\" class=\"required\" value=\"");


            // These column names use mixed case. DataRow lookup by name ignores case when the name
            // is unambiguous, so they resolve to the same columns whatever case the table uses.
            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["ClientIdIncoming"]));


            __w.Write("\"/></td>\n                                <td></td>\n                            </tr>\n                            <tr>\n                                <td>Directory (tenant) ID:&nbsp;</td>\n                                <td><input type=\"text\" name=\"tenantIdIncoming\" class=\"required\" value=\"");


            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["TenantIdIncoming"]));


            __w.Write("\"/></td>\n                                <td></td>\n                            </tr>\n                            <tr>\n                                <td>Client Secret:&nbsp;</td>\n                                <td><input type=\"password\" id=\"clientSecretIncoming\" name=\"clientSecretIncoming\" class=\"required\" autocomplete=\"off\" value=\"");


            // The incoming client secret gets the same mask as the password: empty stays empty,
            // and anything else becomes five asterisks.
            __w.Write(((accountRow["ClientSecretIncoming"].ToString() == string.Empty) ? "" : "*****"));


            __w.Write("\"/></td>\n                                <td>\n                                    <input type=\"checkbox\" class=\"togglePasswordModeMsGraph\" id=\"togglepassword\"/>\n                                    <label for=\"togglepassword\">Show password</label>\n                                </td>\n                            </tr>\n                        </table>\n                    </td>\n                </tr>\n                <tr class=\"extraimapconfig\" ");
            // The folder rows with class extraimapconfig are hidden only for POP3, so they start
            // visible for IMAP, Exchange and Graph.
            if ((incomingMailProtocol == LS.Models.Helpdesk.IncomingMailProtocol.POP3)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td><label>Inbox folders&nbsp;<br/>(separated with \';\')</label></td>\n                    <td>\n                        <input type=\"text\" ID=\"inboxfolders2\" name=\"inboxfolders2\" style=\"width:240px\" value=\"");


            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["inboxfolders"]));


            __w.Write("\" class=\"required\"/>\n                        <img id=\"inboxFoldersInfo\" class=\"infoImageBalloon2\" style=\"cursor: help; margin-top: 2px; margin-left: 5px; ");
            // The folder hint is shown only when the saved incoming server string equals one exact
            // host name. The comparison is ordinal and case-sensitive, and it uses the stored
            // value rather than what is currently in the input.
            if ((accountRow["incomingmailserver"].ToString() != "imap.gmail.com")) {

                __w.Write("display: none;");

            }


            __w.Write("\" src=\"/images/unknown16.png\" rel=\"1Use a normal slash to declare subfolders (not a backslash), ex: <b>Inbox/Subfolder</b>.\" align=\"absmiddle\" width=\"16\" height=\"16\">\n                    </td>\n                </tr>\n                <tr class=\"extraimapconfig\" ");
            if ((incomingMailProtocol == LS.Models.Helpdesk.IncomingMailProtocol.POP3)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td><label>Archive folder:&nbsp;</label></td>\n                    <td>\n                        <input type=\"text\" ID=\"archivefolder2\" name=\"archivefolder2\" style=\"width:240px\" value=\"");


            // The archive folder is written as stored, with no check that it differs from the
            // inbox folders.
            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["archivefolder"]));


            __w.Write("\" class=\"required\"/>\n                    </td>\n                </tr>\n                <tr class=\"extraimapconfig\" ");
            if ((incomingMailProtocol == LS.Models.Helpdesk.IncomingMailProtocol.POP3)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td><label>Ignored folder:&nbsp;</label></td>\n                    <td>\n                        <input type=\"text\" ID=\"ignoredfolder2\" name=\"ignoredfolder2\" style=\"width:240px\" value=\"");


            // The Ignored folder input is filled from the trashfolder column.
            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["trashfolder"]));


            __w.Write("\" class=\"required\"/>\n                    </td>\n                </tr>\n                <tr>\n                    <td valign=\"top\">\n                        <label>Aliases:&nbsp;</label>\n                        <br />\n                        <a href=\"#\" class=\"btn\" id=\"addalias\" style=\"margin-left: -3px; margin-top: 7px;\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/plus.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\"/>&nbsp;Add</a>\n                    </td>\n                    <td valign=\"top\">\n                        <table id=\"aliasestable\">\n\t                        <thead>\n\t\t                        <tr>\n\t\t\t                        <th>Displayname</th>\n\t\t\t                        <th>Email address</th>\n\t\t                        </tr>\n\t                        </thead>\n\t                        <tbody>\n\t\t                        <tr>\n\t\t\t                        <td>\n\t\t\t\t                        <input class=\"emaildisplayname\" type=\"text\" style=\"width: 160px; float: left;\" name=\"aliasemailname0\" id=\"aliasemailname0\" value=\"");


            // The first alias row, index 0, is always written. It is filled from the first alias,
            // or left blank when there are no aliases, and unlike the later rows it has no delete
            // link.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((0 < aliases.Rows.Count) 
                                    ? aliases.Rows[0]["displayname"].ToString() : "")));


            __w.Write("\"/>\n\t\t\t                        </td>\n\t\t\t                        <td>\n\t\t\t\t                        <input class=\"email\" type=\"text\" style=\"width: 160px; float: left;\" name=\"aliasemail0\" id=\"aliasemail0\" value=\"");


            __w.Write(System.Web.HttpUtility.HtmlEncode(((0 < aliases.Rows.Count) 
                                    ? aliases.Rows[0]["email"].ToString() : "")));


            __w.Write("\"/>\n\t\t\t                        </td>\n\t\t                        </tr>\n                                ");

            // The remaining aliases start at index 1, so their input names continue after the
            // fixed first row. For example, three aliases give aliasemailname0, aliasemailname1
            // and aliasemailname2, with delete links only on rows 1 and 2.
            for (int i = 1; (i < aliases.Rows.Count); i = (i + 1)) {

                __w.Write("\n                                    <tr>\n\t\t\t                            <td>\n\t\t\t\t                            <input class=\"emaildisplayname\" type=\"text\" style=\"width: 160px; float: left;\" name=\"aliasemailname");


                __w.Write(i);


                __w.Write("\" id=\"aliasemailname");


                __w.Write(i);


                __w.Write("\" value=\"");


                // Each alias value is converted with ToString() before encoding, so a DBNull field
                // is written as an empty value.
                __w.Write(System.Web.HttpUtility.HtmlEncode(aliases.Rows[i]["displayname"].ToString()));


                __w.Write("\"/>\n\t\t\t                            </td>\n\t\t\t                            <td>\n\t\t\t\t                            <input class=\"email\" type=\"text\" style=\"width: 160px; float: left;\" name=\"aliasemail");


                __w.Write(i);


                __w.Write("\" id=\"aliasemail");


                __w.Write(i);


                __w.Write("\" value=\"");


                __w.Write(System.Web.HttpUtility.HtmlEncode(aliases.Rows[i]["email"].ToString()));


                __w.Write("\"/>\n\t\t\t                            </td>\n                                        <td>\n                                            <a href=\"#\" class=\"delalias\"><img alt=\"\" src=\"");


                __w.Write(LS.General.PathPrefix());


                __w.Write("images/minus.png\" align=\"absbottom\" width=\"10\" height=\"10\"/></a>\n                                        </td>\n\t\t                            </tr>\n                                ");

            }


            __w.Write("\n\t                        </tbody>\n                        </table>\n                        <br class=\"clear\"/>\n                        <input type=\"hidden\" id=\"aliasteller\" name=\"aliasteller\" value=\"");


            // aliasteller holds the number of alias rows loaded, not the number of rows rendered.
            // With no aliases it is 0 even though one blank row is on the page; with three aliases
            // it is 3.
            __w.Write(aliases.Rows.Count);


            // The outgoing panel repeats the incoming layout using the nooutgoing flag and the
            // outgoing columns. Its ids end in 4 where the incoming ones end in 3, as in
            // protocol4, ssl4, authentication4 and password4.
            __w.Write("\"/>\n                    </td>\n                </tr>\n            </table>\n        </div>\n    </div>\n        \n    <div class=\"emailacctabdiv\" id=\"emailacctab3div\" rel=\"emailacctab3\" style=\"position: absolute; left: -9999px; margin-left: 10px;\">\n        <table>\n            <tr>\n                <td><input type=\"checkbox\" id=\"nooutgoingmail\" name=\"nooutgoingmail\" ");
            if (((bool)(accountRow["nooutgoing"]))) {

                __w.Write("checked=\"checked\"");

            }


            __w.Write("/></td>\n                <td><label for=\"nooutgoingmail\">No outgoing mailserver</label></td>\n            </tr>\n        </table>\n        <table id=\"nooutgoingmailmsg\" style=\"");
            // As on the incoming tab, the warning is shown only when outgoing mail is switched
            // off.
            if ((!((bool)(accountRow["nooutgoing"])))) {

                __w.Write("display: none;");

            }


            __w.Write(" padding: 7px;\" class=\"ui-state-highlight ui-corner-all\">\n            <tr>\n                <td><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/warning.gif\" width=\"16\" height=\"16\"/></td>\n                <td>No mails will be sent from this E-mail account.</td>\n            </tr>\n        </table>\n        <br/>\n        <div id=\"outgoingmaildata\" ");
            // The outgoing settings block is hidden when there is no outgoing server, but its
            // inputs are still written and prefilled.
            if (((bool)(accountRow["nooutgoing"]))) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n            <a href=\"#\" id=\"standardconfigparent2\" class=\"btn\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            // The outgoing preset menu has the same entries and data-id values as the incoming
            // one, under the ids standardconfig2 and standardconfigparent2.
            __w.Write("images/spanner_email.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Select standard configuration</a>\n            <br/>\n            <br class=\"clear\"/>\n\n            <div style=\"position: relative;\">\n                <div id=\"standardconfig2\" style=\"display: none; position: absolute; left: 0px; top: -15px; background-color: #ffffff; box-shadow: 1px 5px 5px #aaa; padding: 5px;\">\n                    <ul style=\"list-style: none; padding: 0px; margin: 0px;\">\n                        <li data-id=\"1\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/gmail.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Gmail</li>\n                        <li data-id=\"5\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/Exchange.jpg\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Local Exchange (EWS)</li>\n                        <li data-id=\"4\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/office365.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");


            __w.Write(System.Web.HttpUtility.HtmlEncode("Microsoft 365"));


            __w.Write(" / Outlook</li>\n                        <li data-id=\"3\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/yahoo.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Yahoo! Mail</li>\n                        <li data-id=\"6\"><img alt=\"\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/yahoo.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Yahoo! Mail Plus</li>\n                    </ul>\n                </div>\n            </div>\n            <table cellspacing=\"0\" cellpadding=\"1\">\n                <tr>\n                    <td valign=\"top\"><label>Protocol:</label></td>\n                    <td valign=\"top\">\n                         <select id=\"protocol4\" name=\"protocol4\">\n                             <option value=\"1\" ");
            // The outgoing select has three options, with SMTP, Exchange and Graph written as the
            // literal values 1, 2 and 3. An unmatched enum value leaves the first option, SMTP,
            // showing.
            if ((outgoingMailProtocol == LS.Models.Helpdesk.OutgoingMailProtocol.SMTP)) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">SMTP</option>\n                             <option value=\"2\" ");
            if ((outgoingMailProtocol == LS.Models.Helpdesk.OutgoingMailProtocol.Exchange)) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Exchange (EWS)</option>\n                             <option value=\"3\" ");
            if ((outgoingMailProtocol == LS.Models.Helpdesk.OutgoingMailProtocol.Graph)) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Microsoft Graph (REST)</option>\n                         </select>\n                        <img id=\"graphTooltipOutgoing\" class=\"graphTooltip\"  width=\"16\" height=\"16\" align=\"absmiddle\" title=\"");


            __w.Write(GraphTooltipContent);


            __w.Write("\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/unknown16.png\" style=\"");
            // The outgoing Graph tooltip is visible only when the outgoing protocol is Graph.
            if ((outgoingMailProtocol != LS.Models.Helpdesk.OutgoingMailProtocol.Graph)) {

                __w.Write("display: none;");

            }


            __w.Write(" cursor: help;\">\n                    </td>\n                </tr>\n                <tr id=\"smtpServerRow\" ");
            // The SMTP server row, with its host and port inputs, is hidden for Graph.
            if ((outgoingMailProtocol == LS.Models.Helpdesk.OutgoingMailProtocol.Graph)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td><label>SMTP server:</label></td>\n                    <td>\n                        <input type=\"text\" id=\"SMTPserver2\" name=\"SMTPserver2\" style=\"width:240px\" value=\"");


            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["SMTPserver"]));


            __w.Write("\" class=\"required\"/>\n                        <input type=\"text\" id=\"SMTPport2\" name=\"SMTPport2\" class=\"digits required\" style=\"width: 60px; margin-left: 5px;\" value=\"");


            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["SMTPport"]));


            __w.Write("\" />\n                        <img align=\"absmiddle\" class=\"infoImageBalloon2\" id=\"exchangeSMTPedit\" style=\"cursor: help; margin-top: 2px; margin-left: 5px; display: none\" src=\"");


            __w.Write(LS.General.PathPrefix());


            __w.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1This field requires one of these values:<ul><li>Server name</li><li>Server IP</li></ul>\"/>\n                    </td>\n                </tr>\n                <tr><td></td>\n                <tr id=\"securityRow4\" ");
            // The outgoing security row is hidden for Graph, like the SMTP row.
            if ((outgoingMailProtocol == LS.Models.Helpdesk.OutgoingMailProtocol.Graph)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td valign=\"top\"><label>Security:</label></td>\n                    <td valign=\"top\" style=\"height: 30px\">\n                        <select id=\"ssl4\" name=\"ssl4\">\n                            <option value=\"0\" ");
            // The outgoing security level is matched against the strings "0" to "2", with the same
            // rule for unmatched values as on the incoming tab.
            if ((accountRow["ssloutgoing"].ToString() == "0")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">No security</option>\n                            <option value=\"1\" ");
            if ((accountRow["ssloutgoing"].ToString() == "1")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Explicit TLS/SSL</option>\n                            <option value=\"2\" ");
            if ((accountRow["ssloutgoing"].ToString() == "2")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Implicit TLS/SSL</option>\n                        </select>\n                    </td>\n                </tr>\n                <tr class=\"msGraphEndpointOutgoingRow\" ");
            // The outgoing endpoint row is visible only for Graph. Its select, unlike the incoming
            // one, also has an id.
            if ((outgoingMailProtocol != LS.Models.Helpdesk.OutgoingMailProtocol.Graph)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td valign=\"top\"><label>Graph endpoint:</label></td>\n                    <td valign=\"top\" style=\"height: 30px\">\n                        <select class=\"stylish\" id=\"graphEndpointOutgoingEdit\" name=\"graphEndpointOutgoingEdit\" style=\"width: 330px\">\n                            <option value=\"1\" ");
            // The endpoint option values 1 to 5 match the incoming list, but they are compared
            // against the graphendpointoutgoing column.
            if ((accountRow["graphendpointoutgoing"].ToString() == "1")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Default and Government Community Cloud (GCC)</option>\n                            <option value=\"2\" ");
            if ((accountRow["graphendpointoutgoing"].ToString() == "2")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Department of Defense (DoD)</option>\n                            <option value=\"3\" ");
            if ((accountRow["graphendpointoutgoing"].ToString() == "3")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Government Community Cloud High (GCC High)</option>\n                            <option value=\"4\" ");
            if ((accountRow["graphendpointoutgoing"].ToString() == "4")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">Germany</option>\n                            <option value=\"5\" ");
            if ((accountRow["graphendpointoutgoing"].ToString() == "5")) {

                __w.Write("selected=\"selected\"");

            }


            __w.Write(">China</option>\n                        </select>\n                    </td>\n                </tr>\n                <tr  class=\"basicAuthenticationOutgoingRow\" ");
            // Both basic-authentication rows on the outgoing tab are hidden for Graph.
            if ((outgoingMailProtocol == LS.Models.Helpdesk.OutgoingMailProtocol.Graph)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td valign=\"top\"><label>Authentication:</label></td>\n                    <td>\n                        <label><input type=\"checkbox\" id=\"authentication4\" name=\"authentication4\" ");
            // The outgoing checkbox uses the same "1" or "True" test, applied to
            // authenticationoutgoing.
            if (((accountRow["authenticationoutgoing"].ToString() == "1") 
                        || (accountRow["authenticationoutgoing"].ToString() == "True"))) {

                __w.Write("checked=\"checked\"");

            }


            __w.Write("/>Server requires authentication</label>\n                    </td>\n                </tr>\n                <tr class=\"basicAuthenticationOutgoingRow\" ");
            if ((outgoingMailProtocol == LS.Models.Helpdesk.OutgoingMailProtocol.Graph)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td></td>\n                    <td>\n                        <table border=\"0\" cellspacing=\"2\" cellpadding=\"0\" id=\"tblauth4\">\n                        <tr>\n                            <td>User:</td>\n                            <td><input type=\"text\" id=\"username4\" name=\"username4\" class=\"required\" value=\"");


            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["usernameoutgoing"]));


            __w.Write("\" ");
            // When outgoing authentication is off, the username input is disabled and so is not
            // submitted.
            if (((accountRow["authenticationoutgoing"].ToString() != "1") 
                        && (accountRow["authenticationoutgoing"].ToString() != "True"))) {

                __w.Write("disabled=\"disabled\"");

            }


            __w.Write("/></td>\n                            <td>&nbsp;</td>\n                        </tr>\n                        <tr>\n                            <td>Password:&nbsp;</td>\n                            <td><input type=\"password\" id=\"password4\" name=\"password4\" class=\"required\" autocomplete=\"off\" value=\"");


            // The outgoing password is masked in the same way: empty stays empty, and anything
            // else becomes five asterisks.
            __w.Write(((accountRow["passwordoutgoing"].ToString() == string.Empty) ? "" : "*****"));


            __w.Write("\" ");
            if (((accountRow["authenticationoutgoing"].ToString() != "1") 
                        && (accountRow["authenticationoutgoing"].ToString() != "True"))) {

                __w.Write("disabled=\"disabled\"");

            }


            __w.Write("/></td>\n                            <td class=\"frmerrorcontainer\" ");
            // The outgoing show-password cell is hidden when outgoing authentication is off.
            if (((accountRow["authenticationoutgoing"].ToString() != "1") 
                        && (accountRow["authenticationoutgoing"].ToString() != "True"))) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                                <input type=\"checkbox\" class=\"togglePasswordMode4\" id=\"togglepassword4\"/>\n                                <label for=\"togglepassword4\">Show password</label>\n                            </td>\n                        </tr>\n                    </table>\n                    </td>\n                </tr>\n                <tr class=\"msGraphOutgoingRow\" ");
            // The outgoing client-credential row is visible only when the outgoing protocol is
            // Graph.
            if ((outgoingMailProtocol != LS.Models.Helpdesk.OutgoingMailProtocol.Graph)) {

                __w.Write("style=\"display: none;\"");

            }


            __w.Write(">\n                    <td valign=\"top\" class=\"padding-top-8\"><label>Authentication:</label></td>\n                    <td valign=\"top\">\n                        <table border=\"0\" cellspacing=\"2\" cellpadding=\"0\">\n                            <tr>\n                                <td>Application (client) ID:&nbsp;</td>\n                                <td><input type=\"text\" name=\"clientIdOutgoing\" class=\"required\" value=\"");


            // The outgoing client and tenant ids come from their own columns, separate from the
            // incoming ones, so the two directions can use different registrations.
            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["ClientIdOutgoing"]));


            __w.Write("\"/></td>\n                                <td></td>\n                            </tr>\n                            <tr>\n                                <td>Directory (tenant) ID:&nbsp;</td>\n                                <td><input type=\"text\" name=\"tenantIdOutgoing\" class=\"required\" value=\"");


            __w.Write(System.Web.HttpUtility.HtmlEncode(accountRow["TenantIdOutgoing"]));


            __w.Write("\"/></td>\n                                <td></td>\n                            </tr>\n                            <tr>\n                                <td>Client Secret:&nbsp;</td>\n                                <td><input type=\"password\" id=\"clientSecretOutgoing\" name=\"clientSecretOutgoing\" class=\"required\" autocomplete=\"off\" value=\"");


            // Here the mask is also passed through HtmlEncode, which leaves both the empty string
            // and the asterisks unchanged.
            __w.Write(System.Web.HttpUtility.HtmlEncode(((accountRow["ClientSecretOutgoing"].ToString() == string.Empty) ? "" : "*****")));


            // The closing markup ends the outgoing block and panel. It then adds a hidden teams
            // input with no value, which nothing in this method fills.
            __w.Write("\" /></td>\n                                <td>\n                                    <input type=\"checkbox\" class=\"togglePasswordModeMsGraph\" id=\"togglepassword2\"/>\n                                    <label for=\"togglepassword\">Show password</label>\n                                </td>\n                            </tr>\n                        </table>\n                    </td>\n                </tr>\n            </table>\n        </div>\n    </div>\n        <input type=\"hidden\" id=\"teams\" name=\"teams\"/>  \n   ");
        }
    }
}
#pragma warning restore 1591
