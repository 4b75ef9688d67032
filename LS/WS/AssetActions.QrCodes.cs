using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using LS.WS.Exclude;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LS.WS
{
    public static partial class AssetActions
    {
        /// <summary>
        /// The QR code dialogs (qrcodesingle, qrcodes): the assets (asset.master posts its asset as <c>Ok</c>, a JSON
        /// array) and the hostname are kept for QRCodes.aspx, and the answer lists the options that asset.master puts
        /// in QRCodes.aspx's address: type, color, size, showname; or type, orientation, document, color, papertype,
        /// url, textalign, titleposition (a checked box is 1).
        /// </summary>
        private static object QrCodeOptions(Page page, string action)
        {
            HttpRequest request = page.Request;
            List<int> assets;
            try
            {
                assets = JArray.Parse(request["Ok"] ?? request["assets"] ?? "[]").Select(x => (int)x).ToList();
            }
            catch (JsonException)
            {
                assets = new List<int>();
            }
            if (assets.Count == 0) return Fail("Please select an asset.");
            page.Session[General.QrCodeAssets] = assets;
            page.Session[General.QrCodeHostname] = request["hostname"];
            string color = request["color"] ?? "000000";
            if (action == "qrcodesingle") return new[] { request["typeselect"], color, request["sizeselect"], Checked(request["showname"]) };
            return new[] { request["typeselect"], request["orientation"], request["ToAppend"], color, request["papertype"],
                Checked(request["url"]), Checked(request["textalign"]), Checked(request["titleposition"]) };
        }

        private static string Checked(string value)
        {
            return value == null ? "0" : "1";
        }
    }
}
