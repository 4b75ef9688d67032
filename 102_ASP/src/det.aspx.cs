/*
 * Renders an HTML table fragment of detail data for one asset. The rows come from a database
 * object named "Web50hw" followed by the subdet value, queried with assetid as the @assetid
 * parameter. With long=1 each row is shown as caption and value pairs; otherwise a grid is written
 * with a header row, a leading icon cell per row and dates in the current user's date format. Cell
 * text from the data is HTML-encoded, apart from those formatted dates.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class det : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected override void OnPreInit(EventArgs e)
    {
        base.OnPreInit(e);
        ContentType = "text/html";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Viewassets);
        // Only letters, digits and underscores may follow the "Web50hw" prefix; any other subdet
        // value ends rendering with nothing written. A missing subdet passes, and concatenating
        // null leaves the name as just "Web50hw".
        if (Request["subdet"] != null && !System.Text.RegularExpressions.Regex.IsMatch(Request["subdet"], "^[A-Za-z0-9_]+$"))
        {
            return;
        }
        DataTable sqlquery_src = LS.DB.ExecuteObject("Web50hw" + Request["subdet"], true, LS.DB.NewDBParameter("@assetid", Request["assetid"]));
        writer.Write("\n<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"0\">\n");

        //Detail of one row:
        if (Request["long"] == "1")
        {
            writer.Write("\n  <tr>\n    <td>\n\t<table border=\"0\" cellpadding=\"1\" cellspacing=\"1\">\n\t  ");
            int rownr = 0;
            foreach (DataRow row in sqlquery_src.Rows)
            {
                rownr++;
                // i restarts at 1 for every row, so within each row's list the second, fourth and
                // later even fields get the ne class.
                int i = 1;
                foreach (DataColumn column in sqlquery_src.Columns)
                {
                    // Columns captioned notscanned, in any letter case, are left out, and i
                    // advances only for fields that are written, so the striping keeps
                    // alternating.
                    if (column.Caption.ToLowerInvariant() != "notscanned")
                    {
                        writer.Write("\n              <tr ");
                        if (i % 2 == 0) { writer.Write("class=\"ne\""); }
                        writer.Write(">\n                <td align=\"right\" class=\"lijntje\"><b>");
                        writer.Write(HttpUtility.HtmlEncode(column.Caption));
                        writer.Write(":</b>&nbsp;</td>\n                <td class=\"lijntje\">");
                        // The indexer looks up by column name, so this works as long as the
                        // caption equals the column name, which is the DataColumn default.
                        writer.Write(HttpUtility.HtmlEncode(row[column.Caption]));
                        writer.Write("&nbsp;</td>\n              </tr>\n              ");
                        i++;
                    }
                }
            }
            writer.Write("\n    </table></td>\n  </tr>");
        }

        //List view of all columns
        else
        {
            writer.Write("\n  <tr>\n    <td>");
            // Unlike the long view, i runs across all rows here, so rows 2, 4 and so on are
            // striped.
            int i = 1;
            writer.Write("\n    <table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\n      <tr><td width=\"16\" class=\"sorttable_nosort\">&nbsp;</td>\n      ");
            // After the loop this holds the last column, and the test below uses it for every row.
            DataColumn lastcolumnEight = null;
            foreach (DataColumn column in sqlquery_src.Columns)
            {
                lastcolumnEight = column;
                writer.Write("\n        <td valign=\"middle\" class=\"tblcell\">");
                // Any of the six last-seen, last-scanned or last-changed caption spellings is
                // shown as the heading Date.
                switch (column.Caption.ToLowerInvariant())
                {
                    case "lastseen":
                    case "last scanned":
                    case "last changed":
                    case "lastchanged":
                    case "last seen":
                    case "lastscanned":
                        writer.Write("Date");
                        break;
                    default:
                        writer.Write(HttpUtility.HtmlEncode(column.Caption));
                        break;
                }
                writer.Write("</td>\n\t\t");
            }
            writer.Write("\n        </tr>\t\t\n     ");

            //Loop trough all rows in the dataset.
            foreach (DataRow row in sqlquery_src.Rows)
            {
                // The same last column is tested for every row, so when its caption is notscanned
                // no data rows are written at all, and otherwise every row is.
                if (lastcolumnEight.Caption.ToLowerInvariant() != "notscanned")
                {
                    writer.Write("\t\n              <tr ");
                    if (i % 2 == 0) { writer.Write("class=\"ne\""); }
                    writer.Write(">\n\t\t      <td width=\"16\" class=\"lijntje\">\n              ");
                    try
                    {
                        // For the users detail, a row whose Disabled column reads "True" gets the
                        // disabled-user icon; other rows get an icon named after subdet, for
                        // example images/users.gif.
                        if (Request["subdet"].ToLowerInvariant() == "users" && row["Disabled"].ToString() == "True")
                        {
                            writer.Write("\n                   <img src=\"");
                            writer.Write(LS.General.PathPrefix());
                            writer.Write("images/userdis.gif\" width=\"16\" height=\"16\" />\n\t\t        ");
                        }
                        else
                        {
                            writer.Write("\n                    <img src=\"");
                            writer.Write(LS.General.PathPrefix());
                            writer.Write("images/");
                            writer.Write(HttpUtility.HtmlEncode(Request["subdet"]));
                            writer.Write(".gif\" />");
                        }
                    }
                    catch
                    {
                        // Reached when the lookup throws, such as a users table without a Disabled
                        // column or a missing subdet; the row then falls back to the subdet icon.
                        writer.Write("\n                <img src=\"");
                        writer.Write(LS.General.PathPrefix());
                        writer.Write("images/");
                        writer.Write(HttpUtility.HtmlEncode(Request["subdet"]));
                        writer.Write(".gif\" />\n\t\t\t    ");
                    }
                    writer.Write("</td>\n\t\t    ");

                    //Get all column values from that specific row.
                    foreach (DataColumn column in sqlquery_src.Columns)
                    {
                        writer.Write("\t\t  \n            <td class=\"lef\">");
                        switch (column.Caption.ToLowerInvariant())
                        {
                            case "lastseen":
                            case "last scanned":
                            case "lastchanged":
                            case "last changed":
                            case "lastscanned":
                            case "last seen":
                                // The cast requires a DateTime in these columns; the value is
                                // formatted with the current user's DateFormat string.
                                writer.Write(((DateTime)row[column.Caption]).ToString(LS.User.Current().DateFormat.ToString()));
                                writer.Write("\n            ");
                                break;
                            default:
                                writer.Write(HttpUtility.HtmlEncode(row[column.Caption]));
                                // The trailing non-breaking space keeps empty cells from
                                // collapsing.
                                writer.Write("&nbsp;");
                                break;
                        }
                        writer.Write("</td>\n\t\t    ");
                    }
                    writer.Write("\n            </tr>");
                    i++;
                }
            }
            writer.Write("\n    </table></td>\n  </tr>");
        }
        writer.Write("\n</table>\n\n\n");
    }
}
