/*
 * Renders a team-deletion panel and builds the page's control tree. The panel lists every cached
 * team except the one whose id comes from the request's "id" value. Each row carries that team's
 * id and color. When ReturnList has entries, a warning block lists each configuration that uses
 * the team, with an edit link and the items involved. A hidden "newid" field ends the panel.
 * __BuildControlTree sets page options, adds sixteen forms in a fixed order, and then sets
 * __Render__control1 as the render delegate. Warning 1591 (missing XML doc comments) is off for
 * the file and restored at the end.
 */
#pragma warning disable 1591

namespace ASP {
    using System.Collections.Generic;
    using System.Linq;
    
    
    public partial class configuration_ticketcontent_ticketcontentactions_aspx : global::configuration_TicketContent_TicketContentActions, System.Web.IHttpHandler {
        /// <summary>
        /// Writes the panel's markup to __w in one pass: a left cell with the replacement teams and
        /// a right cell with the optional warning.
        /// </summary>
        private void __Renderdelteamfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\n    <table>\n        <tr>\n            <td valign=\"top\">\n                <p style=\"wi" +
                    "dth: 400px;\">All tickets with this state will change to the following state:</" +
                    "p>\n        \n                ");
 // Filters a cloned copy of the cached teams by key, so the dictionary can be narrowed here
 // without altering the cache. Request["id"] is parsed once per entry inside the lambda; a missing
 // value throws ArgumentNullException and a non-numeric one throws FormatException. Example:
 // cached keys 1, 2 and 3 with id=2 leave teams 1 and 3.
 System.Collections.Generic.Dictionary<int, LS.Models.Helpdesk.Team> teams = LS.Controllers.Helpdesk.TeamController.GetClonedCachedTeams().Where(x => x.Key != int.Parse(Request["id"])).ToDictionary(x => x.Key, x => x.Value); 
            __w.Write("\n        \n                <div style=\"max-height: 350px; overflow-y: auto;\">\n      " +
                    "              <table id=\"replacementTeamsTbl\" cellpadding=\"5\" cellspacing=\"5\">\n " +
                    "                       ");
 // Rows follow the dictionary's enumeration order. Each row keeps the team id in data-id and the
 // color in both the inline style and data-color, so a chosen row can be identified from the
 // markup alone.
 foreach (LS.Models.Helpdesk.Team t in teams.Values) {
                 
            __w.Write("\n                            <tr data-id=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(t.TeamID));
            __w.Write("\" style=\"color: ");
            __w.Write(t.Color);
            __w.Write(";\" data-color=\"");
            __w.Write(t.Color);
            __w.Write("\">\n                                <td>");
            __w.Write(System.Web.HttpUtility.HtmlEncode(t.Name));
            __w.Write("</td>\n                            </tr>\n                        ");
 } 
            __w.Write("\n                    </table>\n                </div>\n            </td>\n   " +
                    "         <td valign=\"top\">\n                ");
 
                    // With an empty ReturnList, the right cell holds no markup at all.
                    if (ReturnList.Count > 0) {
                        
            __w.Write("\n                    <table style=\"background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 0px 0px 5px 0px; width: 420px;\">\n                        <tr>\n                            <td valign=\"top\"><img alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/p2.gif\" align=\"absbottom\" width=\"20\" height=\"20\"/></td>\n                            <td valign=\"top\">\n                                <p style=\"margin-top: 0px;\">\n                                    <b>Warning: </b>this agent team is used in the following configurations. The agent team will be replaced with the one selected.\n                                </p>\n                                <div style=\"max-height: 320px; overflow-y: auto;\">\n                                    <ul style=\"list-style-type: none; margin: 0px 0px 20px 15px; padding: 0px;\">\n                                        ");
 // Items are dynamic, so Image, Title, Link and Data are bound at run time; an item lacking one of
 // them throws RuntimeBinderException partway through rendering. Image and Link are both appended
 // after the PathPrefix result.
 foreach (dynamic obj in ReturnList) {
                             
            __w.Write("\n                                                <li>\n                                                    <table>\n                                                        <tr>\n                                                            <td><img alt=\"\" src=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/");
            __w.Write(System.Web.HttpUtility.HtmlEncode(obj.Image));
            __w.Write("\" width=\"16\" height=\"16\" align=\"absbottom\"/></td>\n                                                            <td style=\"width: 100%;\"><b>");
            __w.Write(obj.Title);
            __w.Write(":</b></td>\n                                                            <td align=\"right\">\n                                                                <a href=\"");
            __w.Write(LS.General.PathPrefix());
            __w.Write(obj.Link);
            __w.Write("\" target=\"_blank\" style=\"float: right; font-size: 12px;\">Edit</a>\n                                                            </td>\n                                                        </tr>\n                                                    </table>\n                                                    <ul style=\"margin: 0px 0px 10px 40px; padding: 0px;\">\n                                                        ");
 // Data must enumerate as KeyValuePair<int, string>; each pair becomes one list entry whose
 // data-id holds the key and whose label shows the value.
 foreach (KeyValuePair<int, string> data in obj.Data) { 
            __w.Write("\n                                                            <li data-id=\"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(data.Key));
            __w.Write("\">\n                                                                <label>");
            __w.Write(System.Web.HttpUtility.HtmlEncode(data.Value));
            __w.Write("</label>\n                                                            </li>\n                                                        ");
 } 
            __w.Write("\n                                                    </ul>\n                                                </li>\n                                        ");
 } 
            __w.Write("\n                                    </ul>\n                                </div>\n                            </td>\n                        </tr>\n                    </table>\n                ");
 } 
            // The hidden field has no initial value and posts under the name "newid".
            __w.Write("\n            </td>\n        </tr>\n    </table>\n    <input type=\"" +
                    "hidden\" id=\"newid\" name=\"newid\"/>\n");
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(configuration_ticketcontent_ticketcontentactions_aspx __ctrl) {
				// Response encoding is UTF-8, and neither view state nor event validation is used,
				// so posted values are not checked against what was rendered.
				@__ctrl.ResponseEncoding = "utf-8";
				@__ctrl.EnableViewState = false;
				@__ctrl.EnableEventValidation = false;
				// Culture is set here, before any child form is built.
				this.InitializeCulture();
System.Web.UI.IParserAccessor __parser = __ctrl;

            // Forms are added in this exact order, which becomes their order among the page's
            // parsed children.
            System.Web.UI.HtmlControls.HtmlForm __ctrl1 = this.__BuildControlfrmchangetypes();
            __parser.AddParsedSubObject(__ctrl1);

            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.__BuildControladdtickettype();
            __parser.AddParsedSubObject(__ctrl2);

            System.Web.UI.HtmlControls.HtmlForm __ctrl3 = this.__BuildControlForm1();
            __parser.AddParsedSubObject(__ctrl3);

            System.Web.UI.HtmlControls.HtmlForm __ctrl4 = this.__BuildControlForm2();
            __parser.AddParsedSubObject(__ctrl4);

            System.Web.UI.HtmlControls.HtmlForm __ctrl5 = this.__BuildControlForm3();
            __parser.AddParsedSubObject(__ctrl5);

            System.Web.UI.HtmlControls.HtmlForm __ctrl6 = this.__BuildControltypefieldform();
            __parser.AddParsedSubObject(__ctrl6);

            System.Web.UI.HtmlControls.HtmlForm __ctrl7 = this.__BuildControlfrmchangetemplatetext();
            __parser.AddParsedSubObject(__ctrl7);

            System.Web.UI.HtmlControls.HtmlForm __ctrl8 = this.__BuildControladdtemplatefrm();
            __parser.AddParsedSubObject(__ctrl8);

            System.Web.UI.HtmlControls.HtmlForm __ctrl9 = this.__BuildControladdvaluefrm();
            __parser.AddParsedSubObject(__ctrl9);

            System.Web.UI.HtmlControls.HtmlForm __ctrl10 = this.__BuildControldeltickettypefrm();
            __parser.AddParsedSubObject(__ctrl10);

            System.Web.UI.HtmlControls.HtmlForm __ctrl11 = this.__BuildControladdtemplatecategoryfrm();
            __parser.AddParsedSubObject(__ctrl11);

            System.Web.UI.HtmlControls.HtmlForm __ctrl12 = this.__BuildControladdsourcefrm();
            __parser.AddParsedSubObject(__ctrl12);

            System.Web.UI.HtmlControls.HtmlForm __ctrl13 = this.__BuildControldelsourcefrm();
            __parser.AddParsedSubObject(__ctrl13);

            System.Web.UI.HtmlControls.HtmlForm __ctrl14 = this.__BuildControldelticketstatefrm();
            __parser.AddParsedSubObject(__ctrl14);

            System.Web.UI.HtmlControls.HtmlForm __ctrl15 = this.__BuildControldelpriorityfrm();
            __parser.AddParsedSubObject(__ctrl15);

            // The team-deletion form is added last, after the ticket-state and priority deletion
            // forms.
            System.Web.UI.HtmlControls.HtmlForm __ctrl16 = this.__BuildControldelteamfrm();
            __parser.AddParsedSubObject(__ctrl16);
            // Page output is produced by __Render__control1 through this delegate, so rendering
            // uses it in place of walking the child list alone.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
    }
}

#pragma warning restore 1591
