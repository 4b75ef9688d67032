/*
 * Handles the asset import page. After a permission check and no-cache headers, a posted non-empty
 * upload whose name passes the .csv check is parsed into rows, which are stored in
 * Session["IACSV"]. If the check or the parse fails, an error is shown in assetImportResults
 * instead. Any request without such an upload clears the stored rows, so the parsed data only
 * lasts until the next plain load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS;
using LS.Utility;

public partial class AssetsImport : NoViewStatePage
{
    public DataTable Dsname;
    public DataTable Dsspace;
    public DataTable Dssql;
    public Dictionary<string, long> Size;
    public int TotalAssets;
    public bool DefaultPassword;
    public bool ShrinkLog;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs first so a user without the discovery scan permission never reaches the upload
        // handling.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.DiscoveryScan);

        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        if (IsPostBack && FileImportAssets.PostedFile.ContentLength > 0)
        {
            FileImportAssets.Disabled = true;
            // Cleared before validation so that a rejected file leaves no rows from an earlier
            // upload behind.
            Session["IACSV"] = null;
            if (!FileExtensionChecker.CheckCsv(FileImportAssets.PostedFile.FileName))
            {
                assetImportResults.InnerHtml = "<span style=\"color:red;\">Only .csv files!</span>";
            }
            else
            {
                List<string[]> rows = General.ParseCSV(FileImportAssets.PostedFile.InputStream, 10001);
                // An empty row list is reported as the too-many-lines error, and nothing is stored
                // in the session.
                if (rows.Count > 0)
                {
                    Session["IACSV"] = rows;
                    TextbrowseOverlap.Text = FileImportAssets.PostedFile.FileName;
                    assetImportResults.InnerHtml = "";
                }
                else
                {
                    assetImportResults.InnerHtml = "<span style=\"color:red;\">Too many lines in the imported file, maximum is 10000.</span>";
                }
            }
            // Re-enabled on every path through the upload branch, whether the file was accepted or
            // rejected.
            FileImportAssets.Disabled = false;
        }
        else
        {
            Session["IACSV"] = null;
        }
    }
}
