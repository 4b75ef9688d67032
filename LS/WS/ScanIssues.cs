/*
 * Fills the scan issues view model for one asset: the asset row, its recorded scan errors, and the
 * HTML fragments for the date and title.
 */
using System.Data;
using System.Linq;
using System.Web;
using LS.Controllers;
using LS.DAL;
using LS.Models.ViewModels;

namespace LS.WS
{
    /// <summary>The scan issues above an asset's summary (Asset/ScanIssues.aspx?AssetID=&amp;popup=1): the errors of its last scan (tblerrors).</summary>
    public static class ScanIssues
    {
        public static ScanIssuesViewModel Load()
        {
            HttpRequest request = HttpContext.Current.Request;
            string prefix = General.PathPrefix();
            // AssetID must be an integer: a missing or non-numeric value makes int.Parse throw.
            var model = new ScanIssuesViewModel { AssetId = int.Parse(request["AssetID"]), Popup = request["popup"] == "1" };
            DataTable asset = DB.ExecuteDataset("SELECT AssetName, Domain, Assettype, Lastseen FROM tblAssets WHERE AssetID = @id", DB.NewDBParameter("@id", model.AssetId));
            // An unknown asset returns a model holding only its id and popup flag, with no errors
            // or HTML.
            if (asset.Rows.Count == 0) return model;
            model.AssetName = asset.Rows[0]["AssetName"].ToString();
            model.Domain = asset.Rows[0]["Domain"].ToString();
            // Set only for Assettype -1 whose Lastseen is null.
            model.IsUnscannedWindows = asset.Rows[0]["Assettype"].ToString() == "-1" && asset.Rows[0]["Lastseen"] is System.DBNull;
            model.Errors = new AssetErrorController(new AssetErrorRepository()).GetAll(model.AssetId);
            if (model.Errors.Count > 0)
            {
                // The first error's type is shown as the scan error, while the date is the latest
                // LastChanged across all errors, in the user's date format plus time, so
                // dd/MM/yyyy becomes dd/MM/yyyy HH:mm:ss.
                model.ScanError = model.Errors[0].ErrorType;
                model.DateTag = "<div class=\"scanIssuesDate\">" + model.Errors.Max(x => x.LastChanged).ToString(User.Current().DateFormat + " HH:mm:ss") + "</div>";
            }
            model.TitleIcon = model.Popup ? "<img src=\"" + prefix + "images/Warning16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\"/>" : "";
            model.ScanIssueFoundTr = "<tr><td>" + model.TitleIcon + "<strong>Scan issue found</strong></td></tr>";
            return model;
        }
    }
}
