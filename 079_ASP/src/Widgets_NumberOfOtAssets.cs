/*
 * Counts operational-technology assets. Page_Load selects every matching tblassets row and stores
 * the number of rows in Count, next to a fixed Text label.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LS;
using LS.Widgets;

public class Widgets_NumberOfOtAssets : LS.BaseControl
{
    public int Count;
    protected HtmlForm WidgetForm;
    public string Text = "OT assets";

    protected void Page_Load(object sender, EventArgs e)
    {
        // The asset type is bound as a parameter rather than concatenated into the SQL.
        var dt = DB.ExecuteDataset("SELECT * FROM tblassets WHERE assettype = @assettype", new[] {DB.NewDBParameter("@assettype", LS.Enums.AssetType.OperationalTechnology)});
        Count = dt.Rows.Count;
    }
}
