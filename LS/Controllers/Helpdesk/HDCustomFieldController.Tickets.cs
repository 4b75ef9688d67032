/*
 * Builds the custom fields of a ticket type and of a ticket, then writes them as form rows.
 * GetCachedTypeCustomFields starts from a fresh map of all fields, puts the type's settings on
 * those the type uses, and hangs each field that a value shows on that value's LinkedFields.
 * GetTicketCustomFields fills Data on the type's fields from the ticket's stored values, and
 * GetIndependantCustomFields does the same for the values left over. RenderCustomField writes one
 * table row into the current response, then recurses into the linked fields of the chosen values.
 * The recursion shares the count and the fields map, so the rows written under a field pick up the
 * ticket's data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Models.Helpdesk;

namespace LS.Controllers.Helpdesk
{
    /// <summary>
    /// The custom fields of a ticket type (htbltickettypecustomfield: their order, whether they must be filled in) and
    /// the fields shown under a chosen value (htblcustomfieldvaluelinks: the type's field, by its tickettypecustomfieldid,
    /// and the value that shows it); a ticket's values (htblticketcustomfields), and the fields' rows in a ticket's form.
    /// </summary>
    public static partial class HDCustomFieldController
    {
        /// <summary>The fields of a ticket type by their field id, each value holding the type's fields it shows.</summary>
        public static Dictionary<int, HDCustomField> GetCachedTypeCustomFields(int ticketTypeId)
        {
            // This map is built anew on each call, so the per-type settings written onto its
            // objects below are seen by no other caller.
            Dictionary<int, HDCustomField> all = GetClonedCachedCustomFields();
            var fields = new Dictionary<int, HDCustomField>();
            // Holds the same objects keyed by tickettypecustomfieldid, because a value link names
            // the type's field by that id rather than by the field id.
            var byTypeField = new Dictionary<int, HDCustomField>();
            // Rows come in orderindex order. The links column counts the link rows whose fieldid
            // is this type field's id, that is, how many values show it.
            foreach (DataRow row in DB.ExecuteDataset(@"SELECT tickettypecustomfieldid, fieldid, orderindex, requiredOnCreation AS required, requiredonclosing, agentOnly AS agentsonly,
                (SELECT COUNT(*) FROM htblcustomfieldvaluelinks WHERE htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid) AS links
                FROM htbltickettypecustomfield WHERE tickettypeid = @typeId ORDER BY orderindex", DB.NewDBParameter("@typeId", ticketTypeId)).Rows)
            {
                HDCustomField field;
                // A type row whose field is gone from htblcustomfields is skipped.
                if (!all.TryGetValue(Convert.ToInt32(row["fieldid"]), out field)) continue;
                field.TypeCustomFieldID = Convert.ToInt32(row["tickettypecustomfieldid"]);
                field.OrderIndex = Convert.ToInt32(row["orderindex"]);
                field.Required = Convert.ToBoolean(row["required"]);
                field.RequiredOnClosing = Convert.ToBoolean(row["requiredonclosing"]);
                field.AgentsOnly = Convert.ToBoolean(row["agentsonly"]);
                // The field is marked linked when at least one value shows it; for example, links
                // = 2 gives true and 0 gives false.
                field.Linked = Convert.ToInt32(row["links"]) > 0;
                // Because the indexer overwrites, a field listed twice for the type keeps the
                // settings of its later row.
                fields[field.HDCustomFieldID] = field;
                byTypeField[field.TypeCustomFieldID] = field;
            }
            // Reads every link of every type; the lookup below skips those whose fieldid is not
            // one of this type's fields.
            foreach (DataRow link in DB.ExecuteDataset("SELECT fieldid, fieldvalueid FROM htblcustomfieldvaluelinks").Rows)
            {
                HDCustomField linked;
                if (!byTypeField.TryGetValue(Convert.ToInt32(link["fieldid"]), out linked)) continue;
                // The link names only a value id, so each of the type's fields is searched for a
                // value with that id, and the shown field is added to the one that holds it.
                foreach (HDCustomField parent in fields.Values)
                {
                    CustomFieldValue value;
                    // LinkedFields is keyed by field id, so a field linked twice to one value
                    // appears once.
                    if (parent.Values.TryGetValue(Convert.ToInt32(link["fieldvalueid"]), out value)) value.LinkedFields[linked.HDCustomFieldID] = linked;
                }
            }
            return fields;
        }

        /// <summary>The fields of the ticket's type with the ticket's values.</summary>
        public static Dictionary<int, HDCustomField> GetTicketCustomFields(int ticketId, int ticketTypeId)
        {
            // This is a fresh map, so setting Data on it touches nothing shared.
            Dictionary<int, HDCustomField> fields = GetCachedTypeCustomFields(ticketTypeId);
            foreach (DataRow row in GetTicketValues(ticketId).Rows)
            {
                HDCustomField field;
                // A value whose field is not of this type is ignored here and picked up by
                // GetIndependantCustomFields; a null value becomes an empty string through
                // ToString.
                if (fields.TryGetValue(Convert.ToInt32(row["fieldid"]), out field)) field.Data = row["value"].ToString();
            }
            return fields;
        }

        /// <summary>The fields that the ticket has a value of and that aren't its type's (kept from another type or added to it).</summary>
        public static Dictionary<int, HDCustomField> GetIndependantCustomFields(int ticketId, int ticketTypeId)
        {
            // The type's fields, keyed by field id, decide what is left out, and all supplies the
            // definitions of the rest.
            Dictionary<int, HDCustomField> typeFields = GetCachedTypeCustomFields(ticketTypeId), all = GetClonedCachedCustomFields();
            var fields = new Dictionary<int, HDCustomField>();
            foreach (DataRow row in GetTicketValues(ticketId).Rows)
            {
                int id = Convert.ToInt32(row["fieldid"]);
                HDCustomField field;
                // Skips the type's fields and values whose field is gone. For example, a ticket
                // holding values for fields 4 and 9, with field 4 in its type, yields only field
                // 9.
                if (typeFields.ContainsKey(id) || !all.TryGetValue(id, out field)) continue;
                field.Data = row["value"].ToString();
                fields[id] = field;
            }
            return fields;
        }

        /// <summary>
        /// The ticket's stored values as rows of fieldid and value.
        /// </summary>
        private static DataTable GetTicketValues(int ticketId)
        {
            return DB.ExecuteDataset("SELECT fieldid, value FROM htblticketcustomfields WHERE ticketid = @ticketId", DB.NewDBParameter("@ticketId", ticketId));
        }

        /// <summary>
        /// Writes a field's row of a ticket's form (as the helpdesk script's makeCustomField makes it: the value posted as
        /// c_ and the field id), then the rows of the fields that its value shows. <paramref name="parentId"/> is the field
        /// whose value shows this one (-1: none); <paramref name="count"/> counts the rows written.
        /// </summary>
        public static void RenderCustomField(HDCustomField field, int parentId, int ticketTypeId, bool independant, ref int count, Dictionary<int, HDCustomField> fields)
        {
            // Writes straight into the current request's response, so this needs a live
            // HttpContext and must be called where the row belongs in the page.
            HttpResponse response = HttpContext.Current.Response;
            // The type-field id goes into element ids, while the field id is the posted name. A
            // field with no Data renders empty.
            string id = field.TypeCustomFieldID.ToString(), name = "c_" + field.HDCustomFieldID, data = field.Data ?? "";
            // Independent fields never get the required classes; a type field that is required on
            // creation and on closing gets "req requiredOnClosing".
            string classes = (field.Required && !independant ? "req " : "") + (field.RequiredOnClosing && !independant ? "requiredOnClosing" : "");
            // A value named "filled in", in any case, is not offered as a choice. Its id goes into
            // filledInLinked, and further down its linked fields show whenever the field has any
            // data.
            CustomFieldValue filledIn = field.Values.Values.FirstOrDefault(value => value.Name.ToLowerInvariant() == "filled in");
            string common = " data-type=\"" + (int)field.Type + "\" id=\"c_" + id + "\" name=\"" + name + "\" filledInLinked=\"" + (filledIn == null ? "" : filledIn.CustomFieldValueID.ToString()) + "\"";
            // The choices, without "filled in", sorted by name ignoring case.
            List<CustomFieldValue> values = field.Values.Values.Where(value => value.Name.ToLowerInvariant() != "filled in").OrderBy(value => value.Name, StringComparer.OrdinalIgnoreCase).ToList();
            // Rows of linked fields carry class c_ plus the parent's field id and an arrow image.
            // For kind 3 the extra "c" makes the label point at the cc_ checkbox rather than the
            // hidden input.
            response.Write("<tr class=\"" + (independant ? "independantCustomField" : "customfield") + (parentId == -1 ? "" : " c_" + parentId) + "\" data-fid=\"" + id + "\" data-cfid=\"" + field.HDCustomFieldID
                + "\"><td valign=\"top\"><label for=\"" + (field.Type == (Enums.CustomFieldType)3 ? "c" : "") + "c_" + id + "\" style=\"white-space:nowrap; float: none;display:inline-block\">"
                + (parentId == -1 ? "" : "<img style=\"margin-right: 5px;vertical-align: top;\" alt=\"\" src=\"" + General.PathPrefix() + "images/ar3.gif\" width=\"16\" height=\"16\"/>")
                + HttpUtility.HtmlEncode(field.GetNameTranslation(User.Current().Lang)) + " : </label></td><td style=\"white-space: nowrap;\">");
            // the kinds as the client script numbers them (customFieldTypes)
            switch ((int)field.Type)
            {
                // Kind 1 is a multi-line text box holding the encoded data.
                case 1:
                    response.Write("<textarea class=\"editfield stylish " + classes + "\"" + common + " style=\"width: 230px; height:100px;\">" + HttpUtility.HtmlEncode(data) + "</textarea>");
                    break;
                // A visible checkbox posted as cc_, checked only when data is "1", plus a hidden
                // c_ input that carries the value under the field's name.
                case 3:
                    response.Write("<input class=\"editfield " + classes + "\" data-type=\"3\" type=\"checkbox\" name=\"cc_" + field.HDCustomFieldID + "\" id=\"cc_" + id + "\"" + (data == "1" ? " checked=\"checked\"" : "")
                        + "/><input type=\"hidden\" name=\"" + name + "\" id=\"c_" + id + "\" value=\"" + HttpUtility.HtmlAttributeEncode(data) + "\"/>");
                    break;
                // A drop-down with an empty first option. The option whose name equals data,
                // ignoring case, is marked selected; data naming no value marks none.
                case 4:
                case 10:
                    response.Write("<select class=\"editfield selectp " + classes + "\"" + common + "><option value=\"\">" + HttpUtility.HtmlEncode(Tr.Do("None selected")) + "...</option>");
                    foreach (CustomFieldValue value in values)
                        response.Write("<option data-color=\"" + HttpUtility.HtmlAttributeEncode(value.Color1) + "\" data-color2=\"" + HttpUtility.HtmlAttributeEncode(value.Color2) + "\" data-fid=\"" + field.HDCustomFieldID
                            + "\" data-fvid=\"" + value.CustomFieldValueID + "\" value=\"" + HttpUtility.HtmlAttributeEncode(value.Name) + "\"" + (string.Equals(value.Name, data, StringComparison.OrdinalIgnoreCase) ? " selected=\"selected\"" : "")
                            + ">" + HttpUtility.HtmlEncode(value.Name) + "</option>");
                    response.Write("</select>");
                    break;
                // Radio buttons share the c_ name; a button is checked only where its name equals
                // data, ignoring case.
                case 5:
                    foreach (CustomFieldValue value in values)
                        response.Write("<div style=\"margin-bottom: 3px;\"><label style=\"float:none; display:inline-block;\"><input data-fid=\"" + field.HDCustomFieldID + "\" class=\"radio editfield " + classes
                            + "\" data-type=\"5\" type=\"radio\" name=\"" + name + "\" value=\"" + HttpUtility.HtmlAttributeEncode(value.Name) + "\" data-fvid=\"" + value.CustomFieldValueID + "\""
                            + (string.Equals(value.Name, data, StringComparison.OrdinalIgnoreCase) ? " checked=\"checked\"" : "") + "/>" + HttpUtility.HtmlEncode(value.Name) + "</label></div>");
                    break;
                case 12:
                    // Data holds the chosen names separated by commas, compared in lower case; for
                    // example, "Red,blue" marks the Red and Blue cells as checked.
                    List<string> chosen = data.Split(',').Select(value => value.ToLowerInvariant()).ToList();
                    response.Write("<table class=\"multiselect\" data-type=\"12\" data-id=\"c_" + id + "\">");
                    foreach (CustomFieldValue value in values)
                        response.Write("<tr><td class=\"" + (chosen.Contains(value.Name.ToLowerInvariant()) ? "checked" : "") + "\" data-fvid=\"" + value.CustomFieldValueID + "\">" + HttpUtility.HtmlEncode(value.Name) + "</td></tr>");
                    response.Write("</table><input type=\"hidden\" class=\"editfield stylish " + classes + "\"" + common + " value=\"" + HttpUtility.HtmlAttributeEncode(data) + "\"/>");
                    break;
                // Every other kind is a single text box; kinds 2, 9, 11, 7 and 8 add their picker
                // or numeric class, and any other kind adds none.
                default:
                    string kind = field.Type == (Enums.CustomFieldType)2 ? "datepicker2 " : field.Type == (Enums.CustomFieldType)9 ? "timepicker " : field.Type == (Enums.CustomFieldType)11 ? "datetimepicker "
                        : field.Type == (Enums.CustomFieldType)7 || field.Type == (Enums.CustomFieldType)8 ? "numeric " : "";
                    response.Write("<input type=\"text\" class=\"" + kind + "editfield stylish " + classes + "\"" + common + " value=\"" + HttpUtility.HtmlAttributeEncode(data) + "\" style=\"width: 252px;\"/>");
                    break;
            }
            // Only independent fields get a delete link.
            if (independant) response.Write("<a href=\"#\" class=\"deleteCustomField\"><img src=\"" + General.PathPrefix() + "images/delete16.png\" width=\"16\" height=\"16\" align=\"absbottom\"/></a>");
            response.Write("</td></tr>");
            // Counts once per row written, linked rows included, since count is passed by ref
            // through the recursion.
            count++;
            // Without data no value is chosen, not even "filled in", so no linked rows are
            // written.
            if (data == "") return;
            // the fields that the value shows, under it
            foreach (CustomFieldValue value in field.Values.Values.Where(value => value == filledIn || data.Split(',').Contains(value.Name, StringComparer.OrdinalIgnoreCase)))
                foreach (HDCustomField linked in value.LinkedFields.Values.OrderBy(linked => linked.OrderIndex))
                {
                    HDCustomField withData;
                    // A linked field found in fields is rendered as that object, which carries the
                    // ticket's data; otherwise the bare linked field renders empty. The current
                    // field's id becomes its parentId.
                    RenderCustomField(fields.TryGetValue(linked.HDCustomFieldID, out withData) ? withData : linked, field.HDCustomFieldID, ticketTypeId, independant, ref count, fields);
                }
        }
    }
}
