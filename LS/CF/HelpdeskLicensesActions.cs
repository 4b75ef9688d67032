/*
 * Carries out the licence page's actions for agent licences and API keys. The action comes from
 * ConfigActions.Action, and the row's id comes from request["id"]. On a first, unposted load only
 * editagentlicense does any work: it fills the caller's agentKey from the stored row. After that,
 * only deletekey goes on to the switch, and every other write waits for a postback. Each write
 * runs in a lambda handed to ConfigActions.Answer, and a form field that is missing is stored as
 * an empty string.
 */
using System;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The licence page's agent licences (tsysAgentLicenses: addagentlicense, editagentlicense, deletekey) and the API keys
    /// (tsysApiKeys: addapikey, editapikey). Opened, the action's form is shown (an edited agent licence's key in
    /// <paramref name="agentKey"/>); posted, the form is saved and answered as JSON.
    /// </summary>
    public static class HelpdeskLicensesActions
    {
        public static void Load(object sender, EventArgs e, ref string agentKey)
        {
            HttpRequest request = ConfigActions.Request;
            string id = request["id"];
            // The stored key is read only on the unposted load, so a posted edit is never replaced
            // by the old value. A null scalar becomes an empty string through Convert.ToString.
            if (ConfigActions.Action == "editagentlicense" && !((Page)sender).IsPostBack)
                agentKey = Convert.ToString(DB.ExecuteScalar("SELECT licensekey FROM tsysAgentLicenses WHERE licenseid = @id", DB.NewDBParameter("@id", id)));
            // deletekey is the one action that acts on a plain request, so the licence row is
            // removed without any postback.
            if (!((Page)sender).IsPostBack && ConfigActions.Action != "deletekey") return;
            switch (ConfigActions.Action)
            {
                case "addagentlicense":
                    ConfigActions.Answer(() =>
                    {
                        DB.ExecuteNonQuery("INSERT INTO tsysAgentLicenses (licensekey) VALUES (@key)", DB.NewDBParameter("@key", request.Form["licensekey"] ?? ""));
                        return new JsReturnObject();
                    });
                    break;
                case "editagentlicense":
                    ConfigActions.Answer(() => ConfigActions.Update("tsysAgentLicenses", "licensekey", request.Form["licensekey"] ?? "", "licenseid", id));
                    break;
                case "deletekey":
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysAgentLicenses", "licenseid", id));
                    break;
                case "addapikey":
                    ConfigActions.Answer(() =>
                    {
                        DB.ExecuteNonQuery("INSERT INTO tsysApiKeys (description, [key]) VALUES (@description, @key)",
                            DB.NewDBParameter("@description", request.Form["description"] ?? ""), DB.NewDBParameter("@key", request.Form["apikey"] ?? ""));
                        return new JsReturnObject();
                    });
                    break;
                case "editapikey":
                    ConfigActions.Answer(() =>
                    {
                        // The row is picked by the same id that opened the form. A field absent
                        // from the post is written as an empty string, not left as it was.
                        DB.ExecuteNonQuery("UPDATE tsysApiKeys SET description = @description, [key] = @key WHERE keyid = @id", DB.NewDBParameter("@description",
                            request.Form["description"] ?? ""), DB.NewDBParameter("@key", request.Form["apikey"] ?? ""), DB.NewDBParameter("@id", id));
                        return new JsReturnObject();
                    });
                    break;
            }
        }
    }
}
