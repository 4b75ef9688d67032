namespace ASP {
    
    
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// addtemplatefrm control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm addtemplatefrm;
        
        /// <summary>
        /// frmchangetemplatetext control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm frmchangetemplatetext;
        
        /// <summary>
        /// frmchangetemptt control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm frmchangetemptt;
        
        /// <summary>
        /// frmAddRule control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm frmAddRule;
        
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControladdtemplatefrm() {
            global::System.Web.UI.HtmlControls.HtmlForm form = new global::System.Web.UI.HtmlControls.HtmlForm();
            addtemplatefrm = form;
            form.ID = "addtemplatefrm";
            form.Method = "post";
            form.Enctype = "multipart/form-data";
            form.Attributes["class"] = "frmConfigPopup";
            form.Attributes["style"] = "max-width: 940px;";
            form.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(__Renderaddtemplatefrm));
            return form;
        }
        
        private void __Renderaddtemplatefrm(global::System.Web.UI.HtmlTextWriter writer, global::System.Web.UI.Control parameterContainer) {
            writer.Write(" \n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px;\">\n            <tr>\n                <td>Name:</td>\n                <td><input type=\"text\" id=\"name\" name=\"name\" style=\"width: 650px;\" class=\"required\"/></td>\n            </tr>\n            <tr><td>&nbsp;</td><td>&nbsp;</td></tr>\n            <tr>\n                <td>&nbsp;</td>\n                <td>\n                    <table>\n                        <tr>\n                            <td><input type=\"checkbox\" id=\"enabled\" name=\"enabled\" checked=\"checked\" style=\"margin-left: -2px;\"/></td>\n                            <td><label for=\"enabled\">Enabled</label></td>\n                        </tr>\n                    </table>\n                </td>\n            </tr>\n            <tr>\n                <td>&nbsp;</td>\n                <td>\n                    <table>\n                        <tr>\n                            <td><input type=\"checkbox\" id=\"addnotehistory\" name=\"addnotehistory\" checked=\"checked\" style=\"margin-left: -2px;\"/></td>\n                            <td><label for=\"addnotehistory\">Add note history</label></td>\n                        </tr>\n                    </table>\n                </td>\n            </tr>\n            <tr>\n                <td>Auto-reply options:</td>\n                <td>\n                    <select id=\"autoreplyoptions\" name=\"autoreplyoptions\" style=\"width: auto;\">\n                        ");
            foreach (LS.Enums.ReplyType replyType in global::System.Enum.GetValues(typeof(LS.Enums.ReplyType))) {
                if (replyType == LS.Enums.ReplyType.None) {
                    continue;
                }
                writer.Write("\n                            <option value=\"");
                writer.Write((int)replyType);
                writer.Write("\" >");
                writer.Write(LS.Extensions.EnumExtension.GetDescription<LS.Enums.ReplyType>(replyType));
                writer.Write("</option>\n                        ");
            }
            writer.Write("\n                    </select>\n                    <img align=\"absmiddle\" class=\"infoImageBalloon2\" id=\"autoreplyinfo\" style=\"cursor: help; margin-top: 2px; margin-left: 5px;display: none\" src=\"");
            writer.Write(LS.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1State change will not be triggered when changing the state while sending a note.\"/>\n                    <span id=\"templateoptionserr\" style=\"color: red; display: none; margin-left: 5px;\">All states and types have been used for this auto-reply option.</span> \n                </td>\n            </tr>\n        </table>\n        <table id=\"templateoptions\" cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px;border: solid 1px #ccc;padding: 5px;margin-left: 111px;background-color: #fafafa;box-shadow: 1px 1px 1px #ccc;\">\n            <tr>\n                <td valign=\"top\">Ticket states:</td>\n                <td valign=\"top\" class=\"templateoptionstypes\">Ticket types:</td>\n                <td valign=\"top\" class=\"templateoptionslists\">Ticket priorities:</td>\n            </tr>\n            <tr>\n                <td valign=\"top\"><table id=\"tstates\" style=\"display: block; max-height: 150px; overflow-y: auto; float: left; min-width: 200px; border: solid 1px #cccccc; box-shadow: 1px 1px 0 #ccc inset; background-color: #ffffff;\"></table></td>\n                <td valign=\"top\" class=\"templateoptionstypes\">\n                    <table id=\"ttypes\" style=\"display: block; max-height: 150px; overflow-y: auto; float: left; min-width: 200px; border: solid 1px #cccccc; box-shadow: 1px 1px 0 #ccc inset; background-color: #ffffff;\"></table>\n                    <span id=\"templateoptionstypeserr\" style=\"color: red; display: none; margin-left: 5px;\">All types have been used for this auto-reply option and state combination.</span>\n                </td>\n                <td valign=\"top\"  class=\"templateoptionslists\"><table id=\"tpriorities\" style=\"display: block; max-height: 150px; overflow-y: auto; float: left; min-width: 200px; border: solid 1px #cccccc; box-shadow: 1px 1px 0 #ccc inset; background-color: #ffffff;\"></table></td>\n            </tr>\n            <tr>\n                <td><a class=\"btn\" id=\"selectallstates\" style=\"margin-left: 10px;\" rel=\"1\">Select all available states</a></td>\n                <td class=\"templateoptionstypes\"><a class=\"btn\" id=\"selectalltypes\" style=\"margin-left: 10px;\" rel=\"1\">Select all available types</a></td>\n                <td class=\"templateoptionslists\"><a class=\"btn\" id=\"selectallpriorities\" style=\"margin-left: 10px;\" rel=\"1\">Select all available priorities</a></td>\n            </tr>\n        </table>\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n            <tr>\n                <td style=\"vertical-align: top;\">Text:</td>\n                <td><textarea rows=\"30\" cols=\"50\" style=\"height: 100px;\" id=\"templatetext\" name=\"templatetext\"></textarea></td>\n            </tr>\n            <tr>\n                <td>Tags:</td>\n                <td>\n                    <div>\n                        <div id=\"tagbtns\">\n                            <ul style=\"padding: 0px; list-style: none; margin: 0px;\">\n                                <li><a class=\"addtag\" href=\"#\">[useremail]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[userid]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[username]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[ticketid]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[subject]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[state]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[tickettype]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[agentemail]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[agentid]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[agentname]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[updateremail]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[updaterid]</a></li>\n                                <li style=\"margin-right: 0px;\"><a class=\"addtag\" href=\"#\">[updatername]</a></li>\n                            </ul>\n                        </div>\n                    </div>\n                </td>\n            </tr>  \n        </table>\n        <input type=\"text\" id=\"subject\" name=\"subject\" style=\"display: none;\"/>\n        <input type=\"hidden\" id=\"showntypes\" name=\"showntypes\"/>\n        <input type=\"hidden\" id=\"shownstates\" name=\"shownstates\"/>\n        <input type=\"hidden\" id=\"shownpriorities\" name=\"shownpriorities\"/>\n    ");
        }
        
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmchangetemplatetext() {
            global::System.Web.UI.HtmlControls.HtmlForm form = new global::System.Web.UI.HtmlControls.HtmlForm();
            frmchangetemplatetext = form;
            form.ID = "frmchangetemplatetext";
            form.Method = "post";
            form.Enctype = "multipart/form-data";
            form.Attributes["class"] = "frmConfigPopup";
            form.Attributes["style"] = "max-width: 940px;";
            form.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(__Renderfrmchangetemplatetext));
            return form;
        }
        
        private void __Renderfrmchangetemplatetext(global::System.Web.UI.HtmlTextWriter writer, global::System.Web.UI.Control parameterContainer) {
            writer.Write(" \n        ");
            string templateId = Request["id"];
            global::System.Data.DataTable templates = LS.DB.ExecuteDataset("SELECT htblemailtemplates.templateid, htblemailtemplates.name, htblemailtemplates.text, htblemailtemplates.replytype,\n                                                htbltickettypes.tickettypeid, htbltickettypes.typename, htblemailtemplates.addnotehistory, htblemailtemplates.addnotehistory,\n                                                htbltickettypes.icon, htblemailtemplates.enabled FROM htblemailtemplates LEFT OUTER JOIN\n                                                htblemailtemplatestickettypes ON htblemailtemplates.templateid = htblemailtemplatestickettypes.templateid LEFT OUTER JOIN\n                                                htbltickettypes ON htblemailtemplatestickettypes.tickettypeid = htbltickettypes.tickettypeid \n                                                WHERE htblemailtemplates.templateid=@p1", new global::System.Data.IDbDataParameter[] { LS.DB.NewDBParameter("@p1", templateId) });
            global::System.Data.DataTable states = LS.DB.ExecuteDataset("SELECT ticketstateid FROM htblemailtemplatesticketstates WHERE templateid = @p1", new global::System.Data.IDbDataParameter[] { LS.DB.NewDBParameter("@p1", templateId) });
            global::System.Data.DataTable priorities = LS.DB.ExecuteDataset("SELECT priority FROM htblemailtemplatespriorities WHERE templateid = @p1", new global::System.Data.IDbDataParameter[] { LS.DB.NewDBParameter("@p1", templateId) });
            
            // Inline images point to their stored attachments instead of content ids.
            string text = templates.Rows[0]["text"].ToString();
            string templateText = "";
            int position = 0;
            int cidIndex;
            while ((cidIndex = text.IndexOf("src=\"cid:", position)) > -1) {
                int idStart = cidIndex + 9;
                int quoteIndex = text.Substring(idStart).IndexOf('"') + idStart;
                string fileUid = "";
                try {
                    fileUid = LS.DB.ExecuteDataset("select uid from htblfiles inner join htblemailtemplatesattachements on htblemailtemplatesattachements.fileid = htblfiles.fileid where htblemailtemplatesattachements.contentid = @p1 AND htblemailtemplatesattachements.templateid = @p2", new global::System.Data.IDbDataParameter[] { LS.DB.NewDBParameter("@p1", text.Substring(idStart, quoteIndex - idStart)), LS.DB.NewDBParameter("@p2", templateId) }).Rows[0][0].ToString();
                } catch {
                }
                templateText += text.Substring(position, cidIndex + 5 - position) + "HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=" + fileUid + "&templateid=" + templateId + "\"";
                position = quoteIndex + 1;
            }
            templateText += text.Substring(position);
            
            writer.Write("\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n            <tr>\n                <td>Name:</td>\n                <td><input type=\"text\" id=\"name\" name=\"name\" value=\"");
            writer.Write(global::System.Web.HttpUtility.HtmlEncode(templates.Rows[0]["name"]));
            writer.Write("\" style=\"width: 650px;\" class=\"required\"/></td>\n            </tr>\n            <tr><td>&nbsp;</td><td>&nbsp;</td></tr>\n            <tr>\n                <td>&nbsp;</td>\n                <td>\n                    <table>\n                        <tr>\n                            <td><input type=\"checkbox\" id=\"enabled\" name=\"enabled\" ");
            if (bool.Parse(templates.Rows[0]["enabled"].ToString())) {
                writer.Write("checked=\"checked\"");
            }
            writer.Write(" style=\"margin-left: -2px;\"/></td>\n                            <td><label for=\"enabled\">Enabled</label></td>\n                        </tr>\n                    </table>\n                </td>\n            </tr>\n            <tr>\n                <td>&nbsp;</td>\n                <td>\n                    <table>\n                        <tr>\n                            <td><input type=\"checkbox\" id=\"addnotehistory\" name=\"addnotehistory\" ");
            if (bool.Parse(templates.Rows[0]["addnotehistory"].ToString())) {
                writer.Write("checked=\"checked\"");
            }
            writer.Write(" style=\"margin-left: -2px;\"/></td>\n                            <td><label for=\"addnotehistory\">Add note history</label></td>\n                        </tr>\n                    </table>\n                </td>\n            </tr>\n            <tr>\n                <td>Auto-reply options:</td>\n                <td>\n                    <select id=\"autoreplyoptions\" name=\"autoreplyoptions\" style=\"width: auto;\">\n                        ");
            foreach (LS.Enums.ReplyType replyType in global::System.Enum.GetValues(typeof(LS.Enums.ReplyType))) {
                if (replyType == LS.Enums.ReplyType.None) {
                    continue;
                }
                writer.Write("\n                            <option value=\"");
                writer.Write((int)replyType);
                writer.Write("\" ");
                if ((int)templates.Rows[0]["replytype"] == (int)replyType) {
                    writer.Write("selected=\"selected\"");
                }
                writer.Write(">");
                writer.Write(LS.Extensions.EnumExtension.GetDescription<LS.Enums.ReplyType>(replyType));
                writer.Write("</option>\n                        ");
            }
            writer.Write("\n                    </select>\n                    <img id=\"autoreplyinfo\" align=\"absmiddle\" class=\"infoImageBalloon2\" style=\"cursor: help; margin-top: 2px; margin-left: 5px;display: none\" src=\"");
            writer.Write(LS.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1State change will not be triggered when changing the state while sending a note.\"/>\n                </td>\n            </tr>\n        </table>\n        <table id=\"templateoptions\" cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px;border: solid 1px #ccc;padding: 5px;margin-left: 111px;background-color: #fafafa;box-shadow: 1px 1px 1px #ccc;\">\n            <tr>\n                <td valign=\"top\">Ticket states:</td>\n                <td valign=\"top\" class=\"templateoptionstypes\">Ticket types:</td>\n                <td class=\"templateoptionslists\" valign=\"top\">Ticket priorities:</td>\n            </tr>\n            <tr>\n                <td valign=\"top\"><table id=\"tstates\" style=\"display: block; max-height: 150px; overflow-y: auto; float: left; min-width: 200px; border: solid 1px #cccccc; box-shadow: 1px 1px 0 #ccc inset; background-color: #ffffff;\"></table></td>\n                <td valign=\"top\" class=\"templateoptionstypes\"><table id=\"ttypes\" style=\"display: block; max-height: 150px; overflow-y: auto; float: left; min-width: 200px; border: solid 1px #cccccc; box-shadow: 1px 1px 0 #ccc inset; background-color: #ffffff;\"></table></td>\n                <td class=\"templateoptionslists\" valign=\"top\"><table id=\"tpriorities\" style=\"display: block; max-height: 150px; overflow-y: auto; float: left; min-width: 200px; border: solid 1px #cccccc; box-shadow: 1px 1px 0 #ccc inset; background-color: #ffffff;\"></table></td>\n            </tr>\n            <tr>\n                <td><a class=\"btn\" id=\"selectallstates\" style=\"margin-left: 10px;\" rel=\"1\">Select all available states</a></td>\n                <td class=\"templateoptionstypes\"><a class=\"btn\" id=\"selectalltypes\" style=\"margin-left: 10px;\" rel=\"1\">Select all available types</a></td>\n                <td class=\"templateoptionslists\"><a class=\"btn\" id=\"selectallpriorities\" style=\"margin-left: 10px;\" rel=\"1\">Select all available priorities</a></td>\n            </tr>\n        </table>\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n            <tr>\n                <td style=\"vertical-align: top;\">Text:</td>\n                <td><textarea rows=\"30\" cols=\"50\" style=\"height: 100px; resize: none;\" id=\"templatetext\" name=\"templatetext\">");
            writer.Write(global::System.Web.HttpUtility.HtmlEncode(templateText));
            writer.Write("</textarea></td>\n            </tr>\n            <tr>\n                <td>Tags:</td>\n                <td>\n                    <div>\n                        <div id=\"tagbtns\">\n                            <ul style=\"padding: 0px; list-style: none; margin: 0px;\">\n                                <li><a class=\"addtag\" href=\"#\">[useremail]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[userid]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[username]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[ticketid]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[subject]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[state]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[tickettype]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[agentemail]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[agentid]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[agentname]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[updateremail]</a></li>\n                                <li><a class=\"addtag\" href=\"#\">[updaterid]</a></li>\n                                <li style=\"margin-right: 0px;\"><a class=\"addtag\" href=\"#\">[updatername]</a></li>\n                            </ul>\n                        </div>\n                    </div>\n                </td>\n            </tr>\n        </table>\n        <span id=\"startedreplytype\" style=\"display: none;\">");
            writer.Write(templates.Rows[0]["replytype"]);
            writer.Write("</span>\n        ");
            
            string typeIds = JoinColumn(templates, "tickettypeid");
            string stateIds = JoinColumn(states, "ticketstateid");
            string priorityIds = JoinColumn(priorities, "priority");
            
            writer.Write("\n        <input type=\"hidden\" id=\"showntypes\" name=\"showntypes\" value=\"");
            writer.Write(typeIds);
            writer.Write("\"/>\n        <input type=\"hidden\" id=\"shownstates\" name=\"shownstates\" value=\"");
            writer.Write(stateIds);
            writer.Write("\"/>\n        <input type=\"hidden\" id=\"shownpriorities\" name=\"shownpriorities\" value=\"");
            writer.Write(priorityIds);
            writer.Write("\"/>\n    ");
        }
        
        private static string JoinColumn(global::System.Data.DataTable table, string column) {
            string values = "";
            foreach (global::System.Data.DataRow row in table.Rows) {
                if (row[column].ToString() == "") {
                    continue;
                }
                if (values != "") {
                    values += ",";
                }
                values += row[column];
            }
            return values;
        }
        
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmchangetemptt() {
            global::System.Web.UI.HtmlControls.HtmlForm form = new global::System.Web.UI.HtmlControls.HtmlForm();
            frmchangetemptt = form;
            form.ID = "frmchangetemptt";
            form.Method = "post";
            form.Enctype = "multipart/form-data";
            form.Attributes["class"] = "frmConfigPopup";
            form.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(__Renderfrmchangetemptt));
            return form;
        }
        
        private void __Renderfrmchangetemptt(global::System.Web.UI.HtmlTextWriter writer, global::System.Web.UI.Control parameterContainer) {
            writer.Write(" \n        ");
            global::System.Data.DataTable template = LS.DB.ExecuteDataset("SELECT name, subject, text FROM htblemailtemplates WHERE templateid=@p1", new global::System.Data.IDbDataParameter[] { LS.DB.NewDBParameter("@p1", Request["id"]) });
            writer.Write("\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n            <tr>\n                <td style=\"vertical-align: top;\">Subject:</td>\n                <td><input type=\"text\" id=\"subject\" name=\"subject\" value=\"");
            writer.Write(global::System.Web.HttpUtility.HtmlEncode(template.Rows[0]["subject"].ToString()));
            writer.Write("\"/></td>\n            </tr>\n            <tr>\n                <td style=\"vertical-align: top;\">Text:</td>\n                <td><textarea rows=\"30\" cols=\"50\" style=\"height: 100px; resize: none;\" id=\"text\" data-testid=\"input-text\" name=\"text\">");
            writer.Write(global::System.Web.HttpUtility.HtmlEncode(template.Rows[0]["text"].ToString()));
            writer.Write("</textarea></td>\n            </tr>\n        </table>\n    ");
        }
        
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmAddRule() {
            global::System.Web.UI.HtmlControls.HtmlForm form = new global::System.Web.UI.HtmlControls.HtmlForm();
            frmAddRule = form;
            form.ID = "frmAddRule";
            form.Method = "post";
            form.Enctype = "multipart/form-data";
            form.Attributes["style"] = "min-width: 800px;";
            form.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(__RenderfrmAddRule));
            return form;
        }
    }
}
