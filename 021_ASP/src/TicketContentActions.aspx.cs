/*
 * Builds the configuration popups for help-desk ticket content as HTML: forms to assign ticket
 * types to a team, add a ticket type, add a state, add a priority and define a custom field, plus
 * a drag-and-drop board that links custom fields to a ticket type. Each build method creates an
 * HtmlForm, stores it in the page's matching form field and either attaches a render delegate or
 * adds fixed markup. The render delegates run database queries at render time and write the rows
 * out as options, checkboxes or draggable blocks. The request's "id" value is read as a team id by
 * the ticket-type form and as a ticket type id by the custom-field board. Saved custom fields are
 * drawn by a recursive helper that nests linked sub-fields under the value they belong to.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using LS.Controllers.Helpdesk;
using LS.Enums;
using LS.Extensions;
using LS.Models.Helpdesk;
using Newtonsoft.Json;

namespace ASP
{
public partial class configuration_ticketcontent_ticketcontentactions_aspx : global::configuration_TicketContent_TicketContentActions, IHttpHandler
{
    /// <summary>
    /// Static flag shared by every instance of this page, so the dependency list is built by the
    /// first instance and reused by later ones.
    /// </summary>
    private static bool __initialized;
    /// <summary>
    /// Holds the wrapped dependency list from GetWrappedFileDependencies; it is static, so one copy
    /// serves every request.
    /// </summary>
    private static object __fileDependencies;

    [System.Diagnostics.DebuggerNonUserCode]
    public configuration_ticketcontent_ticketcontentactions_aspx()
    {
        // Sets the app-relative path on each new instance; the base page uses it to resolve
        // relative URLs and to find the page file.
        AppRelativeVirtualPath = "~/configuration/TicketContent/TicketContentActions.aspx";
        // Only the first construction enters this block, because the flag set at its end stays
        // true for the life of the AppDomain.
        if (!__initialized)
        {
            // Lists the markup file and its code-behind as dependencies, so a change to either one
            // invalidates this page type.
            __fileDependencies = GetWrappedFileDependencies(new[]
            {
                "~/configuration/TicketContent/TicketContentActions.aspx",
                "~/configuration/TicketContent/TicketContentActions.aspx.cs"
            });
            // Set only after the dependency list is stored, so a later instance never sees the
            // flag true while the list is still empty.
            __initialized = true;
        }
    }

    /// <summary>
    /// Renders one saved custom field as a draggable block with three checkbox options and one
    /// nested drop zone per non-empty value. It writes straight to Response, not to a writer
    /// parameter, and calls itself for every sub-field linked to a value, so the nesting is as deep
    /// as the chain of links.
    /// </summary>
    private void renderCustomField(DataRow customField)
    {
        // Loads every value row for this field, ordered by the visible column; the join adds the
        // field's columns, such as type, to each value row.
        DataTable ticketValues = LS.DB.ExecuteDataset("SELECT * FROM htblcustomfieldvalues JOIN htblcustomfields ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid WHERE htblcustomfields.fieldid=@fieldid ORDER BY visible", LS.DB.NewDBParameter("@fieldid", customField["fieldid"]));

        // Each flag becomes the literal "checked" or an empty string and is pasted inside the
        // matching input tag below. The cast to bool expects a non-null bit column; DBNull would
        // throw.
        string agentsOnly = (bool)customField["agentOnly"] ? "checked" : "";
        string required = (bool)customField["requiredOnCreation"] ? "checked" : "";
        string requiredOnChange = (bool)customField["requiredOnClosing"] ? "checked" : "";

        // The data-id follows the same "custom_" plus field id pattern as the blocks in the
        // available list, so a saved block and an unsaved one carry the same identifier.
        Response.Write("<div class=\"draggable drag ui-draggable ui-draggable-handle selected\" data-id=custom_" + customField["fieldid"] + " style=\"position: relative; z-index: auto; left: 0px; top: 0px;margin: 7px 0px 7px 25px;\">");
        Response.Write("<div class=\"titleBar\">");
        Response.Write("<img src=\"" + LS.General.PathPrefix() + "images/drag.png\" width=\"13\" height=\"13\" class=\"moveImg\" title=\"Drag me\" style=\"margin-right: 5px;\">");
        // The field name is HTML-encoded, and the type label next to it comes from the
        // CustomFieldType description, so the raw type number is never shown.
        Response.Write(HttpUtility.HtmlEncode(customField["name"]));
        Response.Write("<span style='font-size: 10px;color: rgb(168, 168, 168);margin-left:5px;'>(" + Server.HtmlEncode(((CustomFieldType) customField["type"]).GetDescription()) + ")</span>");
        Response.Write("<img src=\"" + LS.General.PathPrefix() + "images/close.png\" class=\"close\">");
        Response.Write("<img src=\"" + LS.General.PathPrefix() + "images/minus2.png\" class=\"minimize\">");
        Response.Write("</div>");
        Response.Write("<div class=\"fieldContent\">");
        Response.Write("<div class=\"checkBoxContainer\" style=\"border: 1px solid rgb(206, 206, 206); border-radius: 3px; padding: 3px; margin: 10px 0px 10px 25px; box-shadow: rgb(198, 198, 198) 1px 1px 3px; color: rgb(0, 0, 0); font-weight: normal; background: white;\">");
        Response.Write("<div>");
        Response.Write("<input type=\"checkbox\" class=\"agentsOnly\" " + agentsOnly + "><span>Agents Only</span>");
        Response.Write("</div>");
        Response.Write("<div>");
        Response.Write("<input type=\"checkbox\" class=\"req\" " + required + "><span>Required</span>");
        Response.Write("</div>");
        Response.Write("<div>");
        Response.Write("<input type=\"checkbox\" class=\"requiredOnClosing\" " + requiredOnChange + "><span>Required for Closing</span>");
        Response.Write("</div>");
        Response.Write("</div>");
        Response.Write("<div>");
        Response.Write("<p class='valueTitle'>Values</p>");
        Response.Write("</div>");
        // Builds one drop zone per value. With no value rows, the Values heading is still written
        // but nothing follows it.
        foreach (DataRow field in ticketValues.Rows)
        {
            // Rows with an empty value are skipped and get no drop zone. The cast to string
            // expects a non-null value; DBNull would throw.
            if (!string.IsNullOrEmpty((string) field["value"]))
            {
                // Finds the fields linked to this value within the current ticket type, ordered by
                // orderindex. The same field can therefore nest differently under different ticket
                // types.
                DataTable subFields = LS.DB.ExecuteDataset(@"SELECT * FROM htbltickettypecustomfield 
                JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid
                JOIN htblcustomfields ON htblcustomfields.fieldid = htbltickettypecustomfield.fieldid
                WHERE fieldvalueid = @fieldvalueid AND htbltickettypecustomfield.tickettypeid = @ticketType
                ORDER BY orderindex",
                    LS.DB.NewDBParameter("@fieldvalueid", field["fieldvalueid"]),
                    LS.DB.NewDBParameter("@ticketType", Request["id"]));

                var color = "background: white;";

                Response.Write("<div>");
                Response.Write("<img style='float: left;margin-left:3px;  margin-top: 5px;' alt='' src='/images/angle.png' valign='absbottom' width='16' height='16'>");
                Response.Write("<div class=\"droppable fieldValue ui-droppable\" id=\"fieldValue_" + field["fieldvalueid"] + "\" style=\"padding: 3px 10px; border-radius: 4px; border: 1px solid rgb(211, 211, 211); color: rgb(255, 152, 62); font-weight: bold; margin:3px 0px 3px 25px;" +HttpUtility.HtmlEncode(color) + "\">");
                Response.Write("<div class='titlebar noSort' style=\"margin-bottom: 5px;\">");
                // A checkbox value of "1" shows as On and "0" as Off. Any other value, including
                // other types, is HTML-encoded and shown as it is. For example, a checkbox with
                // value "1" shows On, while a text field with "1" shows 1.
                Response.Write("<span class=\"titleSpan\">" + ((int)field["type"] == (int) CustomFieldType.Checkbox && (string) field["value"] == "1" ? "On" : ((int)field["type"] == (int) CustomFieldType.Checkbox && (string) field["value"] == "0" ? "Off" : HttpUtility.HtmlEncode(field["value"]))) + "</span><img src=\"" + LS.General.PathPrefix() + "images/small_plus.png\" class=\"dropImg\" style=\"float: right;\">");
                Response.Write("</div>");

                // Each linked sub-field is rendered as a full field block inside this value's drop
                // zone, which yields the nested tree the board shows.
                foreach (DataRow subField in subFields.Rows)
                {
                    renderCustomField(subField);
                }
                Response.Write("</div>");
                Response.Write("</div>");
            }
        }
        // Closes the fieldContent div and the outer draggable div opened at the top of the method.
        Response.Write("</div>");
        Response.Write("</div>");
    }

    /// <summary>
    /// Creates the form for choosing a team's ticket types, posting as multipart/form-data. It
    /// keeps the instance in the frmchangetypes field so page code can reach it.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCode]
    private HtmlForm __BuildControlfrmchangetypes()
    {
        var form = new HtmlForm();
        frmchangetypes = form;
        form.ID = "frmchangetypes";
        form.Method = "post";
        form.Enctype = "multipart/form-data";
        form.Attributes["class"] = "frmConfigPopup";
        // The content comes from the delegate at render time, so the ticket-type query runs during
        // rendering, not at page build.
        form.SetRenderMethodDelegate(__Renderfrmchangetypes);
        return form;
    }

    /// <summary>
    /// Writes one checkbox row per ticket type. A box is pre-checked when that type is already
    /// linked to the team given by the request id.
    /// </summary>
    private void __Renderfrmchangetypes(HtmlTextWriter writer, Control container)
    {
        writer.Write(" \n        ");
        // The first half of the union takes types linked to no team at all, with checked 0. The
        // second half takes types linked to team @p1, with checked 1. A type linked only to other
        // teams appears in neither half, so it is not listed. For example, a type linked to teams
        // 2 and 5 shows, checked, for id 5 and is absent for id 3.
        DataTable ticketTypes = LS.DB.ExecuteDataset("SELECT tickettypeid, typename, icon, checked FROM \n                                                (SELECT tickettypeid, typename, icon, 0 AS checked\n                                                FROM htbltickettypes WHERE (tickettypeid NOT IN (SELECT tickettypeid FROM htbltickettypeteams))\n                                                UNION\n                                                SELECT htbltickettypes_1.tickettypeid, htbltickettypes_1.typename, htbltickettypes_1.icon, 1 AS checked\n                                                FROM htbltickettypes AS htbltickettypes_1 INNER JOIN\n                                                htbltickettypeteams AS htbltickettypeteams_1 ON htbltickettypes_1.tickettypeid = htbltickettypeteams_1.tickettypeid\n                                                WHERE     (htbltickettypeteams_1.teamid = @p1)) AS P\n                                            ORDER BY typename",
            LS.DB.NewDBParameter("@p1", Request["id"]));
        writer.Write(" \n        <p>Select ticket types:</p>\n        <table id=\"ttypes\" style=\"display: block; margin-left: 120px; max-height: 250px; overflow-y: auto; margin-top: -32px;\">\n            ");
        foreach (DataRow ticketType in ticketTypes.Rows)
        {
            // The encoded id is reused for the input id, the data-tid attribute and the label's
            // for attribute, which ties each label to its checkbox.
            string typeId = HttpUtility.HtmlEncode(ticketType["tickettypeid"]);
            writer.Write("\n                <tr>\n                    <td><input type=\"checkbox\" ");
            // Compared as text so the check works whatever numeric type the database returns for
            // the literal 0 or 1 column.
            if (ticketType["checked"].ToString() == "1")
                writer.Write("checked=\"checked\"");
            writer.Write(" id=\"type" + typeId + "\" data-tid=\"" + typeId + "\"/></td>\n                    <td><label for=\"type" + typeId + "\"><img alt=\"\" src=\"");
            // The icon file name is URL-encoded, since it becomes part of the image path under
            // helpdesk/icons.
            writer.Write(LS.General.PathPrefix() + "helpdesk/icons/" + HttpUtility.UrlEncode(ticketType["icon"].ToString()));
            writer.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;<span>" + HttpUtility.HtmlEncode(ticketType["typename"]) + "</span></label></td>\n                </tr>  \n            ");
        }
        // The hidden typeids input is rendered empty; it is named so that its value is posted with
        // the form.
        writer.Write("\n        </table>\n        <input type=\"hidden\" id=\"typeids\" name=\"typeids\"/>\n    ");
    }

    [System.Diagnostics.DebuggerNonUserCode]
    private HtmlForm __BuildControladdtickettype()
    {
        var form = new HtmlForm();
        addtickettype = form;
        form.ID = "addtickettype";
        form.Method = "post";
        form.Enctype = "multipart/form-data";
        form.Attributes["class"] = "frmConfigPopup";
        form.SetRenderMethodDelegate(__Renderaddtickettype);
        return form;
    }

    private void __Renderaddtickettype(HtmlTextWriter writer, Control container)
    {
        // A text input for the name is followed by the default-agent select, which is filled from
        // the query below.
        writer.Write("\n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n        <tr>\n            <td>Name:</td>\n            <td><input type=\"text\" id=\"typename\" name=\"typename\" class=\"required stylish nospecialsigns\" style=\"width: 220px;\"/></td>\n        </tr>\n        <tr>\n            <td>Default agent:</td>\n            <td>\n                ");
        // Lists only active agents with a user id above zero, sorted by name.
        DataTable agents = LS.DB.ExecuteDataset("SELECT htblagents.agentid, htblusers.name \n                                                            FROM htblagents INNER JOIN htblusers ON htblagents.userid = htblusers.userid \n                                                            WHERE (htblagents.active = 1) AND htblusers.userid > 0\n                                            ORDER BY name ASC");
        // Option 0, "None selected...", comes first, so no agent is picked unless the user chooses
        // one.
        writer.Write("\n                <select name=\"defagent\" title=\"defagent\" id=\"defagent\">\n                    <option value=\"0\">None selected...</option>\n                    ");
        foreach (DataRow agent in agents.Rows)
        {
            writer.Write("\n                        <option value=\"" + HttpUtility.HtmlEncode(agent["agentid"]) + "\">" + HttpUtility.HtmlEncode(agent["name"]) + "</option>\n                    ");
        }
        writer.Write("\n                </select>\n            </td>\n        </tr>\n        <tr>\n            <td>Icon:</td>\n            <td>\n                <select name=\"icon\" title=\"icon\" id=\"icon\">\n                    ");
        // One option per entry in the icons collection; the file name is both the value and the
        // label.
        foreach (string icon in icons)
        {
            // Each option uses its icon file as a background image, with left padding so the name
            // sits beside the picture.
            writer.Write("\n                        <option style=\"background-image: url(" + LS.General.PathPrefix() + "helpdesk/icons/" + icon);
            writer.Write("); background-repeat: no-repeat; background-position-y: center; padding-left: 20px;\" value=\"" + HttpUtility.HtmlEncode(icon) + "\">" + HttpUtility.HtmlEncode(icon) + "</option>\n                    ");
        }
        writer.Write("\n                </select>\n            </td>\n        </tr>\n        <tr>\n            <td>Agent team:</td>\n            <td>\n                ");
        // Loads all teams sorted by name. The select gets no blank option, so the first team is
        // selected by default.
        DataTable teams = LS.DB.ExecuteDataset("SELECT teamid, teamname, color FROM htblteams ORDER BY teamname");
        writer.Write("\n                <select id=\"defteam\" name=\"defteam\">\n                    ");
        foreach (DataRow team in teams.Rows)
        {
            // Each team's stored color is HTML-encoded and set as the option's text color.
            writer.Write("\n                        <option value=\"" + HttpUtility.HtmlEncode(team["teamid"]) + "\" style=\"color: " + HttpUtility.HtmlEncode(team["color"]) + ";\">" + HttpUtility.HtmlEncode(team["teamname"]) + "</option>\n                    ");
        }
        // The remaining settings are fixed selects and checkboxes. Ticket description defaults to
        // Optional (2); the other selects default to their first option.
        writer.Write("\n                </select>\n            </td>\n        </tr>\n        <tr>\n            <td>Default note type:</td>\n            <td><select name=\"defnotetype\" id=\"defnotetype\">\n                <option value=\"1\">Public reply</option>\n                <option value=\"2\">Internal note</option>\n            </select></td>\n        </tr>\n        <tr>\n            <td>Ticket description:</td>\n            <td>\n                <select id=\"initialdescription\" name=\"initialdescription\">\n                    <option value=\"1\">Required</option>\n                    <option value=\"2\" selected=\"selected\">Optional</option>\n                    <option value=\"3\">Invisible</option>\n                </select>\n            </td>\n        </tr>\n        <tr>\n            <td>Extra new ticket options:</td>\n            <td>\n                <select id=\"extraticketoptions\" name=\"extraticketoptions\">\n                    <option value=\"1\">Visible</option>\n                    <option value=\"2\">Only for agents</option>\n                    <option value=\"3\">Invisible</option>\n                </select>\n            </td>\n        </tr>\n        <tr>\n            <td><label for=\"addccusers\">User may add cc users:</label></td>\n            <td><input type=\"checkbox\" id=\"addccusers\" name=\"addccusers\"/></td>\n        </tr>\n        <tr>\n            <td><label for=\"initialpriority\">User sets initial priority:</label></td>\n            <td><input type=\"checkbox\" id=\"initialpriority\" name=\"initialpriority\"/></td>\n        </tr>\n        <tr>\n            <td><label for=\"ignoredefaultstate\">Ignore default state:</label></td>\n            <td><input type=\"checkbox\" id=\"ignoredefaultstate\" name=\"ignoredefaultstate\"/></td>\n        </tr>\n        <tr>\n            <td><label for=\"timeworked\">Worktime tracking:</label></td>\n            <td><input type=\"checkbox\" id=\"timeworked\" name=\"timeworked\"/></td>\n        </tr>\n    </table>\n");
    }

    [System.Diagnostics.DebuggerNonUserCode]
    private HtmlForm __BuildControlForm1()
    {
        var form = new HtmlForm();
        Form1 = form;
        form.ID = "Form1";
        form.Method = "post";
        form.Enctype = "multipart/form-data";
        // The visible colorSelect2 box holds no value of its own; the hidden color input, starting
        // at #000000, is what gets posted as "color".
        form.Attributes["class"] = "frmConfigPopup";
        ((IParserAccessor)form).AddParsedSubObject(new LiteralControl(" \n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n        <tr>\n            <td>Name:</td>\n            <td><input type=\"text\" id=\"statename\" name=\"statename\" class=\"required\"/></td>\n        </tr>\n        <tr>\n            <td>Description:</td>\n            <td><input type=\"text\" id=\"description\" name=\"description\"/></td>\n        </tr>\n        <tr>\n            <td>Color:</td>\n            <td><input type=\"text\" id=\"colorSelect2\" style=\"background-color: #000000; color: #000000; width: 50px; cursor: pointer;\"/></td>\n        </tr>\n        <tr>\n            <td><label for=\"trackaswork\">Track as work:</label></td>\n            <td><input type=\"checkbox\" id=\"trackaswork\" name=\"trackaswork\"/></td>\n        </tr>\n    </table>\n    <input type=\"hidden\" id=\"color\" name=\"color\" value=\"#000000\"/>\n"));
        return form;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    private HtmlForm __BuildControlForm2()
    {
        var form = new HtmlForm();
        Form2 = form;
        form.ID = "Form2";
        form.Method = "post";
        form.Enctype = "multipart/form-data";
        form.Attributes["class"] = "frmConfigPopup";
        ((IParserAccessor)form).AddParsedSubObject(new LiteralControl(" \n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\n        <tr>\n            <td>Name:</td>\n            <td><input type=\"text\" id=\"priority\" name=\"priority\" class=\"required\"/></td>\n        </tr>\n        <tr>\n            <td>Color:</td>\n            <td><input type=\"text\" id=\"colorSelect3\" style=\"background-color: #000000; color: #000000; width: 50px; cursor: pointer;\"/></td>\n        </tr>\n    </table>\n    <input type=\"hidden\" id=\"color\" name=\"color\" value=\"#000000\"/>\n"));
        return form;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    private HtmlForm __BuildControlForm3()
    {
        var form = new HtmlForm();
        Form3 = form;
        form.ID = "Form3";
        form.Method = "post";
        form.Enctype = "multipart/form-data";
        form.Attributes["class"] = "frmConfigPopup";
        form.SetRenderMethodDelegate(__RenderForm3);
        return form;
    }

    /// <summary>
    /// Writes the name, info and type inputs, then five value rows, each with two hidden color
    /// inputs, an add-row link and a hidden counter.
    /// </summary>
    private void __RenderForm3(HtmlTextWriter writer, Control container)
    {
        writer.Write(" \n    <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif; font-size: 12px; table-layout: fixed;\">\n        <tr>\n            <td>Name:</td>\n            <td><input type=\"text\" id=\"name\" name=\"name\" class=\"required\"/></td>\n        </tr>\n        <tr>\n            <td>Info:</td>\n            <td><textarea id=\"labeltext\" name=\"labeltext\" style=\"width: 160px;\"></textarea></td>\n        </tr>\n        <tr>\n            <td>Type:</td>\n            <td>\n                <select id=\"fieldType\" title=\"type\" name=\"type\" style=\"font-size:11px;\">\n                    ");
        // Field types come from HDCustomFieldController; each row's typeid becomes the option
        // value and its typename the label.
        DataTable fieldTypes = HDCustomFieldController.LoadCustomFieldTypes();
        foreach (DataRow fieldType in fieldTypes.Rows)
        {
            writer.Write("\n                        <option value=\"" + HttpUtility.HtmlEncode(fieldType["typeid"]) + "\">" + HttpUtility.HtmlEncode(fieldType["typename"]) + "</option>\n                    ");
        }
        writer.Write("\n                </select>\n            </td>\n        </tr>\n        <tr class=\"addcustomvalues\">\n            <td>Values:</td>\n            <td>&nbsp;</td>\n        </tr>  \n        <tr>\n            <td>&nbsp;</td>\n            <td>\n                <table id=\"valuestable\" style=\"width: 100%; margin: 0px; padding: 0px;\">      \n                    ");
        // Runs for index 1 to 5, giving exactly five starting value rows. This matches the
        // nroffields value of 5 written at the end.
        for (int index = 1; index < 6; index++)
        {
            // The index sets the input names: for index 2 the row posts color2, color22 and val2,
            // since the second hidden input joins "color2" with the index.
            string number = HttpUtility.HtmlEncode(index);
            writer.Write("\n                        <tr class=\"addcustomvalues\">\n                            <td><div class=\"customfieldcolorselects\" style=\"margin-top: -6px;float:right;\">\n                                <input type=\"hidden\" class=\"colors\" id=\"color" + number + "\" name=\"color" + number + "\"/>");
            writer.Write("<input type=\"hidden\" class=\"colors2\" id=\"color2" + number + "\" name=\"color2" + number + "\"/>\n                                <img alt=\"\" width=\"16\" height=\"16\" src=\"" + LS.General.PathPrefix() + "images/dynamic/FFFFFF.png\"/>\n                                </div>\n                            </td>\n                            <td>\n                                <input style=\"width: 160px;\" class=\"nospecialsigns\" type=\"text\" id=\"Text1\" name=\"val" + number + "\"/>\n                            </td>\n                        </tr> \n                    ");
        }
        writer.Write("\n                </table>\n            </td>\n        </tr>   \n        <tr>\n            <td>&nbsp;</td>\n            <td><a style=\"margin-left: 3px;\" href=\"#\" id=\"addvaluefield\" class=\"btn\" title=\"add value field\"><img src=\"" + LS.General.PathPrefix());
        // The hidden delimitedfieldinput textarea and the nroffields counter are posted with the
        // form; nroffields starts at 5 to match the rows written above.
        writer.Write("images/plus.png\" alt=\"add value field\" width=\"10\" height=\"10\"/></a></td>\n        </tr>\n    </table>\n    <textarea id=\"Textarea1\" name=\"delimitedfieldinput\" style=\"display: none;\"></textarea>\n    <input type=\"hidden\" id=\"nroffields\" name=\"nroffields\" value=\"5\"/>\n");
    }

    [System.Diagnostics.DebuggerNonUserCode]
    private HtmlForm __BuildControltypefieldform()
    {
        var form = new HtmlForm();
        typefieldform = form;
        form.Method = "POST";
        form.Attributes["style"] = "width: 1000px;height: 750px";
        form.ID = "typefieldform";
        form.SetRenderMethodDelegate(__Rendertypefieldform);
        return form;
    }

    /// <summary>
    /// Draws two columns: fields not yet used by the ticket type on the left, and its saved field
    /// tree on the right, with both queries keyed by the request id.
    /// </summary>
    private void __Rendertypefieldform(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n        ");
        // Available fields are those with no link row for this ticket type, sorted by name, so a
        // field is never listed on both sides.
        DataTable availableFields = LS.DB.ExecuteDataset("SELECT * FROM htblcustomfields\n            WHERE fieldid NOT IN (SELECT fieldid FROM htbltickettypecustomfield WHERE tickettypeid = @typeid)\n            ORDER BY name",
            LS.DB.NewDBParameter("@typeid", Request["id"]));
        // Selected fields are this type's links, sorted by orderindex. The left join keeps links
        // that have no value-link row.
        DataTable selectedFields = LS.DB.ExecuteDataset("SELECT * FROM htblcustomfields\n            JOIN htbltickettypecustomfield ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid \n\t        LEFT JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid\n\t        WHERE tickettypeid = @typeid\n            ORDER BY orderindex",
            LS.DB.NewDBParameter("@typeid", Request["id"]));
        writer.Write("\n\n        <table>\n            <tr><td style=\"text-align: center;font-size: 18px;color: rgb(92, 92, 92);\">Available</td><td style=\"text-align: center;font-size: 18px;color: rgb(92, 92, 92);\">Selected <img src=\"" + LS.General.PathPrefix());
        writer.Write("images/collapse_all.png\" id=\"collapseAll\" style=\"float: right\"/></td></tr>\n            <tr>\n                <td style=\"vertical-align: top;\">\n                <div id=\"customFieldList\" style=\"display: inline-block; width: 250px;  height: 700px;max-height: 700px;vertical-align: top;border-radius: 3px;overflow-y: auto;overflow-x: hidden;\">\n                    ");
        foreach (DataRow field in availableFields.Rows)
        {
            // These blocks use the same "custom_" data-id pattern and titleBar layout as
            // renderCustomField, but their fieldContent is empty until they are placed on the
            // board.
            writer.Write("\n                    <div class=\"draggable drag\" data-id=\"custom_" + HttpUtility.HtmlEncode(field["fieldid"]) + "\" style=\"\">\n                        <div class=\"titleBar\"><img src=\"" + LS.General.PathPrefix());
            writer.Write("images/drag.png\" width=\"13\" height=\"13\" class=\"moveImg\" title=\"Drag me\" style=\"margin-right: 5px;\"/>" + HttpUtility.HtmlEncode(field["name"]));
            writer.Write("<span style='font-size: 10px;color: rgb(168, 168, 168);margin-left:5px;'>(" + HttpUtility.HtmlEncode(((CustomFieldType)field["type"]).GetDescription()) + ")</span></div>\n                        <div class=\"fieldContent\"></div>\n                    </div>\n                    ");
        }
        // A note replaces the list when every custom field is already linked to the ticket type.
        if (availableFields.Rows.Count == 0)
        {
            writer.Write("\n                          <div style=\"text-align: center; margin-top: 10px\">No custom fields to be selected.</div>\n                    ");
        }
        writer.Write("\n                </div>\n            </td>\n            <td style=\"vertical-align: top;\">\n                <div style=\"width: 700px; overflow-y: auto\" id=\"dropbox\">\n                    <div class=\"upper\" style=\"height: 25px;text-align: center;\"><img src=\"" + LS.General.PathPrefix());
        writer.Write("images/triangle_up.png\"/></div>\n                    <div style=\"width: 700px; overflow-y: auto\">\n                        <div class=\"droppable\" id=\"savedFields\" style=\"  width: 100%;display: inline-block;width: 700px;  height: 650px;max-height: 650px;vertical-align: top;border-radius: 3px;background-repeat: no-repeat;background-position: center;overflow-y: auto;background-image: url('" + LS.General.PathPrefix());
        writer.Write("images/big_plus.png');border-radius: 3px\">\n                            ");
        // Only rows whose linked flag is false are drawn at top level. Fields reached through
        // value links are drawn by renderCustomField inside their parent value.
        var topLevelFields = selectedFields.AsEnumerable().Where(row => !(bool)row["linked"]).ToList();
        foreach (DataRow field in topLevelFields)
        {
            // Each top-level field recurses through its values and linked sub-fields.
            renderCustomField(field);
        }
        writer.Write("\n                        </div> \n                    </div>\n                    \n                    <div class=\"lower\" style=\"height: 25px;text-align: center;\"><img src=\"" + LS.General.PathPrefix());
        // The hidden fieldsJSON input is rendered empty and carries the name under which the field
        // layout is posted.
        writer.Write("images/triangle_down.png\"/></div>\n                </div>\n            </td>\n        </tr>\n        </table>\n        <input type=\"hidden\" name=\"fieldsJSON\" id=\"fieldsHidden\"/>\n        <div class=\"helper\"></div>\n    ");
    }

    [System.Diagnostics.DebuggerNonUserCode]
    private HtmlForm __BuildControlfrmchangetemplatetext()
    {
        var form = new HtmlForm();
        frmchangetemplatetext = form;
        form.ID = "frmchangetemplatetext";
        form.Method = "post";
        form.Enctype = "multipart/form-data";
        form.Attributes["class"] = "frmConfigPopup";
        form.SetRenderMethodDelegate(__Renderfrmchangetemplatetext);
        return form;
    }
}
}
