using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.Enums;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The licence key dialog: opened, it shows the stored key (tsysConfig.LicenseKey); posted, it stores the key and
    /// reads the licence again (<see cref="License.Current"/>, which takes no key as valid).
    /// </summary>
    public static class LicenseSaveKey
    {
        public static void Load(ref TextBox licensekey)
        {
            if (!((Page)HttpContext.Current.Handler).IsPostBack)
            {
                licensekey.Text = (DB.ExecuteScalar("SELECT TOP 1 LicenseKey FROM tsysConfig") ?? "").ToString();
                return;
            }
            string key = ConfigActions.Request.Form[licensekey.UniqueID] ?? ConfigActions.Request.Form["licensekey"] ?? "";
            ConfigActions.Answer(() =>
            {
                DB.ExecuteNonQuery("UPDATE tsysConfig SET LicenseKey = @key", DB.NewDBParameter("@key", key.Trim()));
                foreach (CacheItem item in new[] { CacheItem.License, CacheItem.LicenseSettings, CacheItem.license })
                    HttpRuntime.Cache.Remove(item.ToString());
                License.Current();
                return new JsReturnObject();
            });
            HttpContext.Current.Response.End();   // the dialog's script parses the answer: not the form after it
        }
    }
}
