using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LS.WS.Exclude;

namespace LS.CF
{
    /// <summary>
    /// The general scanning settings (configuration/ScanningSetupGeneral): whether displays are scanned with the
    /// catalog's extended data (tsysConfig.IsExtendedDisplayScanningEnabled), shown in the page's box and set by its
    /// action enableextendeddisplayscanning; turning it off drops the extended data of the scanned displays.
    /// </summary>
    public static class ScanningSetupGeneral
    {
        public static void Load()
        {
            HttpRequest request = ConfigActions.Request;
            if (ConfigActions.Action == "enableextendeddisplayscanning")
            {
                ConfigActions.Answer(() =>
                {
                    bool enabled = request["isextendeddisplayscanningenabled"] == "1";
                    DB.ExecuteNonQuery("UPDATE tsysConfig SET IsExtendedDisplayScanningEnabled = @enabled", DB.NewDBParameter("@enabled", enabled));
                    if (!enabled) DB.ExecuteNonQuery("UPDATE tblAssetCustom SET ExtendedDisplayUniId = NULL");
                    return new JsReturnObject();
                });
                HttpContext.Current.Response.End();
            }
            var box = Find((Control)HttpContext.Current.Handler, "isExtendedDisplayScanningEnabled") as CheckBox;
            if (box != null) box.Checked = (bool)DB.ExecuteScalar("SELECT TOP 1 IsExtendedDisplayScanningEnabled FROM tsysConfig");
        }

        private static Control Find(Control parent, string id)
        {
            return parent.FindControl(id) ?? parent.Controls.Cast<Control>().Select(c => Find(c, id)).FirstOrDefault(c => c != null);
        }
    }
}
