/*
 * Loads one page of history rows for display. After a read-permission check, it takes a start
 * offset from the request and clamps it to zero or more. It then fetches reclength rows from the
 * web50fullhistory query into DsHistory.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;
using Enums = LS.Enums;

public partial class history : LS.NoViewStatePage
{



    public DataTable DsHistory;
    public DataTable dt = new DataTable();

    /// <summary>
    /// Page size sent to the query together with start.
    /// </summary>
    public int reclength = 50;
    public int pos;
    public int rowtel;
    public DataColumn mycolumn;
    public int start;
    public int oldcomputer = -1;
    public DateTime oldhour = DateTime.Now.AddYears(-50);

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(Enums.Permission.GeneralRead);
        if (Request["start"] != null)
        {
            try
            {
                start = Convert.ToInt32(Request["start"]);
            }
            catch (Exception)
            {
                start = 0;
            }

        }
        // An unparseable start such as "abc" or a negative one such as -5 ends up as 0.
        if (start <= 0)
        {
            start = 0;
        }

        DsHistory = DB.ExecuteObject("web50fullhistory", start, reclength);
    }
}
