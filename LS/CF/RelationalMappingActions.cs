/*
 * Answers the three actions of the relation types table that Load picks from ConfigActions.Action:
 * adding a type from its posted form, changing one cell edited in place, and deleting a type by
 * its id. Each branch runs inside ConfigActions.Answer, which takes the JsReturnObject that Add,
 * Edit or the inline delete returns. Columns maps the table's cell names to tsysAssetRelationTypes
 * columns. EditedColumn picks the edited cell from those keys, and Edit then looks up the column
 * to set by that cell name.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The actions of the relation types table: addrelationtype (its form posted back), relationtypestable (a cell
    /// edited in place) and removerelationtype.
    /// </summary>
    public static class RelationalMappingActions
    {
        /// <summary>The table's cells (axis) and their columns.</summary>
        private static readonly Dictionary<string, string> Columns = new Dictionary<string, string>
        {
            { "RelationTypename", "Name" }, { "RelationTypenameReverse", "ReverseName" },
            { "RelationTypeIcon10", "RelationTypeIcon10" }, { "RelationTypeIcon16", "RelationTypeIcon16" }
        };

        public static void Load(object sender, EventArgs e)
        {
            HttpRequest request = ConfigActions.Request;
            switch (ConfigActions.Action)
            {
                case "addrelationtype":
                    // The add form is answered only on a postback; a first request for the page
                    // gets no answer here.
                    if (((Page)sender).IsPostBack) ConfigActions.Answer(() => Add(request.Form["name"], request.Form["reversename"], request.Form["icon10"], request.Form["icon16"]));
                    break;
                case "relationtypestable":
                    // The cell is the one of Columns' keys that EditedColumn reports for the
                    // request; Edit answers a null cell with a failure.
                    ConfigActions.Answer(() => Edit(request.Form["RelationType"], ConfigActions.EditedColumn(new List<string>(Columns.Keys).ToArray()), request.Form["value"]));
                    break;
                case "removerelationtype":
                    ConfigActions.Answer(() =>
                    {
                        // Convert.ToInt32 turns a missing RelationType into 0 and throws a
                        // FormatException on a non-numeric one; the delete answers an empty
                        // JsReturnObject whether or not a row matched.
                        DB.ExecuteNonQuery("DELETE FROM tsysAssetRelationTypes WHERE RelationTypeID = @id", DB.NewDBParameter("@id", Convert.ToInt32(request.Form["RelationType"])));
                        return new JsReturnObject();
                    });
                    break;
            }
        }

        /// <summary>
        /// Both names need non-whitespace text and are stored trimmed, missing icons become empty
        /// strings, and Standard is stored as 0.
        /// </summary>
        private static JsReturnObject Add(string name, string reverseName, string icon10, string icon16)
        {
            if (string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(reverseName)) return ConfigActions.Failed("Fill in a name and a reverse name.");
            DB.ExecuteNonQuery("INSERT INTO tsysAssetRelationTypes (Name, ReverseName, RelationTypeIcon10, RelationTypeIcon16, Standard) VALUES (@name, @reverse, @icon10, @icon16, 0)",
                DB.NewDBParameter("@name", name.Trim()), DB.NewDBParameter("@reverse", reverseName.Trim()), DB.NewDBParameter("@icon10", icon10 ?? ""), DB.NewDBParameter("@icon16", icon16 ?? ""));
            // The new row's id is read back as the highest RelationTypeID, which matches the
            // inserted row where ids are handed out in rising order.
            object id = DB.ExecuteScalar("SELECT MAX(RelationTypeID) FROM tsysAssetRelationTypes");
            // the cells in the order of the table's template row: the names before the type
            return ConfigActions.Row("<img src=\"" + General.PathPrefix() + "images/" + HttpUtility.HtmlAttributeEncode(string.IsNullOrEmpty(icon16) ? "link16.png" : icon16) + "\"/>",
                HttpUtility.HtmlEncode(name.Trim()), HttpUtility.HtmlEncode(reverseName.Trim()), id, HttpUtility.HtmlEncode(icon10), HttpUtility.HtmlEncode(icon16));
        }

        /// <summary>
        /// Only the two name cells refuse whitespace-only values, while the icon cells take any
        /// text; the value is stored trimmed and sent back HTML-encoded as the edited cell.
        /// </summary>
        private static JsReturnObject Edit(string id, string cell, string value)
        {
            if (cell == null) return ConfigActions.Failed("Nothing to change.");
            if ((cell == "RelationTypename" || cell == "RelationTypenameReverse") && string.IsNullOrWhiteSpace(value)) return ConfigActions.Failed("The name can't be empty.");
            DB.ExecuteNonQuery("UPDATE tsysAssetRelationTypes SET " + Columns[cell] + " = @value WHERE RelationTypeID = @id",
                DB.NewDBParameter("@value", value.Trim()), DB.NewDBParameter("@id", Convert.ToInt32(id)));
            return ConfigActions.Row(HttpUtility.HtmlEncode(value.Trim()));
        }
    }
}
