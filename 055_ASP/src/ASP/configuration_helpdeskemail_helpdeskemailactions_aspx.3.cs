/*
 * Builds the HTML edit form for one stored e-mail rule and writes it straight to the page writer.
 * The form holds the rule's name, description and stop flag, one row per stored condition, and one
 * row per stored action or task. The rule id comes from the request and drives three queries; each
 * action row then runs two more queries for its chosen agents and teams. Cached event types,
 * filtered agents and name-ordered teams are read once, then reused for the hidden template row
 * and for every numbered action row. Field names carry a 1-based row number, and two hidden inputs
 * at the end hold the condition and action counts, so numbering and counts must change together.
 */
namespace ASP
{
    using LS;
    using LS.Controllers.Helpdesk;
    using LS.Models.Helpdesk;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, IHttpHandler
    {
        /// <summary>
        /// Writes the form in document order: rule header, conditions fieldset, actions fieldset
        /// with its hidden template row, then the two count inputs. Each later block reads only the
        /// tables and dictionaries loaded at the top, plus two queries per action row. Because the
        /// markup is written piece by piece, every literal fragment has to stay balanced with the
        /// fragments around it. Moving a write or dropping one breaks the HTML structure of the
        /// rest of the form.
        /// </summary>
        private void __Rendereditrulefrm(HtmlTextWriter __w, Control parameterContainer)
        {
            __w.Write("\n        ");
            // The rule's header fields are looked up by the id taken from the request. Rows[0]
            // throws when no rule has that id, so this method only works for an existing rule. The
            // same request id is bound again as a parameter in the next two queries, so all three
            // describe the same rule.
            DataRow rule = DB.ExecuteDataset("SELECT name, description, stopdispatching FROM htblspecialrules WHERE ruleid=@p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", base.Request["id"]) }).Rows[0];
            // No ORDER BY is given, so the order the database returns is the order of the
            // condition rows. That order also sets their numbers: the first returned condition
            // becomes conditiontype1, conditioncondition1 and conditiontext1.
            DataTable conditions = DB.ExecuteDataset("SELECT type, condition, text FROM htblspecialrulesconditions WHERE ruleid=@p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", base.Request["id"]) });
            // Tasks and plain actions are merged into one table with the same ten columns. Task
            // rows are given the fixed type 6 and move their own typeid into eventtypeid, leaving
            // typeid NULL. Action rows keep their type and typeid and have NULL in every task
            // column. For example, one task with event type 4 plus one action of type 3 with
            // typeid 2 gives (6, 4, NULL, taskid, ...) and (3, NULL, 2, NULL, ...). UNION drops
            // fully identical rows, and with no ORDER BY the row order is up to the database.
            DataTable actions = DB.ExecuteDataset(@"SELECT 6 as type, typeid as eventtypeid, NULL as typeid, taskid, minutesdelay, minutesrequired, title, description, allday, showtoteam FROM htblspecialrulestasks
                                                    WHERE ruleid=@ruleid
                                                    union
                                                    SELECT type, null, typeid, NULL, NULL, NULL, NULL, NULL, NULL, NULL FROM htblspecialrulesactions WHERE ruleid= @ruleid", new IDbDataParameter[] { DB.NewDBParameter("@ruleid", base.Request["id"]) });
            // The event types are fetched once and listed twice: in the template row with nothing
            // selected, and in every action row with the stored event type selected.
            Dictionary<int, EventType> clonedCachedEventTypes = EventTypeController.GetClonedCachedEventTypes();
            // Only agents that are Active and whose Client.ClientID is not -1 are kept. This
            // filter controls only the left-hand "available" lists below. Agents already chosen
            // for a task come from their own query, so they appear on the right even when this
            // filter would leave them out.
            Dictionary<int, Agent> agents = (from agent in AgentController.GetClonedCachedAgents().AsEnumerable<KeyValuePair<int, Agent>>()
                where agent.Value.Active && (agent.Value.Client.ClientID != -1)
                select agent).ToDictionary<KeyValuePair<int, Agent>, int, Agent>(agent => agent.Key, agent => agent.Value);
            // Teams are ordered by Name before going into the dictionary whose Values the team
            // lists below walk through. The agents dictionary above gets no such ordering.
            Dictionary<int, Team> teams = TeamController.GetClonedCachedTeams().OrderBy<KeyValuePair<int, Team>, string>(team => team.Value.Name).ToDictionary<KeyValuePair<int, Team>, int, Team>(team => team.Key, team => team.Value);
            // The name input is prefilled with the stored rule name, HTML-encoded because it sits
            // inside a quoted attribute.
            __w.Write("\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n            <tr>\n                <td valign=\"top\"><label for=\"name\">Name:</label></td>\n                <td valign=\"top\"><input type=\"text\" id=\"name\" name=\"name\" class=\"required\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(rule["name"]));
            __w.Write("\" style=\"width: 304px;\"/></td>\n            </tr>\n            <tr>\n                <td valign=\"top\"><label for=\"description\">Description:</label></td>\n                <td valign=\"top\"><textarea rows=\"2\" cols=\"50\" id=\"description\" name=\"description\" style=\"width: 304px;\">");
            __w.Write(HttpUtility.HtmlEncode(rule["description"]));
            __w.Write("</textarea></td>\n            </tr>\n            <tr>\n                <td></td>\n                <td>\n                    <table>\n                        <tr>\n                            <td><input type=\"checkbox\" id=\"stopdispatching\" name=\"stopdispatching\" ");
            // The cast requires stopdispatching to be a non-null boolean column. A DBNull value
            // would make the cast throw before the checkbox is written.
            if ((bool) rule["stopdispatching"])
            {
                __w.Write("checked=\"checked\"");
            }
            __w.Write(@"/></td>
                            <td><label for=""stopdispatching"">Stop processing more rules</label></td>
                        </tr>
                    </table>
                </td>
            </tr>
        </table>

        <fieldset style=""min-width: 450px;padding: 7px"">
            <legend>Conditions</legend>
            <table cellpadding=""2"" style=""font-family:Arial, Helvetica, sans-serif; font-size:12px; margin-top: 5px; width: 100%;"" id=""conditionstable"">
                ");
            // One table row is written per stored condition. Its three fields are numbered i + 1,
            // so three conditions produce suffixes 1, 2 and 3. These suffixes match the
            // nrofconditions value written at the end. With no stored conditions the loop writes
            // nothing and the table stays empty.
            for (int i = 0; i < conditions.Rows.Count; i++)
            {
                __w.Write("\n                    <tr ");
                // Only the first condition row gets the id conditiontr, and only its remove link
                // is hidden further down. With zero conditions no element with that id is written
                // at all.
                if (i == 0)
                {
                    __w.Write("id=\"conditiontr\"");
                }
                __w.Write(">\n                        <td class=\"conditiontd\" style=\"position: relative;\">\n                            <select class=\"conditiontype\" name=\"conditiontype");
                __w.Write(HttpUtility.HtmlEncode((i + 1).ToString()));
                __w.Write("\" id=\"conditiontype");
                __w.Write(HttpUtility.HtmlEncode((i + 1).ToString()));
                __w.Write("\" style=\"width: 100px; float: left;\">\n                                <option value=\"1\" ");
                // The stored type is compared as text, so the match does not depend on which
                // numeric column type the database returns. Only 1, 2, 5 and 6 have options here.
                // A stored type with any other value marks no option, and the browser then shows
                // the first one, Subject.
                if (conditions.Rows[i]["type"].ToString() == "1")
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Subject</option>\n                                <option value=\"2\" ");
                if (conditions.Rows[i]["type"].ToString() == "2")
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Description</option>\n                                <option value=\"5\" ");
                if (conditions.Rows[i]["type"].ToString() == "5")
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">From E-mail</option>\n                                <option value=\"6\" ");
                if (conditions.Rows[i]["type"].ToString() == "6")
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">To E-mail</option>\n                            </select>\n                            <select class=\"conditioncondition\" name=\"conditioncondition");
                __w.Write(HttpUtility.HtmlEncode((i + 1).ToString()));
                __w.Write("\" id=\"conditioncondition");
                __w.Write(HttpUtility.HtmlEncode((i + 1).ToString()));
                __w.Write("\" style=\"width: 90px; float: left; margin-left: 10px;\">\n                                <option value=\"1\" ");
                // The operator is matched the same way as the type, against the four values 1 to
                // 4. A value outside that range leaves the select on its first option, Equal.
                if (conditions.Rows[i]["condition"].ToString() == "1")
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Equal</option>\n                                <option value=\"2\" ");
                if (conditions.Rows[i]["condition"].ToString() == "2")
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Not Equal</option>\n                                <option value=\"3\" ");
                if (conditions.Rows[i]["condition"].ToString() == "3")
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Like</option>\n                                <option value=\"4\" ");
                if (conditions.Rows[i]["condition"].ToString() == "4")
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Not Like</option>\n                            </select>\n                            <input type=\"text\" class=\"conditiontext required\" name=\"conditiontext");
                __w.Write(HttpUtility.HtmlEncode((i + 1).ToString()));
                __w.Write("\" id=\"conditiontext");
                __w.Write(HttpUtility.HtmlEncode((i + 1).ToString()));
                __w.Write("\" style=\"margin-left: 10px;width:400px\" value=\"");
                // The stored match text is written into the value attribute. A DBNull text encodes
                // to an empty string, so such a field renders blank.
                __w.Write(HttpUtility.HtmlEncode(conditions.Rows[i]["text"]));
                __w.Write("\"/>\n                            <a style=\"margin-left: 10px;");
                // The first row's remove link is hidden with inline CSS while later rows keep
                // theirs. This keeps one condition row on screen as long as conditions exist.
                if (i == 0)
                {
                    __w.Write("display: none;");
                }
                __w.Write("\" href=\"#\" class=\"removeCondition btn\" title=\"remove condition\"><img src=\"");
                __w.Write(General.PathPrefix());
                // The regexerror span is always written hidden, with the same text for every row.
                // Nothing in this method ever shows it.
                __w.Write("images/minus.png\" alt=\"remove condition\" width=\"10\" height=\"10\"/></a>\n                        </td>\n                        <td class=\"errorTd\">\n                            <span class=\"regexerror\" style=\"display: none; color: tomato\">Invalid Regex!</span>\n                        </td>\n                    </tr>\n                ");
            }
            // The add-condition link sits outside the conditions table, after the last row. Its
            // image path is built from General.PathPrefix() like every other image on the form.
            __w.Write("\n            </table>\n            <div style=\"margin-top: 10px; margin-bottom: 5px;\">\n                <a style=\"margin-left: 4px; margin-top: -4px;\" href=\"#\" id=\"addCondition\" class=\"btn\" title=\"add condition\"><img src=\"");
            __w.Write(General.PathPrefix());
            // The first actions row is a hidden template. Its field names and ids end in "dummy"
            // instead of a row number, and its fields keep fixed defaults: Duration 15 and Minimum
            // delay 60. The numbered rows fall back to these same defaults when a value is
            // missing. The template is not counted in nrofactions.
            __w.Write("images/plus.png\" alt=\"add condition\" width=\"10\" height=\"10\"/></a>\n            </div>\n        </fieldset>\n\n        <fieldset style=\"min-width: 450px;padding: 5px\">\n            <legend>Actions</legend>\n            <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif; font-size:12px; margin-top: 5px; width: 100%;margin-right: 25px\" id=\"actionstable\">\n                <tr id=\"actiontr\" style=\"display: none\">\n                        <td class=\"actiontd\" style=\"position: relative;\">\n                            <table style=\"width: 100%\">\n                            <tr>\n                                    <td valign=\"top\" style=\"width: 125px;\">\n                                        <select class=\"actiontype\" name=\"actiontypedummy\" id=\"actiontypedummy\" style=\"float: left; width: 320px;\">\n                                            <option value=\"1\">Set Ticket Type</option>\n                                            <option value=\"2\">Set State</option>\n                                            <option value=\"3\">Set Priority</option>\n                                            <option value=\"4\">Assign to Team</option>\n                                            <option value=\"5\">Assign to Agent</option>\n                                            <option value=\"6\">Add Event</option>\n                                            <option value=\"7\">Set follow up</option>\n                                            <option value=\"8\">Set personal</option>\n                                            <option value=\"9\">Assign to Agent and subscribe previous Agent</option>\n                                        </select>\n                                    </td>\n                                    <td valign=\"top\">\n                                        <select class=\"actionaction\" name=\"actionactiondummy\" id=\"actionactiondummy\" style=\"float: left; width: 227px; margin-left: 10px;\" ></select>\n                                        <div class=\"taskconstruction\" style=\"margin-left: 10px; float: left; margin-top: -5px;\">\n                                            <table>\n                                                <tr>\n                                                    <td><label><strong>Title</strong></label></td>\n                                                    <td>\n                                                        <input type=\"text\" class=\"tasktitle required\" id=\"tasktitledummy\" name=\"tasktitledummy\" style=\"width: 250px;\" />\n                                                    </td>\n                                                </tr>\n                                                <tr>\n                                                    <td valign=\"top\"><label><strong>Description</strong></label></td>\n                                                    <td>\n                                                        <textarea cols=\"24\" rows=\"5\" class=\"taskdescription\" id=\"taskdescriptiondummy\" name=\"taskdescriptiondummy\" style=\"width: 250px\"></textarea>\n                                                    </td>\n                                                </tr>\n                                                <tr>\n                                                    <td><label><strong>Type</strong></label></td>\n                                                    <td>\n                                                        <select class=\"tasktypeselect\" id=\"tasktypeselectdummy\" name=\"tasktypeselectdummy\" style=\"width: 250px\">\n                                                            ");
            // In the template every event type is listed and none is marked selected. Each
            // option's text colour is set from the event type's Color.
            foreach (EventType eventType in clonedCachedEventTypes.Values)
            {
                __w.Write("\n                                                                <option value=\"");
                __w.Write(eventType.EventTypeID);
                __w.Write("\" style=\"color: ");
                __w.Write(HttpUtility.HtmlEncode(eventType.Color));
                __w.Write(";\" >");
                __w.Write(HttpUtility.HtmlEncode(eventType.Name));
                __w.Write("</option>    \n                                                            ");
            }
            __w.Write("\n                                                        </select>\n                                                    </td>\n                                                </tr>\n                                                <tr>\n                                                    <td style=\"white-space: nowrap;\"><label for=\"alldaydummy\"><strong>All day</strong></label></td>\n                                                    <td style=\"white-space: nowrap;\">\n                                                        <input type=\"checkbox\" class=\"allday\" id=\"alldaydummy\" name=\"alldaydummy\"/>\n                                                    </td>\n                                                </tr>\n                                                \n                                                <tr>\n                                                    <td style=\"white-space: nowrap;\"><label for=\"showtoteamdummy\"><strong>Show to team</strong></label></td>\n                                                    <td style=\"white-space: nowrap;\">\n                                                        <input type=\"checkbox\" class=\"showtoteam\" id=\"showtoteamdummy\" name=\"showtoteamdummy\" />\n                                                    </td>\n                                                </tr>\n                                                \n                                                <tr>\n                                                    <td style=\"white-space: nowrap;\"><label><strong>Duration</strong></label></td>\n                                                    <td style=\"white-space: nowrap;\">\n                                                        <input type=\"text\" class=\"taskrequired number required\" id=\"taskrequireddummy\" name=\"taskrequireddummy\" style=\"width: 60px;\" value=\"15\"/>&nbsp;minutes\n                                                    </td>\n                                                </tr>\n                                                <tr>\n                                                    <td style=\"white-space: nowrap;\"><label><strong>Minimum delay</strong></label></td>\n                                                    <td style=\"white-space: nowrap;\">\n                                                        <input type=\"text\" class=\"taskdelay number required\" id=\"taskdelaydummy\" name=\"taskdelaydummy\" style=\"width: 60px;\" value=\"60\"/>&nbsp;minutes\n                                                    </td>\n                                                </tr>\n                                                <tr style=\"white-space: nowrap\">\n                                                    <td style=\"vertical-align: top\"><label style=\"margin-top: 30px; display: inline-block\"><strong>Agent</strong></label></td>\n                                                    <td>\n                                                        <div class=\"agents\" style=\"width: 675px;\">\n                                                          <div class=\"tableMultiselect-wrapper\">\n                                                            <div id=\"allAgents\" class=\"tableMultiselect-scroll\">\n                                                              <table class=\"selectable tableMultiselect\">\n                                                                <thead>\n                                                                  <tr>\n                                                                    <th>");
            __w.Write(Tr.Do("Agent", Tr.TranslationEncoding.HttpContextCurrentTranslate, new object[0]));
            __w.Write("</th>\n                                                                    </tr>\n                                                                  </thead>\n                                                                <tbody>\n                                                                    ");
            // In the template every filtered agent is listed as available, because there is no
            // stored selection to subtract. The matching "Selected" table is left empty.
            using (Dictionary<int, Agent>.ValueCollection.Enumerator enumerator = agents.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Agent agent = enumerator.Current;
                    __w.Write("\n                                                                                <tr data-id=\"");
                    __w.Write(agent.AgentID);
                    __w.Write("\">\n                                                                                    <td class=\"name\">");
                    // The visible agent label is agent.Client.Name, while data-id holds the
                    // AgentID.
                    __w.Write(HttpUtility.HtmlEncode(agent.Client.Name));
                    __w.Write("</td>\n                                                                                </tr>\n                                                                    ");
                }
            }
            __w.Write("\n                                                                  </tbody>\n                                                                </table>\n                                                              </div>\n                                                            </div>\n                                                          <img src=\"");
            __w.Write(General.PathPrefix());
            __w.Write(@"img/switch.png"" class=""swapImage""/>
                                                          <div class=""tableMultiselect-wrapper"">
                                                            <p class=""selectTitle"" style=""margin-top: 0"">
                                                              ");
            __w.Write(Tr.Do("Selected", Tr.TranslationEncoding.HttpContextCurrentTranslate, new object[0]));
            __w.Write("\n                                                             </p>\n                                                            <div class=\"tableMultiselect-scroll\">\n                                                              <table class=\"selecteds tableMultiselect\">\n                                                                <thead>\n                                                                  <tr>\n                                                                    <th>");
            __w.Write(Tr.Do("Name", Tr.TranslationEncoding.HttpContextCurrentTranslate, new object[0]));
            __w.Write("</th>\n                                                                    <th>");
            __w.Write(Tr.Do("Allow Edit", Tr.TranslationEncoding.HttpContextCurrentTranslate, new object[0]));
            // The template's hidden agent input is written with no value and the name agentsdummy.
            // The numbered rows use agents1, agents2 and so on instead.
            __w.Write("</th>\n                                                                    </tr>\n                                                                  </thead>\n                                                                <tbody>\n                                                                  </tbody>\n                                                                </table>\n                                                             </div>\n                                                            </div>\n                                                          <input type=\"hidden\" class=\"agentsHdn\" name=\"agentsdummy\"/>\n                                                      </div>\n                                                    \n\n                                                    <div class=\"teams\" style=\"margin-top: 10px;\">\n                                                          <div class=\"tableMultiselect-wrapper teams\" style=\"vertical-align: top\">\n                                                            <div class=\"tableMultiselect-scroll\">\n                                                              <table class=\"selectable tableMultiselect\">\n                                                                <thead>\n                                                                  <tr>\n                                                                    <th>");
            __w.Write(Tr.Do("Team", Tr.TranslationEncoding.HttpContextCurrentTranslate, new object[0]));
            __w.Write("</th>\n                                                                    </tr>\n                                                                  </thead>\n                                                                <tbody>\n                                                                ");
            // As with agents, the template lists every team as available and leaves the team
            // "Selected" table empty. Each label is coloured with the team's Color and shows
            // GetNameTranslation(null).
            using (Dictionary<int, Team>.ValueCollection.Enumerator enumerator = teams.Values.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Team team = enumerator.Current;
                    __w.Write("\n                                                                        <tr data-id=\"");
                    __w.Write(team.TeamID);
                    __w.Write("\">\n                                                                        <td style=\"color: ");
                    __w.Write(HttpUtility.HtmlEncode(team.Color));
                    __w.Write("\" class=\"name\">");
                    __w.Write(HttpUtility.HtmlEncode(team.GetNameTranslation(null)));
                    __w.Write("</td>\n                                                                        </tr>\n                                                                        ");
                }
            }
            __w.Write("\n                                                                  </tbody>\n                                                                </table>\n                                                              </div>\n                                                            </div>\n                                                          <img src=\"");
            __w.Write(General.PathPrefix());
            __w.Write(@"img/switch.png"" class=""swapImage""/>
                                                          <div class=""tableMultiselect-wrapper"">
                                                            <div class=""tableMultiselect-scroll"">
                                                              <table class=""selecteds tableMultiselect"">
                                                                <thead>
                                                                  <tr>
                                                                    <th>");
            __w.Write(Tr.Do("Team", Tr.TranslationEncoding.HttpContextCurrentTranslate, new object[0]));
            __w.Write("</th>\n                                                                    <th>");
            __w.Write(Tr.Do("Allow Edit", Tr.TranslationEncoding.HttpContextCurrentTranslate, new object[0]));
            // In the template neither follow-up radio is checked and the days box is empty.
            // Numbered rows, by contrast, always have exactly one radio checked.
            __w.Write("</th>\n                                                                    </tr>\n                                                                  </thead>\n                                                                    <tbody>\n                                                                  </tbody>\n                                                                </table>\n                                                             </div>\n                                                            </div>\n                                                          <input type=\"hidden\" class=\"teamsHdn\" name=\"teamsdummy\"/>\n                                                      </div>\n                                                    </td>\n                                                </tr>\n                                            </table>\n                                        </div>\n                                        <div class=\"followupconstruction\" style=\"margin-left: 10px;margin-top: 1px;\">\n                                            <table>\n                                                <tr>\n                                                    <td><input class=\"followuptypex\" style=\"margin: 0px;\" type=\"radio\" name=\"followuptypedummy\" id=\"followuptypexdummy\" value=\"0\"/></td>\n                                                    <td><label class=\"followuptypexlabel\" for=\"followuptypexdummy\">Simply flagged</label></td>\n                                                    <td>&nbsp;</td>\n                                                </tr>\n                                                <tr>\n                                                    <td><input class=\"followuptypey\" style=\"margin: 0px;\" type=\"radio\" name=\"followuptypedummy\" id=\"followuptypeydummy\"  value=\"1\"/></td>\n                                                    <td><label class=\"followuptypeylabel\" for=\"followuptypeydummy\">Delayed</label></td>\n                                                    <td>\n                                                        <input class=\"number followupdays\" id=\"followupdaysdummy\" name=\"followupdaysdummy\" style=\"width: 50px;\"/>\n                                                        <span>days</span>\n                                                    </td>\n                                                </tr>\n                                            </table>\n                                        </div>\n                                    </td>\n                                    <td valign=\"top\">\n                                        <a href=\"#\" style=\"float: right;\" class=\"removeAction btn\" title=\"remove action\"><img src=\"");
            __w.Write(General.PathPrefix());
            __w.Write("images/minus.png\" alt=\"remove condition\" width=\"10\" height=\"10\"/></a>\n                                    </td>\n                                </tr>\n                            </table>\n                    </td>\n                </tr>\n                ");
            // One visible row is written per merged action or task row, numbered i + 1 in table
            // order. Inside one row, every field that row holds (action type, action value, task
            // fields, agents, teams and follow-up fields) uses the same number.
            for (int i = 0; i < actions.Rows.Count; i++)
            {
                __w.Write("\n                <tr>\n                        <td class=\"actiontd\" style=\"position: relative;\">\n                            <table style=\"width: 100%\">\n                                <tr>\n                                    <td valign=\"top\" style=\"width: 125px;\">\n                                        <select class=\"actiontype\" name=\"actiontype");
                // This passes the int to HtmlEncode as an object. For row index 0 it writes "1".
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" id=\"actiontype");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" style=\"float: left; width: 320px;\">\n                                            <option value=\"1\" ");
                // Each option test casts "type" to int. This works for every row because both
                // halves of the union give a type: task rows the literal 6, action rows their
                // stored type. Exactly one option is selected when the type is between 1 and 9.
                if (((int) actions.Rows[i]["type"]) == 1)
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Set Ticket Type</option>\n                                            <option value=\"2\" ");
                if (((int) actions.Rows[i]["type"]) == 2)
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Set State</option>\n                                            <option value=\"3\" ");
                if (((int) actions.Rows[i]["type"]) == 3)
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Set Priority</option>\n                                            <option value=\"4\" ");
                if (((int) actions.Rows[i]["type"]) == 4)
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Assign to Team</option>\n                                            <option value=\"5\" ");
                if (((int) actions.Rows[i]["type"]) == 5)
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Assign to Agent</option>\n                                            <option value=\"6\" ");
                if (((int) actions.Rows[i]["type"]) == 6)
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Add Event</option>\n                                            <option value=\"7\" ");
                if (((int) actions.Rows[i]["type"]) == 7)
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Set follow up</option>\n                                            <option value=\"8\" ");
                if (((int) actions.Rows[i]["type"]) == 8)
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Set personal</option>\n                                            <option value=\"9\" ");
                if (((int) actions.Rows[i]["type"]) == 9)
                {
                    __w.Write("selected=\"selected\"");
                }
                __w.Write(">Assign to Agent and subscribe previous Agent</option>\n                                        </select>\n                                    </td>\n                                    <td valign=\"top\">\n                                        <select class=\"actionaction\" name=\"actionaction");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" id=\"actionaction");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" style=\"float: left; width: 227px; margin-left: 10px; ");
                // The secondary select is hidden for types 6, 7 and 8, since those rows use the
                // task panel, the follow-up panel or no extra input. Types 1 to 5 and 9 show it.
                if (((((int) actions.Rows[i]["type"]) == 7) || (((int) actions.Rows[i]["type"]) == 8)) || (((int) actions.Rows[i]["type"]) == 6))
                {
                    __w.Write("display: none;");
                }
                __w.Write("\" data-selected=\"");
                // The select is written with no options, so the stored typeid travels only in
                // data-selected. Task rows have typeid NULL, and DBNull encodes to an empty
                // string, so their data-selected is "".
                __w.Write(HttpUtility.HtmlEncode(actions.Rows[i]["typeid"]));
                __w.Write("\"></select>\n                                        <div class=\"taskconstruction\" style=\"margin-left: 10px; float: left; margin-top: -5px; ");
                // The task panel is shown only for type 6. Every other row still gets the whole
                // hidden panel, filled with defaults, so each row has the same set of numbered
                // fields.
                if (((int) actions.Rows[i]["type"]) != 6)
                {
                    __w.Write("display: none;");
                }
                __w.Write("\">\n                                            <table>\n                                                <tr>\n                                                    <td><label><strong>Title</strong></label></td>\n                                                    <td>\n                                                        <input type=\"text\" class=\"tasktitle required\" id=\"tasktitle");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" name=\"tasktitle");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" style=\"width: 250px;\" value=\"");
                // Title and description are filled only for task rows. Other rows get "" instead
                // of the NULL task columns.
                __w.Write(HttpUtility.HtmlEncode((((int) actions.Rows[i]["type"]) == 6) ? actions.Rows[i]["title"] : ""));
                __w.Write("\" />\n                                                    </td>\n                                                </tr>\n                                                <tr>\n                                                    <td valign=\"top\"><label><strong>Description</strong></label></td>\n                                                    <td>\n                                                        <textarea cols=\"24\" rows=\"5\" class=\"taskdescription\" id=\"taskdescription");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" name=\"taskdescription");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" style=\"width: 250px\">");
                __w.Write(HttpUtility.HtmlEncode((((int) actions.Rows[i]["type"]) == 6) ? actions.Rows[i]["description"] : ""));
                __w.Write("</textarea>\n                                                    </td>\n                                                </tr>\n                                                <tr>\n                                                    <td><label><strong>Type</strong></label></td>\n                                                    <td>\n                                                        <select class=\"tasktypeselect\" id=\"tasktypeselect");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" name=\"tasktypeselect");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" style=\"width: 250px\">\n                                                            ");
                // Each action row repeats the full event-type list. An option is selected only in
                // a task row and only where its EventTypeID equals the row's eventtypeid.
                foreach (EventType eventType in clonedCachedEventTypes.Values)
                {
                    __w.Write("\n                                                                <option value=\"");
                    __w.Write(eventType.EventTypeID);
                    __w.Write("\" style=\"color: ");
                    __w.Write(HttpUtility.HtmlEncode(eventType.Color));
                    __w.Write(";\" ");
                    // The type check comes first on purpose. eventtypeid is NULL on non-task rows,
                    // and casting it to int would throw, so the && short-circuit must stay in this
                    // order.
                    if ((((int) actions.Rows[i]["type"]) == 6) && (eventType.EventTypeID == ((int) actions.Rows[i]["eventtypeid"])))
                    {
                        __w.Write("selected=\"selected\"");
                    }
                    __w.Write(">");
                    __w.Write(HttpUtility.HtmlEncode(eventType.Name));
                    __w.Write("</option>    \n                                                            ");
                }
                __w.Write("\n                                                        </select>\n                                                    </td>\n                                                </tr>\n                                                <tr>\n                                                    <td style=\"white-space: nowrap;\"><label for=\"allday");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\"><strong>All day</strong></label></td>\n                                                    <td style=\"white-space: nowrap;\">\n                                                        <input type=\"checkbox\" class=\"allday\" id=\"allday");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" name=\"allday");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" ");
                // The same short-circuit order protects this cast: allday is NULL outside task
                // rows, so the bool cast only runs once the type is known to be 6.
                if ((((int) actions.Rows[i]["type"]) == 6) && ((bool) actions.Rows[i]["allday"]))
                {
                    __w.Write("checked=\"checked\"");
                }
                __w.Write("/>\n                                                    </td>\n                                                </tr>\n                                                \n                                                <tr>\n                                                    <td style=\"white-space: nowrap;\"><label for=\"showtoteam");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\"><strong>Show to team</strong></label></td>\n                                                    <td style=\"white-space: nowrap;\">\n                                                        <input type=\"checkbox\" class=\"showtoteam\" id=\"showtoteam");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" name=\"showtoteam");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" ");
                // showtoteam is guarded the same way as allday. Reordering the two conditions
                // would make non-task rows throw.
                if ((((int) actions.Rows[i]["type"]) == 6) && ((bool) actions.Rows[i]["showtoteam"]))
                {
                    __w.Write("checked=\"checked\"");
                }
                __w.Write("/>\n                                                    </td>\n                                                </tr>\n                                                \n                                                <tr>\n                                                    <td style=\"white-space: nowrap;\"><label><strong>Duration</strong></label></td>\n                                                    <td style=\"white-space: nowrap;\">\n                                                        <input type=\"text\" class=\"taskrequired number required\" id=\"taskrequired");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" name=\"taskrequired");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" style=\"width: 60px;\" value=\"");
                // Rows with no stored duration, which includes every non-task row, show 15. This
                // matches the template's default.
                __w.Write(HttpUtility.HtmlEncode((actions.Rows[i]["minutesrequired"] != DBNull.Value) ? actions.Rows[i]["minutesrequired"] : ((object) 15)));
                __w.Write("\"/>&nbsp;minutes\n                                                    </td>\n                                                </tr>\n                                                <tr>\n                                                    <td style=\"white-space: nowrap;\"><label><strong>Minimum delay</strong></label></td>\n                                                    <td style=\"white-space: nowrap;\">\n                                                        <input type=\"text\" class=\"taskdelay number required\" id=\"taskdelay");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" name=\"taskdelay");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" style=\"width: 60px;\" value=\"");
                // Rows with no stored delay show 60. For example, an action of type 2 renders
                // Duration 15 and Minimum delay 60 in its hidden task panel.
                __w.Write(HttpUtility.HtmlEncode((actions.Rows[i]["minutesdelay"] != DBNull.Value) ? actions.Rows[i]["minutesdelay"] : ((object) 60)));
                __w.Write("\"/>&nbsp;minutes\n                                                    </td>\n                                                </tr>\n                                                <tr style=\"white-space: nowrap\">\n                                                    <td style=\"vertical-align: top\"><label style=\"margin-top: 30px; display: inline-block\"><strong>Agent</strong></label></td>\n                                                    <td>\n                                                        <div class=\"agents\" style=\"width: 675px;\">\n                                                          <div class=\"tableMultiselect-wrapper\">\n                                                            <div id=\"allAgents\" class=\"tableMultiselect-scroll\">\n                                                              <table class=\"selectable tableMultiselect\">\n                                                                <thead>\n                                                                  <tr>\n                                                                    <th>");
                __w.Write(Tr.Do("Agent", Tr.TranslationEncoding.HttpContextCurrentTranslate, new object[0]));
                __w.Write("</th>\n                                                                    </tr>\n                                                                  </thead>\n                                                                <tbody>\n                                                                    ");
                // This query runs once per action row, not just for task rows, and is bound to the
                // row's taskid. Non-task rows pass a NULL taskid, which under standard SQL null
                // comparison matches no task agents. Results are ordered by user name. Because of
                // the joins, only agents with a matching agent and user record are returned.
                DataTable selectedAgents = DB.ExecuteDataset(@"SELECT htblspecialrulestaskagents.agentid, htblspecialrulestaskagents.editAllowed, htblagents.active, htblusers.name 
                                                                                                                FROM htblspecialrulestaskagents 
                                                                                                                JOIN htblagents ON htblagents.agentid = htblspecialrulestaskagents.agentid
                                                                                                                JOIN htblusers ON htblusers.userid = htblagents.userid 
                                                                                                                WHERE ruletaskid = @ruletaskid
                                                                                                                ORDER BY htblusers.name", new IDbDataParameter[] { DB.NewDBParameter("@ruletaskid", actions.Rows[i]["taskid"]) });
                // The available-agents list is the filtered cache minus this task's chosen agents.
                // For example, cached agents 3, 5 and 7 with agent 5 chosen list 3 and 7 here, and
                // 5 only on the right.
                foreach (Agent agent in agents.Values)
                {
                    EnumerableRowCollection<DataRow> source = selectedAgents.AsEnumerable();
                    Func<DataRow, bool> predicate = selectedAgent => ((int) selectedAgent["agentid"]) != agent.AgentID;
                    // All returns true when nothing was selected, so an empty selection lists
                    // every filtered agent. Each cached agent is checked against every selected
                    // row, a cost of agents times selections.
                    if (source.All<DataRow>(predicate))
                    {
                        __w.Write("\n                                                                                <tr data-id=\"");
                        __w.Write(agent.AgentID);
                        __w.Write("\">\n                                                                                    <td class=\"name\">");
                        __w.Write(HttpUtility.HtmlEncode(agent.Client.Name));
                        __w.Write("</td>\n                                                                                </tr>\n                                                                        ");
                    }
                }
                __w.Write("\n                                                                  </tbody>\n                                                                </table>\n                                                              </div>\n                                                            </div>\n                                                          <img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write(@"img/switch.png"" class=""swapImage""/>
                                                          <div class=""tableMultiselect-wrapper"">
                                                            <p class=""selectTitle"" style=""margin-top: 0"">
                                                              ");
                __w.Write(Tr.Do("Selected", Tr.TranslationEncoding.HttpContextCurrentTranslate, new object[0]));
                __w.Write("\n                                                             </p>\n                                                            <div class=\"tableMultiselect-scroll\">\n                                                              <table class=\"selecteds tableMultiselect\">\n                                                                <thead>\n                                                                  <tr>\n                                                                    <th>");
                __w.Write(Tr.Do("Name", Tr.TranslationEncoding.HttpContextCurrentTranslate, new object[0]));
                __w.Write("</th>\n                                                                    <th>");
                __w.Write(Tr.Do("Allow Edit", Tr.TranslationEncoding.HttpContextCurrentTranslate, new object[0]));
                __w.Write("</th>\n                                                                    </tr>\n                                                                  </thead>\n                                                                <tbody>\n                                                                ");
                // The right-hand list comes from the query, not from the filtered cache. A chosen
                // agent that is inactive or excluded by the cache filter therefore still appears
                // here.
                foreach (DataRow agentRow in selectedAgents.Rows)
                {
                    __w.Write("\n                                                                        <tr data-id=\"");
                    __w.Write(agentRow["agentid"]);
                    __w.Write("\" class=\"");
                    // Chosen agents whose active flag is false get the extra class nonActive. The
                    // class attribute is written empty for active ones.
                    if (!((bool) agentRow["active"]))
                    {
                        __w.Write(" nonActive");
                    }
                    __w.Write("\">\n                                                                        <td class=\"name\">");
                    __w.Write(HttpUtility.HtmlEncode(agentRow["name"]));
                    __w.Write("</td>\n                                                                        <td><input type='checkbox' class='allowEdit' ");
                    // editAllowed must be a non-null boolean, because the cast throws on DBNull.
                    // True marks the row's allowEdit checkbox as checked.
                    if ((bool) agentRow["editAllowed"])
                    {
                        base.Response.Write("checked");
                    }
                    __w.Write("/></td>\n                                                                        </tr>\n                                                                    ");
                }
                // The hidden agent input is numbered like the rest of the row but is written with
                // no value. The chosen agents exist only in the table rows above it.
                __w.Write("\n                                                                  </tbody>\n                                                                </table>\n                                                             </div>\n                                                            </div>\n                                                          <input type=\"hidden\" class=\"agentsHdn\" name=\"agents");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\"/>\n                                                      </div>\n                                                    \n\n                                                    <div class=\"teams\" style=\"margin-top: 10px;\">\n                                                          <div class=\"tableMultiselect-wrapper teams\" style=\"vertical-align: top\">\n                                                            <div class=\"tableMultiselect-scroll\">\n                                                              <table class=\"selectable tableMultiselect\">\n                                                                <thead>\n                                                                  <tr>\n                                                                    <th>");
                __w.Write(Tr.Do("Team", Tr.TranslationEncoding.HttpContextCurrentTranslate, new object[0]));
                __w.Write("</th>\n                                                                    </tr>\n                                                                  </thead>\n                                                                <tbody>\n                                                                ");
                // This is the team counterpart of the agent query, bound to the same taskid and
                // ordered by team name. The columns come back as TeamID, editAllowed, color and
                // teamname.
                DataTable selectedTeams = DB.ExecuteDataset(@"SELECT htblspecialrulestaskteams.TeamID, htblspecialrulestaskteams.editAllowed, htblteams.color, htblteams.teamname 
                                                                                                                    FROM htblspecialrulestaskteams 
                                                                                                                    JOIN htblteams on htblteams.teamid = htblspecialrulestaskteams.teamid
                                                                                                                    WHERE htblspecialrulestaskteams.ruletaskid = @ruletaskid
                                                                                                                    ORDER BY htblteams.teamname", new IDbDataParameter[] { DB.NewDBParameter("@ruletaskid", actions.Rows[i]["taskid"]) });
                // Teams already chosen for this task are left out of the available list. With no
                // chosen teams, every cached team is listed.
                foreach (Team team in teams.Values)
                {
                    EnumerableRowCollection<DataRow> source = selectedTeams.AsEnumerable();
                    // The lookup uses "teamid" while the query returns TeamID. This works because
                    // DataRow lookup by column name falls back to a case-insensitive match when no
                    // exact match exists.
                    Func<DataRow, bool> predicate = selectedTeam => ((int) selectedTeam["teamid"]) != team.TeamID;
                    if (source.All<DataRow>(predicate))
                    {
                        __w.Write("\n                                                                        <tr data-id=\"");
                        __w.Write(team.TeamID);
                        __w.Write("\">\n                                                                        <td style=\"color: ");
                        __w.Write(HttpUtility.HtmlEncode(team.Color));
                        __w.Write("\" class=\"name\">");
                        __w.Write(HttpUtility.HtmlEncode(team.GetNameTranslation(null)));
                        __w.Write("</td>\n                                                                        </tr>\n                                                                        ");
                    }
                }
                __w.Write("\n                                                                  </tbody>\n                                                                </table>\n                                                              </div>\n                                                            </div>\n                                                          <img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write(@"img/switch.png"" class=""swapImage""/>
                                                          <div class=""tableMultiselect-wrapper"">
                                                            <div class=""tableMultiselect-scroll"">
                                                              <table class=""selecteds tableMultiselect"">
                                                                <thead>
                                                                  <tr>
                                                                    <th>");
                __w.Write(Tr.Do("Team", Tr.TranslationEncoding.HttpContextCurrentTranslate, new object[0]));
                __w.Write("</th>\n                                                                    <th>");
                __w.Write(Tr.Do("Allow Edit", Tr.TranslationEncoding.HttpContextCurrentTranslate, new object[0]));
                __w.Write("</th>\n                                                                    </tr>\n                                                                  </thead>\n                                                                    <tbody>\n                                                                    ");
                // Each chosen team is shown with its stored color and teamname from the query, not
                // with the cached team's translated name. Its allowEdit checkbox follows
                // editAllowed.
                foreach (DataRow teamRow in selectedTeams.Rows)
                {
                    __w.Write("\n                                                                        <tr data-id=\"");
                    __w.Write(teamRow["teamid"]);
                    __w.Write("\" >\n                                                                        <td style=\"color: ");
                    __w.Write(HttpUtility.HtmlEncode(teamRow["color"]));
                    __w.Write("\" class=\"name\">");
                    __w.Write(HttpUtility.HtmlEncode(teamRow["teamname"]));
                    __w.Write("</td>\n                                                                        <td><input type='checkbox' class='allowEdit' ");
                    if ((bool) teamRow["editAllowed"])
                    {
                        base.Response.Write("checked");
                    }
                    __w.Write(" /></td>\n                                                                        </tr>\n                                                                    ");
                }
                __w.Write("\n                                                                  </tbody>\n                                                                </table>\n                                                             </div>\n                                                            </div>\n                                                          <input type=\"hidden\" class=\"teamsHdn\" name=\"teams");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\"/>\n                                                      </div>\n                                                    </td>\n                                                </tr>\n                                            </table>\n                                        </div>\n                                        <div class=\"followupconstruction\" style=\"margin-left: 10px;margin-top: 1px; ");
                // The follow-up panel is shown only for type 7, but it is written, hidden, for
                // every row. That keeps followuptype, followupdays and the other numbered names
                // present in each row.
                if (((int) actions.Rows[i]["type"]) != 7)
                {
                    __w.Write("display: none;");
                }
                __w.Write("\">\n                                            <table>\n                                                <tr>\n                                                    <td><input class=\"followuptypex\" style=\"margin: 0px;\" type=\"radio\" name=\"followuptype");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" id=\"followuptypex");
                __w.Write(HttpUtility.HtmlEncode((i + 1).ToString()));
                __w.Write("\" ");
                // "Simply flagged" is checked when the row is not type 7, or when it is type 7
                // with typeid -99999. The type test is placed before the typeid cast so that NULL
                // typeids on task rows are never cast.
                if ((((int) actions.Rows[i]["type"]) != 7) || ((((int) actions.Rows[i]["typeid"]) == -99999) && (((int) actions.Rows[i]["type"]) == 7)))
                {
                    __w.Write("checked=\"checked\"");
                }
                __w.Write(" value=\"0\"/></td>\n                                                    <td><label class=\"followuptypexlabel\" for=\"followuptypex");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\">Simply flagged</label></td>\n                                                    <td>&nbsp;</td>\n                                                </tr>\n                                                <tr>\n                                                    <td><input class=\"followuptypey\" style=\"margin: 0px;\" type=\"radio\" name=\"followuptype");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" id=\"followuptypey");
                __w.Write(HttpUtility.HtmlEncode((i + 1).ToString()));
                __w.Write("\" ");
                // "Delayed" is checked only for type 7 with a typeid other than -99999. Combined
                // with the previous test, exactly one radio is checked in every row: type 7 with
                // typeid 3 checks Delayed, and type 2 checks Simply flagged.
                if ((((int) actions.Rows[i]["type"]) == 7) && (((int) actions.Rows[i]["typeid"]) != -99999))
                {
                    __w.Write("checked=\"checked\"");
                }
                __w.Write(" value=\"1\"/></td>\n                                                    <td><label class=\"followuptypeylabel\" for=\"followuptypey");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\">Delayed</label></td>\n                                                    <td>\n                                                        <input ");
                // The days box is disabled whenever "Simply flagged" is the checked radio. The
                // condition is the same as for that radio, with the operands reordered, and again
                // the type is tested before typeid is cast.
                if ((((int) actions.Rows[i]["type"]) != 7) || ((((int) actions.Rows[i]["type"]) == 7) && (((int) actions.Rows[i]["typeid"]) == -99999)))
                {
                    __w.Write("disabled=\"disabled\"");
                }
                __w.Write(" class=\"number followupdays\" id=\"followupdays");
                __w.Write(HttpUtility.HtmlEncode((i + 1).ToString()));
                __w.Write("\" name=\"followupdays");
                __w.Write(HttpUtility.HtmlEncode(i + 1));
                __w.Write("\" style=\"width: 50px;\" value=\"");
                // The days value is chosen in three cases. Non-follow-up rows get 15. Type 7 with
                // typeid -99999 gets an empty box. Any other type 7 row shows its typeid as the
                // day count, so typeid 3 renders "3".
                __w.Write((((int) actions.Rows[i]["type"]) != 7) ? ((object) 15) : ((((int) actions.Rows[i]["typeid"]) == -99999) ? ((object) "") : ((object) actions.Rows[i]["typeid"])));
                __w.Write("\"/>\n                                                        <span>days</span>\n                                                    </td>\n                                                </tr>\n                                            </table>\n                                        </div>\n                                    </td>\n                                    <td valign=\"top\">\n                                        <a href=\"#\" style=\"float: right;\" class=\"removeAction btn\" title=\"remove action\"><img src=\"");
                __w.Write(General.PathPrefix());
                __w.Write("images/minus.png\" alt=\"remove condition\" width=\"10\" height=\"10\"/></a>\n                                    </td>\n                                </tr>\n                            </table>\n                        </td>\n                    </tr>\n                ");
            }
            // The add-action link follows the actions table, including the hidden template row.
            // Its image path uses the same prefix as the other icons.
            __w.Write("\n\n            </table>\n            <div style=\"margin-top: 10px; margin-bottom: 5px;\">\n                <a style=\"margin-left: 4px; margin-top: -4px;\" href=\"#\" id=\"addAction\" class=\"btn\" title=\"add action\"><img src=\"");
            __w.Write(General.PathPrefix());
            // nrofconditions equals the number of stored conditions, which is also the highest
            // suffix used by the condition fields. For three conditions it holds 3, and the fields
            // run from 1 to 3.
            __w.Write("images/plus.png\" alt=\"add action\" width=\"10\" height=\"10\"/></a>\n            </div>\n        </fieldset>\n\n        <input id=\"nrofconditions\" name=\"nrofconditions\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(conditions.Rows.Count));
            // nrofactions counts only the numbered rows from the merged query, never the hidden
            // template row. A rule with two tasks and one action writes 3, with suffixes 1 to 3.
            __w.Write("\" style=\"display: none;\"/>\n        <input id=\"nrofactions\" name=\"nrofactions\" value=\"");
            __w.Write(HttpUtility.HtmlEncode(actions.Rows.Count));
            __w.Write("\" style=\"display: none;\"/>\n    ");
        }
    }
}
