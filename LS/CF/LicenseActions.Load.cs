/*
 * Fills the fields that a license tab's page renders for the request's action and license id,
 * after first passing the action to Save. When Save takes the action, it writes the answer and
 * ends the response itself. Otherwise the switch queries the tab's rows, and for the information
 * tabs also the license types. Only the actions that leave the switch through break also set the
 * currency symbol.
 */
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;

namespace LS.CF
{
    public static partial class LicenseActions
    {
        /// <summary>The fields that the license tabs (Software/licenses/LicenseActions.aspx) read for the
        /// requested action and license id: the currency symbol, the license types and the rows of the tab.</summary>
        public static void Load(ref string currentsymbol, ref DataTable Licensetypes, ref DataTable Dtresults)
        {
            HttpContext context = HttpContext.Current;
            // Together these three lines keep browsers and proxies from showing a stale tab after
            // an edit; Expires of -1 marks the page as already expired.
            context.Response.CacheControl = "no-cache";
            context.Response.AddHeader("Pragma", "no-cache");
            context.Response.Expires = -1;
            string action = context.Request["action"];
            string id = context.Request["id"];
            // The handler must be a Page or this cast throws; a postback means the tab's own form
            // was submitted.
            bool isPostBack = ((Page)context.Handler).IsPostBack;
            // Save runs before any query so that posted edits, deletes, picker lists and document
            // files are answered first; a true result means the response is already written.
            if (Save(context, action, id, isPostBack)) return;
            switch (action)
            {
                case "getinfo":
                    // A postback or an empty id leaves the ref fields as they were passed in, so
                    // the posted values are not replaced.
                    if (isPostBack || id == "") return;
                    Licensetypes = DB.ExecuteDataset("SELECT LicenseType, LicenseTypeName FROM tblSqlLicenseTypes");
                    // getinfo and getsqlinfo read the same tblSqlLicenses row, each taking only
                    // the columns its own tab shows.
                    Dtresults = DB.ExecuteDataset("SELECT [Priceperlicense],[LicenseType],[LicenseTypeComments],[LicenseContract],[LicenseExpiration], [LicenseContact], [LicenseOwner],[Comments] FROM tblSqlLicenses WHERE LicenseID=@id", DB.NewDBParameter("@id", int.Parse(id)));
                    break;
                case "getsoftware":
                    if (id == "") return;
                    Dtresults = DB.ExecuteDataset("SELECT LicenseSubID, softwareName, softwareVersion FROM tblSqlLicensesSub WHERE sqlLicenseID=@id", DB.NewDBParameter("@id", int.Parse(id)));
                    // The software, document and server lists return instead of breaking, because
                    // they show no prices and so need no currency symbol.
                    return;
                case "getdocs":
                    if (id == "") return;
                    Dtresults = DB.ExecuteDataset("SELECT Docname, Doclink, [comments] FROM tblSqlLicenseDocs WHERE sqlLicenseID=@id", DB.NewDBParameter("@id", int.Parse(id)));
                    return;
                case "getorders":
                    if (id == "") return;
                    Dtresults = DB.ExecuteDataset("SELECT Licensesuborderid, [Orderdate],[Nrlicenses],[Priceperlicense],[Ordernumber],[Comments],[Licensekey] FROM tblSqlLicenseSubOrders WHERE sqlLicenseID=@id", DB.NewDBParameter("@id", int.Parse(id)));
                    break;
                case "addsoftware":
                case "addorder":
                case "addos":
                    // The add dialogs need no rows, only the currency symbol on their first load;
                    // their postbacks are answered by Save.
                    if (isPostBack) return;
                    break;
                case "getosinfo":
                    if (isPostBack || id == "") return;
                    Dtresults = DB.ExecuteDataset("SELECT [Priceperlicense], [LicenseTypeComments],[LicenseContact], [LicenseOwner],[Comments] FROM tblOsLicenses WHERE OSLicenseID=@id", DB.NewDBParameter("@id", int.Parse(id)));
                    break;
                case "getossoftware":
                    if (id == "") return;
                    Dtresults = DB.ExecuteDataset("SELECT OSLicensesubid, OS FROM tblOsLicensesSub WHERE OSLicenseID=@id", DB.NewDBParameter("@id", int.Parse(id)));
                    return;
                case "getosorders":
                    if (id == "") return;
                    Dtresults = DB.ExecuteDataset("SELECT OSLicensesuborderid, [Orderdate],[Nrlicenses],[Priceperlicense],[Ordernumber],[Comments],[Licensekey] FROM tblOsLicenseSubOrders WHERE OSLicenseID=@id", DB.NewDBParameter("@id", int.Parse(id)));
                    break;
                case "getosdocs":
                    if (id == "") return;
                    Dtresults = DB.ExecuteDataset("SELECT Docname, Doclink, [comments] FROM tblOsLicenseDocs WHERE OSLicenseId =@id", DB.NewDBParameter("@id", int.Parse(id)));
                    return;
                case "getsqlinfo":
                    if (isPostBack || id == "") return;
                    Dtresults = DB.ExecuteDataset("SELECT [Priceperlicense],Licensetype,LicenseTypeComments,[Comments], PricePerServer, SharedCAL, NrOfTerms, PricePerTerm,[LicenseContact], [LicenseOwner], LicenseExpiration FROM tblSqlLicenses WHERE LicenseID=@id", DB.NewDBParameter("@id", int.Parse(id)));
                    Licensetypes = DB.ExecuteDataset("SELECT LicenseType, LicenseTypeName FROM tblSqlLicenseTypes");
                    break;
                case "getsqldocs":
                    if (id == "") return;
                    Dtresults = DB.ExecuteDataset("SELECT Docname, Doclink, [comments] FROM tblSqlLicenseDocs WHERE SqlLicenseId =@id", DB.NewDBParameter("@id", int.Parse(id)));
                    return;
                case "getsqlorders":
                    if (id == "") return;
                    Dtresults = DB.ExecuteDataset("SELECT Licenseorderid,Orderdate,Nrlicenses,Priceperlicense,Ordernumber,Comments,Licensekey,serverOrder FROM tblSqlLicenseOrders WHERE sqllicenseID=@id", DB.NewDBParameter("@id", int.Parse(id)));
                    break;
                case "getsqlservers":
                    if (id == "") return;
                    Dtresults = DB.ExecuteDataset("SELECT [SubServerID],[Name],[AssetName] FROM tblSqlLicensesServer WHERE sqllicenseID=@id", DB.NewDBParameter("@id", int.Parse(id)));
                    return;
                default:
                    // Any other action, including a missing one, leaves all three fields
                    // untouched.
                    return;
            }
            // Reached only through break, that is by the information tabs, the order tabs and the
            // add dialogs; the symbol comes from the current culture, for example "$" under en-US.
            currentsymbol = CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol;
        }
    }
}
