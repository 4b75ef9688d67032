using System;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The actions of the anti-virus programs table (tsysantivirus, ~/Software/Antivirus/): frmaddantivirus (its form
    /// posted back: name), edittblantivirus (the name edited in place) and deltblantivirus; a row is keyed by its name.
    /// </summary>
    public static class AntivirusActions
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpRequest request = ConfigActions.Request;
            switch (ConfigActions.Action)
            {
                case "frmaddantivirus":
                    if (((Page)sender).IsPostBack) ConfigActions.Answer(() => Add(request.Form["name"]));
                    break;
                case "edittblantivirus":
                    ConfigActions.Answer(() => string.IsNullOrWhiteSpace(request.Form["value"]) ? ConfigActions.Failed("Fill in a name.")
                        : ConfigActions.Update("tsysantivirus", "software", request.Form["value"].Trim(), "software", request.Form["originalvalue"]));
                    break;
                case "deltblantivirus":
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysantivirus", "software", request.Form["row_id"]));
                    break;
            }
        }

        private static JsReturnObject Add(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return ConfigActions.Failed("Fill in a name.");
            if (DB.ExecuteScalar("SELECT software FROM tsysantivirus WHERE software = @name", DB.NewDBParameter("@name", name.Trim())) != null) return ConfigActions.Failed("This anti-virus program is already in the list.");
            DB.ExecuteNonQuery("INSERT INTO tsysantivirus (software) VALUES (@name)", DB.NewDBParameter("@name", name.Trim()));
            // the icon and the delete link come from the table's dummy row (ConfigTable.js's AddtoTable)
            return ConfigActions.Row(HttpUtility.HtmlEncode(name.Trim()));
        }
    }
}
