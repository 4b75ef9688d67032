/*
 * Serves license-tracking data as page fields for the markup to render, choosing a query from the
 * request's "action" value and a numeric "id". Each load first turns off client caching, then runs
 * the matching if-blocks; the same action never matches two blocks. Queries pass through
 * DB.ExecuteDataset with "id" as the "@id" parameter, and results go into Dtresults. Actions that
 * show prices also set currentsymbol, and the info actions also load license types. Several blocks
 * run only on the first load, not on postback.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using LS;

public partial class configuration_LicenseTracking_LicenseActions : System.Web.UI.Page
{
    /// <summary>
    /// Rows of the current action's query; stays null when no data action matches.
    /// </summary>
    public DataTable Dtresults;
    /// <summary>
    /// License type codes and names, filled by the getinfo and getsqlinfo actions.
    /// </summary>
    public DataTable Licensetypes;
    /// <summary>
    /// Value from LS.Language.GetCurrentSymbol, set only by the actions that list prices or add
    /// entries.
    /// </summary>
    public string currentsymbol;

    protected void Page_Load(object sender, EventArgs e)
    {
        // These three settings together mark the response as already expired, so a repeat request
        // for the same action and id fetches fresh rows.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

       
        // Request["action"] looks in the query string, form, cookies and server variables. An
        // absent id is null, which passes this check, so int.Parse throws ArgumentNullException; a
        // non-numeric id throws FormatException.
        if (Request["action"] == "getinfo" && !IsPostBack && Request["id"] != "")
        {
            // The type lookup takes no filter, so every row of tblSqlLicenseTypes comes back.
            Licensetypes = DB.ExecuteDataset("SELECT LicenseType, LicenseTypeName FROM tblSqlLicenseTypes", DB.NewDBParameter("nodba", " "));
            // LicenseID is the table key, so one row or none is expected.
            Dtresults = DB.ExecuteDataset("SELECT [Priceperlicense],[LicenseType],[LicenseTypeComments],[LicenseContract],[LicenseExpiration], [LicenseContact], [LicenseOwner],[Comments] FROM tblSqlLicenses WHERE LicenseID=@id", DB.NewDBParameter("@id", int.Parse(Request["id"])));
            currentsymbol = LS.Language.GetCurrentSymbol();

        }
        //software
        if (Request["action"] == "getsoftware" && Request["id"] != "")
        {
            // Child software rows link to the parent license by sqlLicenseID.
            Dtresults = DB.ExecuteDataset("SELECT LicenseSubID, softwareName, softwareVersion FROM tblSqlLicensesSub WHERE sqlLicenseID=@id", DB.NewDBParameter("@id", int.Parse(Request["id"])));
        }
        if (Request["action"] == "getdocs" && Request["id"] != "")
        {
            Dtresults = DB.ExecuteDataset("SELECT Docname, Doclink, [comments] FROM tblSqlLicenseDocs WHERE sqlLicenseID=@id", DB.NewDBParameter("@id", int.Parse(Request["id"])));
        }
        if (Request["action"] == "getorders" && Request["id"] != "")
        {
            Dtresults = DB.ExecuteDataset("SELECT Licensesuborderid, [Orderdate],[Nrlicenses],[Priceperlicense],[Ordernumber],[Comments],[Licensekey] FROM tblSqlLicenseSubOrders WHERE sqlLicenseID=@id", DB.NewDBParameter("@id", int.Parse(Request["id"])));
            currentsymbol = LS.Language.GetCurrentSymbol();
        }
        
        // The add actions query nothing; only the symbol is needed for the entry form.
        if (Request["action"] == "addsoftware" && !IsPostBack)
        {
            currentsymbol = LS.Language.GetCurrentSymbol();
        }

        if (Request["action"] == "addorder" && !IsPostBack)
        {
            currentsymbol = LS.Language.GetCurrentSymbol();
        }

        if (Request["action"] == "addos" && !IsPostBack)
        {
            currentsymbol = LS.Language.GetCurrentSymbol();
        }

        //os
        if (Request["action"] == "getosinfo" && !IsPostBack && Request["id"] != "")
        {
            DataTable Licensetypes = DB.ExecuteDataset("SELECT LicenseType, LicenseTypeName FROM tblSqlLicenseTypes", DB.NewDBParameter("nodba", " "));
            // Same pattern as getinfo, but against tblOsLicenses keyed by OSLicenseID.
            Dtresults = DB.ExecuteDataset("SELECT [Priceperlicense], [LicenseTypeComments],[LicenseContact], [LicenseOwner],[Comments] FROM tblOsLicenses WHERE OSLicenseID=@id", DB.NewDBParameter("@id", int.Parse(Request["id"])));
            currentsymbol = LS.Language.GetCurrentSymbol();
        }

        
        // These OS list actions have no IsPostBack check, so they reload on every postback too.
        if (Request["action"] == "getossoftware" && Request["id"] != "")
        {
            Dtresults = DB.ExecuteDataset("SELECT OSLicensesubid, OS FROM tblOsLicensesSub WHERE OSLicenseID=@id", DB.NewDBParameter("@id", int.Parse(Request["id"])));
        }
        
        if (Request["action"] == "getosorders" && Request["id"] != "")
        {
            Dtresults = DB.ExecuteDataset("SELECT OSLicensesuborderid, [Orderdate],[Nrlicenses],[Priceperlicense],[Ordernumber],[Comments],[Licensekey] FROM tblOsLicenseSubOrders WHERE OSLicenseID=@id", DB.NewDBParameter("@id", int.Parse(Request["id"])));
            currentsymbol = LS.Language.GetCurrentSymbol();
        }
        
        if (Request["action"] == "getosdocs" && Request["id"] != "")
        {
            Dtresults = DB.ExecuteDataset("SELECT Docname, Doclink, [comments] FROM tblOsLicenseDocs WHERE OSLicenseId =@id", DB.NewDBParameter("@id", int.Parse(Request["id"])));
        }

        //sql
        if (Request["action"] == "getsqlinfo" && !IsPostBack && Request["id"] != "")
        {
            // Reads tblSqlLicenses like getinfo but adds the per-server and CAL columns.
            Dtresults = DB.ExecuteDataset("SELECT [Priceperlicense],Licensetype,[Comments], PricePerServer, SharedCAL, NrOfTerms, PricePerTerm,[LicenseContact], [LicenseOwner], LicenseExpiration FROM tblSqlLicenses WHERE LicenseID=@id", DB.NewDBParameter("@id", int.Parse(Request["id"])));
            Licensetypes = DB.ExecuteDataset("SELECT LicenseType, LicenseTypeName FROM tblSqlLicenseTypes", DB.NewDBParameter("nodba", " "));
            currentsymbol = LS.Language.GetCurrentSymbol();
        }
        
        if (Request["action"] == "getsqldocs" && Request["id"] != "")
        {
            Dtresults = DB.ExecuteDataset("SELECT Docname, Doclink, [comments] FROM tblSqlLicenseDocs WHERE SqlLicenseId =@id", DB.NewDBParameter("@id", int.Parse(Request["id"])));
        }
        
        if (Request["action"] == "getsqlorders" && Request["id"] != "")
        {
            // Unlike getorders, this reads tblSqlLicenseOrders and includes serverOrder.
            Dtresults = DB.ExecuteDataset("SELECT Licenseorderid,Orderdate,Nrlicenses,Priceperlicense,Ordernumber,Comments,Licensekey,serverOrder FROM tblSqlLicenseOrders WHERE sqllicenseID=@id", DB.NewDBParameter("@id", int.Parse(Request["id"])));
            currentsymbol = LS.Language.GetCurrentSymbol();
        }

        if (Request["action"] == "getsqlservers" && Request["id"] != "")
        {
            // Servers tied to one SQL license, one row per SubServerID.
            Dtresults = DB.ExecuteDataset("SELECT [SubServerID],[Name],[AssetName] FROM tblSqlLicensesServer WHERE sqllicenseID=@id", DB.NewDBParameter("@id", int.Parse(Request["id"])));
        }
    }
}
