using System;
using System.Data;
using System.Web.Profile;
using LS;
using LS.Enums;

public partial class Asset_Summary_Printer : NoViewStatePage
{
    public DataTable DsToners = new DataTable();
    public DataTable DsPrinter = new DataTable();
    public int TotalPrinted;
    public int MonoPrinted;
    public int ColorPrinted;

    protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
    protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)(Context.ApplicationInstance); } } 

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.View);
        int assetID = int.Parse(Request["AssetID"]);
        int type = int.Parse(Request["type"]);
        if(type != (int)AssetType.Printer){return;}
        DsToners = LS.DB.ExecuteDataset("SELECT * FROM tblcustdevprinter WHERE assetid = @assetId ORDER BY tonernr", true , LS.DB.NewDBParameter("@assetId", assetID));
        DsPrinter = LS.DB.ExecuteDataset(@"SELECT Printedpages, Printerstatus, PrintedColorPages, PrintedMonoPages
                            FROM tblAssetCustom WHERE AssetID = @assetId", true, LS.DB.NewDBParameter("@assetId", assetID));
        if (DsPrinter.Rows.Count > 0)
        {
            try
            {
                TotalPrinted = decimal.ToInt32(LS.Utils.FixDbNull<decimal>(DsPrinter.Rows[0]["Printedpages"]));
            }
            catch (Exception)
            {
                TotalPrinted = 2147483547;
            }
            
            var monoData = DsPrinter.Rows[0]["PrintedMonoPages"];
            var colorData = DsPrinter.Rows[0]["PrintedColorPages"];
            
            // @note: Don't display the data if it does not exist, otherwise it shows 0 when really there is no data
            // at all.
            if (!Convert.IsDBNull(monoData) && !Convert.IsDBNull(colorData))
            {
                MonoPrinted = LS.Utils.FixDbNull<int>(DsPrinter.Rows[0]["PrintedMonoPages"]);
                ColorPrinted = LS.Utils.FixDbNull<int>(DsPrinter.Rows[0]["PrintedColorPages"]);

                // @note: if there is no total printed, generate it from color + bw
                if (TotalPrinted == 0)
                {
                    TotalPrinted = ColorPrinted + MonoPrinted;
                }

                // @note: if we don't have mono, we got an unknown, so everything must be color, otherwise we would get some mono
                if (MonoPrinted == 0)
                {
                    ColorPrinted = TotalPrinted;
                }
                
                // @note: vice-versa for mono
                if (ColorPrinted == 0)
                {
                    MonoPrinted = TotalPrinted;
                }

                // @note: Sanitize negative values
                if (ColorPrinted < 0)
                {
                    ColorPrinted = 0;
                }

                if (MonoPrinted < 0)
                {
                    MonoPrinted = 0;
                }
            }
        }
    } //EndPage_Load
}
