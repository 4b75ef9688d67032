/*
 * Builds an XML rescan request for one asset and sends it as a downloadable rescan.xml attachment.
 * Whether only the audit is scanned depends on the selection tab stored for asset.aspx in the site
 * map, or on what=audit in the request.
 */
using System;
using System.Globalization;
using System.Security;

/// <summary>
///     SImple rescan scripts.
/// </summary>
public partial class Rescan : System.Web.UI.Page {
    /// <summary>
    ///     Writes a rescan request file for the asset.
    /// </summary>
    protected void Page_Load(
        object sender,
        EventArgs e) {

        Response.Clear();
        Response.ContentType = "text/xml";
        Response.ContentEncoding = System.Text.Encoding.UTF8;
        Response.Charset = "utf-8";
        // This later assignment replaces the text/xml type set above.
        Response.ContentType = "application/force-download";
        Response.AddHeader("content-disposition", "attachment;filename=rescan.xml");
        var mytab = LS.DB.ExecuteScalar(@"
          SELECT TOP(1) selectiontab FROM tblSiteMap WHERE urlpage = 'asset.aspx'
        ", true);

        if (Request["what"] == "audit") {
            mytab = "Audit";
        }
        Response.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
        Response.Write("<Request>");
        Response.Write("<Chafind>ABCDEF</Chafind>");
        // The single y writes the year modulo 100 without padding; local time is used with a fixed
        // +000 suffix.
        Response.Write(
            "<Time1>" + string.Format(
                CultureInfo.InvariantCulture,
                "{0:yMMddHHmmss}",
                DateTime.Now) + "+000</Time1>");
        // Escaping keeps request values from breaking the XML.
        Response.Write("<ComputerName>" + SecurityElement.Escape(Request["AssetID"]) + "</ComputerName>");
        Response.Write("<SubcId>" + SecurityElement.Escape(Request["Subcid"]) + "</SubcId>");
        Response.Write("<Action>startlocalscan</Action>");

        // Appending "" turns a null or non-string scalar into a string, so only an exact "Audit"
        // yields 1.
        Response.Write("<OnlyScanAudit>" + (mytab + "" == "Audit"
                                                ? "1"
                                                : "0")
                       + "</OnlyScanAudit>");
        Response.Write("<OwnAgent>0</OwnAgent>");
        Response.Write("<Quick>" + (Request["Quick"] == "1"
                                        ? "1"
                                        : "0")
                       + "</Quick>");
        Response.Write("<TargetAsset>0</TargetAsset>");
        Response.Write("</Request>");
    }
}
