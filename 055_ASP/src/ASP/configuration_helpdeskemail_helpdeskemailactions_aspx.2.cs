#pragma warning disable 1591

using System.Linq;

namespace ASP {
    
    
    /// <summary>
    /// configuration_helpdeskemail_helpdeskemailactions_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Produces the whole add-rule editor in one forward pass, alternating fixed markup with
        /// values read from the event type, agent and team caches at the moment of the call, so the
        /// lists always reflect cache contents at render time; nothing is buffered, so output order
        /// is exactly call order and any exception from a cache lookup stops output partway through
        /// the markup.
        /// </summary>
        private void __RenderfrmAddRule(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Fixed markup for the rule header and the first condition row: the name input is
            // marked required, and the condition type list offers only the values 1, 2, 5 and 6,
            // so 3 and 4 can never be posted from this list. Every field in the row carries the
            // suffix 1, matching the starting value 1 of the nrofconditions field written at the
            // end. The row's remove link starts hidden, so a freshly rendered form shows no way to
            // drop its only condition, and the errorTd cell holds an "Invalid Regex!" message that
            // also starts hidden.
            __w.Write("\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n            <tr>\n                <td valign=\"top\"><label for=\"name\">Name</label></td>\n                <td valign=\"top\"><input type=\"text\" id=\"name\" name=\"name\" class=\"required stylish\" style=\"width: 300px;\"/></td>\n            </tr>\n            <tr>\n                <td valign=\"top\"><label for=\"description\">Description</label></td>\n                <td valign=\"top\"><textarea rows=\"2\" cols=\"50\" id=\"description\" name=\"description\" class=\"stylish\" style=\"width: 300px;\"></textarea></td>\n            </tr>\n            <tr>\n                <td></td>\n                <td>\n                    <table>\n                        <tr>\n                            <td><input type=\"checkbox\" id=\"stopdispatching\" name=\"stopdispatching\"/></td>\n                            <td><label for=\"stopdispatching\">Stop processing more rules</label></td>\n                        </tr>\n                    </table>\n                </td>\n            </tr>\n        </table>\n\n        <fieldset style=\"min-width: 450px;padding: 7px\">\n            <legend>Conditions</legend>\n            <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif; font-size:12px; margin-top: 5px; width: 100%;\" id=\"conditionstable\">\n                <tr id=\"conditiontr\">\n                    <td class=\"conditiontd\" style=\"position: relative;\">\n                        <select class=\"conditiontype\" name=\"conditiontype1\" id=\"conditiontype1\" style=\"width: 100px; float: left;\">\n                            <option value=\"1\">Subject</option>\n                            <option value=\"2\">Description</option>\n                            \n                            \n                            <option value=\"5\">From E-mail</option>\n                            <option value=\"6\">To E-mail</option>\n                        </select>\n                        <select class=\"conditioncondition\" name=\"conditioncondition1\" id=\"conditioncondition1\" style=\"width: 90px; float: left; margin-left: 10px;\">\n                            <option value=\"1\">Equal</option>\n                            <option value=\"2\">Not Equal</option>\n                            <option value=\"3\">Like</option>\n                            <option value=\"4\">Not Like</option>\n                        </select>\n                        <input type=\"text\" class=\"conditiontext required\" name=\"conditiontext1\" id=\"conditiontext1\" style=\"margin-left: 10px;width:400px\"/>\n                        <a style=\"margin-left: 10px;display: none;\" href=\"#\" class=\"removeCondition btn\" title=\"remove condition\"><img src=\"");
            // Image URLs are built as the PathPrefix result followed by a relative path, for
            // example PathPrefix plus "images/minus.png", so the prefix must end where the
            // relative path can be appended directly.
            __w.Write(LS.General.PathPrefix());
            __w.Write("images/minus.png\" alt=\"remove condition\" width=\"10\" height=\"10\"/></a>\n                    </td>\n                    <td class=\"errorTd\">\n                        <span class=\"regexerror\" style=\"display: none; color: tomato\">Invalid Regex!</span>\n                    </td>\n                </tr>\n            </table>\n            <div style=\"margin-top: 10px; margin-bottom: 5px;\">\n                <a style=\"margin-left: 4px; margin-top: -4px;\" href=\"#\" id=\"addCondition\" class=\"btn\" title=\"add condition\"><img src=\"");
            __w.Write(LS.General.PathPrefix());
            // Closes the condition fieldset and opens the action row: action types 1 to 9 are
            // listed, while the actionaction list beside them is written empty, so none of its
            // options come from this method. The task block that follows has the dynBlock class
            // and starts hidden, and its fields again carry the suffix 1.
            __w.Write("images/plus.png\" alt=\"add condition\" width=\"10\" height=\"10\"/></a>\n            </div>\n        </fieldset>\n\n        <fieldset style=\"min-width: 450px;padding: 5px\">\n            <legend>Actions</legend>\n            <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif; font-size:12px; margin-top: 5px; margin-right: 25px; width: 100%;\" id=\"actionstable\">\n                <tr id=\"actiontr\">\n                    <td class=\"actiontd\" style=\"position: relative;\">\n                        <table style=\"width: 100%;\">\n                            <tr>\n                                <td valign=\"top\" style=\"width: 125px;\">\n                                    <select class=\"actiontype\" name=\"actiontype1\" id=\"actiontype1\" style=\"width:320px\">\n                                        <option value=\"1\">Set Ticket Type</option>\n                                        <option value=\"2\">Set State</option>\n                                        <option value=\"3\">Set Priority</option>\n                                        <option value=\"4\">Assign to Team</option>\n                                        <option value=\"5\">Assign to Agent</option>\n                                        <option value=\"6\">Add Event</option>\n                                        <option value=\"7\">Set follow up</option>\n                                        <option value=\"8\">Set personal</option>\n                                        <option value=\"9\">Assign to Agent and subscribe previous Agent</option>\n                                    </select>\n                                </td>\n                                <td valign=\"top\">\n                                    <select class=\"actionaction\" name=\"actionaction1\" id=\"actionaction1\" style=\"float: left; margin-left: 10px;\"></select>\n                                    <div class=\"taskconstruction dynBlock\" style=\"display: none; margin-left: 10px; margin-top: -5px;\">\n                                        <table style=\"width: 100%\">\n                                            <tr>\n                                                <td style=\"width: 105px;\"><label><strong>Title</strong></label></td>\n                                                <td>\n                                                    <input type=\"text\" class=\"tasktitle required stylish\" id=\"tasktitle1\" name=\"tasktitle1\" style=\"width: 250px;\"/>\n                                                </td>\n                                            </tr>\n                                            <tr>\n                                                <td valign=\"top\" style=\"width: 105px;\"><label><strong>Description</strong></label></td>\n                                                <td>\n                                                    <textarea cols=\"24\" rows=\"5\" class=\"taskdescription stylish\" id=\"taskdescription1\" name=\"taskdescription1\" style=\"width: 250px\"></textarea>\n                                                </td>\n                                            </tr>\n                                            <tr>\n                                                <td style=\"white-space: nowrap;width: 105px;\"><label><strong>Type</strong></label></td>\n                                                <td>\n                                                    <select class=\"tasktypeselect stylish\" id=\"tasktypeselect1\" name=\"tasktypeselect1\" style=\"width: 250px\">\n                                                         ");
            
// The event type dictionary is fetched once per render and reused for every option in the task
// type list.
System.Collections.Generic.Dictionary<int, LS.Models.Helpdesk.EventType> eventTypes = LS.Controllers.Helpdesk.EventTypeController.GetClonedCachedEventTypes();
            
 // One option per dictionary value, in the dictionary's enumeration order; an empty cache leaves
 // the task type list with no options at all.
 foreach (LS.Models.Helpdesk.EventType eventType in eventTypes.Values) { 
            
            __w.Write("\n                                                            <option value=\"");
            
// The option value is the EventTypeID, encoded like the other fields, so the posted
// tasktypeselect1 value is that ID as text.
__w.Write(System.Web.HttpUtility.HtmlEncode(eventType.EventTypeID));
            
            __w.Write("\" style=\"color: ");
            
                                                                                              // The event type colour is placed inside an inline
                                                                                              // style as the option's text colour, so a colour
                                                                                              // value such as "#ff0000" yields style="color:
                                                                                              // #ff0000;".
                                                                                              __w.Write(System.Web.HttpUtility.HtmlEncode(eventType.Color));
            
            __w.Write(";\">");
            
                                                                                                                        // The visible option text is the encoded event type
                                                                                                                        // name.
                                                                                                                        __w.Write(System.Web.HttpUtility.HtmlEncode(eventType.Name));
            
            __w.Write("</option>    \n                                                        ");
            
 } 
            
            // Rest of the task block: All day and Visible to all agents checkboxes, then Duration
            // and Minimum delay inputs that carry the number and required classes and start at 15
            // and 60 minutes. It then opens the agent picker, whose left table has the selectable
            // class and the id allAgents.
            __w.Write("\n                                                    </select>\n                                                </td>\n                                            </tr>\n                                            <tr>\n                                                <td style=\"white-space: nowrap;width: 105px;\"><label for=\"allday1\"><strong>All day</strong></label></td>\n                                                <td style=\"white-space: nowrap;\">\n                                                    <input type=\"checkbox\" class=\"allday\" id=\"allday1\" name=\"allday1\"/>\n                                                </td>\n                                            </tr>\n                                            <tr>\n                                                <td style=\"white-space: nowrap;width: 105px;\"><label for=\"showtoteam1\"><strong>Visible to all agents</strong></label></td>\n                                                <td style=\"white-space: nowrap;\">\n                                                    <input type=\"checkbox\" class=\"showtoteam\" id=\"showtoteam1\" name=\"showtoteam1\"/>\n                                                </td>\n                                            </tr>\n                                            <tr>\n                                                <td style=\"white-space: nowrap;width: 105px;\"><label><strong>Duration</strong></label></td>\n                                                <td style=\"white-space: nowrap;\">\n                                                    <input type=\"text\" class=\"taskrequired number required stylish\" id=\"taskrequired1\" name=\"taskrequired1\" style=\"width: 60px;\" value=\"15\"/>&nbsp;minutes\n                                                </td>\n                                            </tr>\n                                            <tr>\n                                                <td style=\"white-space: nowrap;width: 105px;\"><label><strong>Minimum delay</strong></label></td>\n                                                <td style=\"white-space: nowrap;\">\n                                                    <input type=\"text\" class=\"taskdelay number required stylish\" id=\"taskdelay1\" name=\"taskdelay1\" style=\"width: 60px;\" value=\"60\"/>&nbsp;minutes\n                                                </td>\n                                            </tr>\n                                            <tr style=\"white-space: nowrap;width: 105px;\">\n                                                <td style=\"vertical-align: top\"><label style=\"margin-top: 30px; display: inline-block\"><strong>Agents</strong></label></td>\n                                                <td>\n                                                    <div class=\"agents tableMultiselect-container\">\n                                                      <div class=\"tableMultiselect-wrapper\">\n                                                        <div id=\"allAgents\" class=\"tableMultiselect-scroll\">\n                                                          <table class=\"selectable tableMultiselect\">\n                                                            <thead>\n                                                              <tr>\n                                                                <th>");
            __w.Write(LS.Tr.Do("Agent"));
            __w.Write("</th>\n                                                                </tr>\n                                                              </thead>\n                                                            <tbody>\n                                                              ");
            
 // Only agents that are Active and whose Client.ClientID is not -1 are kept, and the result is
 // rebuilt as a dictionary keyed as in the cache, so an inactive agent or one with ClientID -1
 // never appears in the picker.
 var agents = LS.Controllers.Helpdesk.AgentController.GetClonedCachedAgents().Where(agent => agent.Value.Active && agent.Value.Client.ClientID != -1).ToDictionary(agent => agent.Key, agent => agent.Value); 
            
            __w.Write("\n                                                                ");
            
 // One table row per kept agent; with no kept agents the tbody stays empty but the picker is still
 // drawn.
 foreach (LS.Models.Helpdesk.Agent agent in agents.Values) { 
            
            __w.Write("\n                                                                    <tr data-id=\"");
            
// The row's data-id holds the AgentID, which is the value the row stands for, while the visible
// cell below shows a name.
__w.Write(agent.AgentID);
            
            __w.Write("\">\n                                                                        <td class=\"name\">");
            
                                                  // The shown name comes from the agent's Client
                                                  // record, not from the agent itself.
                                                  __w.Write(System.Web.HttpUtility.HtmlEncode(agent.Client.Name));
            
            __w.Write("</td>\n                                                                    </tr>\n                                                                ");
            
 } 
            
            // Closes the list of available agents and places the switch image between it and the
            // selected-agents table.
            __w.Write("\n                                                              </tbody>\n                                                            </table>\n                                                          </div>\n                                                        </div>\n                                                      <img src=\"");
            
__w.Write(LS.General.PathPrefix());
            
            __w.Write("img/switch.png\" class=\"swapImage\"/>\n                                                      <div class=\"tableMultiselect-wrapper\">\n                                                        <p class=\"selectTitle\" style=\"margin-top: 0\">\n                                                          ");
            
                                              __w.Write(LS.Tr.Do("Selected"));
            
            // Starts the right-hand table for selected agents, whose header has Name and Allow
            // Edit columns.
            __w.Write("\n                                                         </p>\n                                                        <div class=\"tableMultiselect-scroll\">\n                                                          <table class=\"selecteds tableMultiselect\">\n                                                            <thead>\n                                                              <tr>\n                                                                <th>");
            __w.Write(LS.Tr.Do("Name"));
            __w.Write("</th>\n                                                                <th>");
            __w.Write(LS.Tr.Do("Allow Edit"));
            // The selected-agents tbody is written empty and the hidden agentsHdn field named
            // agents1 gets no value here, so both start empty on every render. The team picker
            // that follows repeats the same two-table layout with its own selectable table.
            __w.Write("</th>\n                                                                </tr>\n                                                              </thead>\n                                                            <tbody>\n                                                              </tbody>\n                                                            </table>\n                                                         </div>\n                                                        </div>\n                                                      <input type=\"hidden\" class=\"agentsHdn\" name=\"agents1\"/>\n                                                      </div>\n                                                    \n\n                                                    <div class=\"teams tableMultiselect-container\" style=\"margin-top: 10px;\">\n                                                      <div class=\"tableMultiselect-wrapper\" style=\"vertical-align: top\">\n                                                        <div class=\"tableMultiselect-scroll\">\n                                                          <table class=\"selectable tableMultiselect\">\n                                                            <thead>\n                                                              <tr>\n                                                                <th>");
            __w.Write(LS.Tr.Do("Team"));
            __w.Write("</th>\n                                                                </tr>\n                                                              </thead>\n                                                            <tbody>\n                                                              ");
            
 // Teams are ordered by Name before being copied into a dictionary whose values are then
 // enumerated for the rows below.
 var teams = LS.Controllers.Helpdesk.TeamController.GetClonedCachedTeams().OrderBy(team => team.Value.Name).ToDictionary(team => team.Key, team => team.Value); 
            
            __w.Write("\n                                                                ");
            
 // One row per cached team; an empty team cache leaves the available-teams tbody empty.
 foreach (LS.Models.Helpdesk.Team team in teams.Values) { 
            
            __w.Write("\n                                                                    <tr data-id=\"");
            
// The row's data-id is the TeamID.
__w.Write(team.TeamID);
            
            __w.Write("\">\n                                                                        <td style=\"color: ");
            
                                   // The team colour becomes the inline text colour of the name
                                   // cell, encoded first.
                                   __w.Write(System.Web.HttpUtility.HtmlEncode(team.Color));
            
            __w.Write("\" class=\"name\">");
            
                                                                            // The visible team label is the encoded result of
                                                                            // GetNameTranslation rather than the raw Name used
                                                                            // for sorting, so the displayed order can differ
                                                                            // from alphabetical order of the labels.
                                                                            __w.Write(System.Web.HttpUtility.HtmlEncode(team.GetNameTranslation()));
            
            __w.Write("</td>\n                                                                    </tr>\n                                                                 ");
            
} 
            
            __w.Write("\n                                                              </tbody>\n                                                            </table>\n                                                          </div>\n                                                        </div>\n                                                      <img src=\"");
            
__w.Write(LS.General.PathPrefix());
            
            // Finishes the team picker with an empty selected-teams table and a hidden teamsHdn
            // field named teams1. It then writes the hidden follow-up block: two radios share the
            // name followuptype1, value 0 "Simply flagged" is checked by default, and value 1
            // "Delayed" pairs with a followupdays1 input that starts disabled with 15. A disabled
            // input is not posted with the form, so followupdays1 is absent from the post while it
            // stays disabled.
            __w.Write("img/switch.png\" class=\"swapImage\"/>\n                                                      <div class=\"tableMultiselect-wrapper\">\n                                                        <div class=\"tableMultiselect-scroll\">\n                                                          <table class=\"selecteds tableMultiselect\">\n                                                            <thead>\n                                                              <tr>\n                                                                <th>");
            __w.Write(LS.Tr.Do("Team"));
            __w.Write("</th>\n                                                                <th>");
            __w.Write(LS.Tr.Do("Allow Edit"));
            __w.Write("</th>\n                                                                </tr>\n                                                              </thead>\n                                                                <tbody>\n                                                              </tbody>\n                                                            </table>\n                                                         </div>\n                                                        </div>\n                                                      <input type=\"hidden\" class=\"teamsHdn\" name=\"teams1\"/>\n                                                      </div>\n                                                </td>\n                                            </tr>\n                                            \n                                        </table>\n                                    </div>\n                                    <div class=\"followupconstruction dynBlock\" style=\"display: none; margin-left: 10px; float: left; margin-top: 1px;\">\n                                        <table>\n                                            <tr>\n                                                <td><input class=\"followuptypex\" style=\"margin: 0px;\" type=\"radio\" name=\"followuptype1\" id=\"followuptypex1\" checked=\"checked\" value=\"0\"/></td>\n                                                <td><label class=\"followuptypexlabel\" for=\"followuptypex1\">Simply flagged</label></td>\n                                                <td>&nbsp;</td>\n                                            </tr>\n                                            <tr>\n                                                <td><input class=\"followuptypey\" style=\"margin: 0px;\" type=\"radio\" name=\"followuptype1\" id=\"followuptypey1\" value=\"1\"/></td>\n                                                <td><label class=\"followuptypeylabel\" for=\"followuptypey1\">Delayed</label></td>\n                                                <td>\n                                                    <input disabled=\"disabled\" class=\"number followupdays\" id=\"followupdays1\" name=\"followupdays1\" style=\"width: 50px;\" value=\"15\"/>\n                                                    <span>days</span>\n                                                </td>\n                                            </tr>\n                                        </table>\n                                    </div>\n                                </td>\n                                <td valign=\"top\">\n                                    <a href=\"#\" style=\"float: right;\" class=\"removeAction btn\" title=\"remove action\"><img src=\"");
            
__w.Write(LS.General.PathPrefix());
            
            // Unlike the condition row, the action row's remove link is written visible. This is
            // followed by the link with id addAction below the actions table.
            __w.Write("images/minus.png\" alt=\"remove condition\" width=\"10\" height=\"10\"/></a>\n                                </td>\n                            </tr>\n                        </table>\n                    </td>\n                </tr>\n            </table>\n            <div style=\"margin-top: 10px; margin-bottom: 5px;\">\n                <a style=\"margin-left: 4px; margin-top: -4px;\" href=\"#\" id=\"addAction\" class=\"btn\" title=\"add action\"><img src=\"");
            
__w.Write(LS.General.PathPrefix());
            
            // The hidden counters nrofconditions and nrofactions both start at 1, matching the
            // single condition row and single action row written above with suffix 1, and they are
            // posted with the other fields.
            __w.Write("images/plus.png\" alt=\"add action\" width=\"10\" height=\"10\"/></a>\n            </div>\n        </fieldset>\n\n        <input id=\"nrofconditions\" name=\"nrofconditions\" value=\"1\" style=\"display: none;\"/>\n        <input id=\"nrofactions\" name=\"nrofactions\" value=\"1\" style=\"display: none;\"/>\n    ");
        }
        
        /// <summary>
        /// Creates the rule form control, stores it in editrulefrm, sets its identity, posting and
        /// attributes, and routes its rendering to __Rendereditrulefrm before returning it to the
        /// caller.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControleditrulefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The field is assigned before the form is configured, so editrulefrm already refers
            // to this instance while the remaining settings are applied.
            this.editrulefrm = @__ctrl;
            @__ctrl.ID = "editrulefrm";
            // The form posts back; with the multipart encoding set next, field values arrive as
            // multipart/form-data parts rather than URL-encoded pairs.
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "min-width: 800px;");
            // With a render delegate set, the form calls __Rendereditrulefrm to write its inner
            // content during rendering, and that method receives the writer and this form as its
            // container.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Rendereditrulefrm));
            return @__ctrl;
        }
    }
}

#pragma warning restore 1591
