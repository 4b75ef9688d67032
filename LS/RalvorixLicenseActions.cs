using System.Web;
using LS.WS.Exclude;

namespace LS
{
    /// <summary>
    /// licenseActions.aspx, for the licence dialogs' scripts: <c>islicensefilledin</c> answers whether a key is stored
    /// (tsysConfig.LicenseKey); <c>isvalidlicense</c> and <c>savelicense</c> check the posted <c>license</c>, and the
    /// second stores it once valid. The key's format is the maker's and this web console decodes none (see
    /// <see cref="License"/>), so no key is valid and none is stored.
    /// </summary>
    public static class RalvorixLicenseActions
    {
        public static void Load()
        {
            HttpRequest request = HttpContext.Current.Request;
            HttpResponse response = HttpContext.Current.Response;
            switch (request["action"])
            {
                case "islicensefilledin":
                    object key = DB.ExecuteScalar("SELECT TOP 1 LicenseKey FROM tsysConfig");
                    response.Write(key != null && key.ToString() != "" ? "true" : "false");
                    break;
                case "isvalidlicense":
                case "savelicense":
                    response.Write(new JsReturnObject { Error = true, Emsg = string.IsNullOrWhiteSpace(request["license"]) ? "Enter a license key." : "This license key is not valid." }.GetJson());
                    break;
            }
        }
    }
}
