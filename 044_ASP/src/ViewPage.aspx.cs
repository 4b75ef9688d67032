using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS;
using LS.Enums;
using LS.Models;

using DocumentationTools;

using Ralvorix.Data.Cached.Translations;
using Ralvorix.DOM;

public partial class ViewPage : LS.NoViewStatePage
{
    #region Fields

    public int NumberOfWidgets;

    public int tabID;

    public string Loadertext;

    public bool isGlobal;

    public DateTime? LastScan;

    public int TemplateID = 1;

    protected HtmlGenericControl Div1;

    protected HtmlGenericControl body;

    protected RadioButtonList template;

    protected DataList listDiv;

    protected HtmlGenericControl pageHeader;

    protected HtmlGenericControl mainWidgets;

    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        System.Data.DataTable tabs = ((main)Master).dsTabs;
        if (!int.TryParse(Request.QueryString["tabID"], out tabID) && tabs.Rows.Count > 0) tabID = (int)tabs.Rows[0]["tabid"];
        System.Data.DataRow[] tab = tabs.Select("tabid = " + tabID);
        isGlobal = tab.Length > 0 && (bool)tab[0]["GlobalTabs"];
        NumberOfWidgets = (int)LS.DB.ExecuteScalar("SELECT COUNT(*) FROM tsysWebTabControls WHERE tabid = @tabID", LS.DB.NewDBParameter("@tabID", tabID));
        listDiv.DataSource = LS.DB.ExecuteDataset("SELECT ControlID, Controlname, Icon FROM tsysWebControls ORDER BY Controlname");
        listDiv.DataBind();
    }
}
