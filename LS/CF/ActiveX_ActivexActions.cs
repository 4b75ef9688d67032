using System;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The actions of the allowed Active-X controls table (tblSafeguids) on the software authorization page:
    /// frmaddactivex (its form posted back: guid and remark), edittblSafeguid (a cell edited in place) and
    /// deltblSafeguid; a row is keyed by its GUID.
    /// </summary>
    public static class ActiveX_ActivexActions
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpRequest request = ConfigActions.Request;
            switch (ConfigActions.Action)
            {
                case "frmaddactivex":
                    if (((Page)sender).IsPostBack) ConfigActions.Answer(() => Add(request.Form["guid"], request.Form["remark"]));
                    break;
                case "edittblSafeguid":
                    ConfigActions.Answer(() => Edit(request.Form["guid"] ?? request.Form["originalvalue"], ConfigActions.EditedColumn("guid", "Remark"), request.Form["value"]));
                    break;
                case "deltblSafeguid":
                    ConfigActions.Answer(() => ConfigActions.Delete("tblSafeguids", "guid", request.Form["guid"]));
                    break;
            }
        }

        private static JsReturnObject Add(string guid, string remark)
        {
            if (string.IsNullOrWhiteSpace(guid)) return ConfigActions.Failed("Fill in the Active-X GUID.");
            if (DB.ExecuteScalar("SELECT guid FROM tblSafeguids WHERE guid = @guid", DB.NewDBParameter("@guid", guid.Trim())) != null) return ConfigActions.Failed("This Active-X GUID is already allowed.");
            DB.ExecuteNonQuery("INSERT INTO tblSafeguids (guid, Remark) VALUES (@guid, @remark)", DB.NewDBParameter("@guid", guid.Trim()), DB.NewDBParameter("@remark", remark ?? ""));
            // the icon and the delete link come from the table's dummy row (ConfigTable.js's AddtoTable)
            return ConfigActions.Row(HttpUtility.HtmlEncode(guid.Trim()), HttpUtility.HtmlEncode(remark));
        }

        private static JsReturnObject Edit(string guid, string column, string value)
        {
            if (column == null) return ConfigActions.Failed("Nothing to change.");
            if (column == "guid" && string.IsNullOrWhiteSpace(value)) return ConfigActions.Failed("Fill in the Active-X GUID.");
            return ConfigActions.Update("tblSafeguids", column, (value ?? "").Trim(), "guid", guid);
        }
    }
}
