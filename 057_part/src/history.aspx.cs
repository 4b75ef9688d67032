/*
 * Loads trend rows for the assets the current user may see into DsHistory when the page loads,
 * optionally narrowed to one asset named in the query string.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using LS;
using System.Data.SqlClient;

public partial class history : System.Web.UI.Page
{
    public DataTable dt = new DataTable();
    public DataTable DsHistory;
    /// <summary>
    /// Page size used in building the query's TOP count.
    /// </summary>
    int reclength = 200;
    DateTime oldhour = System.DateTime.Parse("January 1, 1900");
    int oldcomputer = 0;
    int start;
    int pos;
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing start means the first page; a non-numeric value makes Convert.ToInt32 throw.
        if (Request.QueryString["start"] == null)
        {
            start = 0;
        }
        else
        {
            start = Convert.ToInt32(Request.QueryString["start"]);
        }


        // An asset is visible when its type or its domain matches a typeid in the user's rights
        // rows. Assets with sid 2 or 5 and three item kinds are dropped, and rows come newest hour
        // first, grouped by asset.
        DsHistory = DB.ExecuteDataset("with tmp as (select tblassets.assetid, tblassets.domain  from tblassets inner join tbluserrights on tblassets.typeid = tbluserrights.typeid where tbluserrights.adminid = @userid), tmp2 as (select tblassets.assetid, tblassets.domain  from tblassets inner join tbluserrights on tblassets.domain = tbluserrights.typeid where tbluserrights.adminid = @userid) SELECT TOP " + start + (@reclength + 1) +" * FROM tblComputerTrends INNER JOIN tblassets ON tblComputerTrends.AssetID = tblassets.AssetID INNER JOIN tblCompTypes ON tblassets.TypeID = tblCompTypes.compTypeID WHERE (tblassets.assetid in (select tmp.assetid from tmp) or tblassets.assetid in (select tmp2.assetid from tmp2)) and (tblassets.sid <> 2) and (tblassets.sid <> 5)  and (tblComputerTrends.item <> 'fileandfolder') and (tblComputerTrends.item <> 'Processinformation') and (tblComputerTrends.item <> 'Performanceloops') and (tblassets.AssetID = @assetid OR @assetid = -1) ORDER BY tblComputerTrends.Byhour DESC,tblComputerTrends.AssetID,tblComputerTrends.lastchanged DESC",
         DB.NewDBParameter("@userid", LS.User.Current()._userid),
        DB.NewDBParameter("@date", DateTime.Now.AddHours(-@reclength)),
        DB.NewDBParameter("@assetid", (string.IsNullOrEmpty(Request.QueryString["assetid"]) ? "-1":Request.QueryString["assetid"])));

    }
}
