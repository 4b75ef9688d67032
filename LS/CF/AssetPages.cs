using System.Data;
using System.IO;
using System.Web;

namespace LS.CF
{
    /// <summary>
    /// The asset pages' settings (configuration, Asset pages): action path, WOL port and QR code host (tsysConfig),
    /// asset states (tblState), asset actions (tsysactions, their icons in ~/actions), custom fields (tsysCustomNames)
    /// and the makers' support links (tsysassetlinks).
    /// </summary>
    public static class AssetPages
    {
        public static void Load(ref DataTable tsysactions, ref DataTable tsysCustomNames, ref DataTable tsysassetlinks, ref FileInfo[] iconlist,
            ref DataTable tsysconfig, ref DataTable dsStates, ref DataTable customFieldTypes)
        {
            tsysactions = DB.ExecuteDataset("SELECT ActionID, Description, Action, Icon, Sortorder, enabled, confirmation, advanced, ishyperlink FROM tsysactions ORDER BY Sortorder, Description");
            tsysCustomNames = DB.ExecuteDataset("SELECT Custom AS Customname, Displayname, Info, Type, [Values] FROM tsysCustomNames ORDER BY CustomID");
            tsysassetlinks = DB.ExecuteDataset("SELECT Vendor, Assetlink FROM tsysassetlinks ORDER BY Vendor");
            iconlist = Icons();
            tsysconfig = DB.ExecuteDataset("SELECT Actionpath, wolport, Qrcodehostname FROM tsysConfig");
            dsStates = DB.ExecuteDataset("SELECT State, Statename, CloudId FROM tblState ORDER BY State");
            customFieldTypes = DB.ExecuteDataset("SELECT typeid, typename FROM tsysAssetCustomFieldTypes ORDER BY typeid");
        }

        /// <summary>The icons that actions can show (~/actions).</summary>
        internal static FileInfo[] Icons()
        {
            return new DirectoryInfo(HttpContext.Current.Server.MapPath("~/actions")).GetFiles();
        }
    }
}
