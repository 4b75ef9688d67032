using System.Data;
using System.Web;
using LS.CF;
using LS.WS.Exclude;

namespace LS.WS
{
    /// <summary>
    /// The API keys of configuration/Api/HelpdeskApi.aspx (tsysApiKeys) and what its ApiActions.aspx forms post:
    /// addapikey answers the new row (description, key, keyid), editapikey the row's new description and key (the page's
    /// script sets them as text), deleteapikey (the table's delete link, posted here by ConfigTable.js) removes the key.
    /// </summary>
    public static class ApiKeys
    {
        public static void Load(ref DataTable apikeys)
        {
            apikeys = DB.ExecuteDataset("SELECT keyid, description, [key] FROM tsysApiKeys ORDER BY description");
        }

        public static void Load()
        {
            HttpRequest request = ConfigActions.Request;
            if (request.HttpMethod != "POST") return;
            string description = request.Form["description"] ?? "", key = request.Form["apikey"] ?? "";
            switch (ConfigActions.Action)
            {
                case "addapikey":
                    ConfigActions.Answer(() =>
                    {
                        DB.ExecuteNonQuery("INSERT INTO tsysApiKeys (description, [key]) VALUES (@description, @key)",
                            DB.NewDBParameter("@description", description), DB.NewDBParameter("@key", key));
                        return ConfigActions.Row(HttpUtility.HtmlEncode(description), HttpUtility.HtmlEncode(key), DB.ExecuteScalar("SELECT MAX(keyid) FROM tsysApiKeys"));
                    });
                    break;
                case "editapikey":
                    ConfigActions.Answer(() =>
                    {
                        DB.ExecuteNonQuery("UPDATE tsysApiKeys SET description = @description, [key] = @key WHERE keyid = @id", DB.NewDBParameter("@description", description),
                            DB.NewDBParameter("@key", key), DB.NewDBParameter("@id", request["id"]));
                        return ConfigActions.Row(description, key);
                    });
                    break;
                case "deleteapikey":
                    ConfigActions.Answer(() => ConfigActions.Delete("tsysApiKeys", "keyid", request.Form["keyid"]));
                    break;
            }
        }
    }
}
