/*
 * Builds the scan server asset overview into OverviewsLiteral from the rows of
 * web50GetScanServerAssetsOverview. For each row i it writes a heading with that row's ScanServer,
 * then walks every row j. Depending on the text in column number i of row i, it writes one linked
 * line per row j from one category column. Each category branch links to its own report procedure,
 * passes the scan server from row i and shows the image, category text and Total of row j. The
 * branches differ only in the compared literal, the report name, the title prefix and the column
 * read.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LS;



    public partial class WidgetsScanServerAssetsOverview : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        	// No-cache headers make each dashboard load query the database again.
        	Response.CacheControl = "no-cache";
			Response.AddHeader("Pragma", "no-cache");
			Response.Expires = -1;
			
			// The role check redirects before the query runs.
			LS.User.Current().CheckRoleRedirect();
			
            // One result table feeds both the headings and the category lines; the category
            // columns are addressed by name below.
            DataTable myData = DB.ExecuteObject("web50GetScanServerAssetsOverview", true);

            String html = "";
 
            html += "\n<div class=\"dragbox-content\">";
            html += "\n    <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\">";

            // One heading per row, so a scan server that occupies several rows gets several
            // headings.
            for (int i = 0; i < myData.Rows.Count; i++)
            {
                html += "\n            <tr>";
                // HtmlDecode turns entities stored in the name back into characters before the
                // name goes into the span.
                html += "\n              <td align=\"left\" valign=\"top\"><span class=\"bigt\">" + HttpUtility.HtmlDecode(myData.Rows[i]["ScanServer"].ToString()) + "</span></td>";
                html += "\n           </tr>";
                
                // Each inner loop runs over all rows regardless of scan server. Every test below
                // reads the same cell and their literals differ, so at most one branch fires for a
                // given i, and it then writes one line for each j. Example: with 4 rows and a
                // match, 4 lines go under that heading.
                for (int j = 0; j < myData.Rows.Count; j++)
                {
                    // ItemArray is positional, so the cell tested is the column whose index equals
                    // the outer row index; with i = 2 that is the third column of the third row.
                    if (myData.Rows[i].ItemArray[i].ToString() == "Assets")
                    {
                        html += "\n            <tr>";
                        // The icon file name is taken from row j's Image column and placed into
                        // the images path as stored.
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        // The title carries the raw scan server name, while @ScanServer is
                        // URL-encoded; this line links the web50GetAssetsByScanServer report.
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetsByScanServer&amp;title=Assets from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        // The label is row j's Assets column, cleaned with RemoveJunk and
                        // HTML-encoded; the row must have a column named Assets, otherwise the
                        // DataRow indexer throws ArgumentException.
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["Assets"].ToString()));
                        html += "                    </a></td>";
                        // The count cell shows row j's Total as text, HTML-encoded.
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";
                    }
                    // The Computer branch links web50GetAssetOverviewComputer and reads the
                    // Computer column of row j, which must exist in the result.
                    if (myData.Rows[i].ItemArray[i].ToString() == "Computer")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        // The title text contains a newline and spaces before "from scanserver",
                        // and they become part of the href; the same pattern repeats in every
                        // later branch.
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewComputer&amp;title=Computers \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["Computer"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";  
                    }
                    // The Portable branch links web50GetAssetOverviewPortable and reads the
                    // Portable column of row j for the label.
                    if (myData.Rows[i].ItemArray[i].ToString() == "Portable")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewPortable&amp;title=Portables \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        // A missing Portable column makes the name indexer throw
                        // ArgumentException, failing the whole widget.
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["Portable"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";
                    }
                    // The Server branch links the report named web50GetAssetOverviewServers
                    // (plural) and reads the Server column of row j.
                    if (myData.Rows[i].ItemArray[i].ToString() == "Server")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewServers&amp;title=Servers \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["Server"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";  
                    }
                    // "Network device" is matched with its space, and the column read has the same
                    // name; the report is web50GetAssetOverviewNetworkDevice.
                    if (myData.Rows[i].ItemArray[i].ToString() == "Network device")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewNetworkDevice&amp;title=Network devices \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["Network device"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";  
                    }
                    // The Printer branch links web50GetAssetOverviewPrinter and reads the Printer
                    // column; the scan server still comes from row i while image and count come
                    // from row j.
                    if (myData.Rows[i].ItemArray[i].ToString() == "Printer")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewPrinter&amp;title=Printers \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["Printer"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";
                    }
                    // The IPS device branch links web50GetAssetOverviewIPSDevice and reads the
                    // "IPS device" column, whose name includes a space.
                    if (myData.Rows[i].ItemArray[i].ToString() == "IPS device")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewIPSDevice&amp;title=IPS devices \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["IPS device"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";
                    }
                    // The VOIP device branch links web50GetAssetOverviewVOIPDevice and reads the
                    // "VOIP device" column of row j.
                    if (myData.Rows[i].ItemArray[i].ToString() == "VOIP device")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewVOIPDevice&amp;title=VOIP devices \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["VOIP device"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";
                    }
                    // The literal and the column use a lowercase "hub", while the title shows
                    // "Ethernet Hub"; the report is web50GetAssetOverviewEthernetHub.
                    if (myData.Rows[i].ItemArray[i].ToString() == "Ethernet hub")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewEthernetHub&amp;title=Ethernet Hub \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["Ethernet hub"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";
                    }
                    // The PBX branch links web50GetAssetOverviewPBX and reads the PBX column of
                    // row j.
                    if (myData.Rows[i].ItemArray[i].ToString() == "PBX")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewPBX&amp;title=PBX \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["PBX"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";
                    }
                    // The UPS branch links web50GetAssetOverviewUPS and reads the UPS column,
                    // again taking the image and Total from row j.
                    if (myData.Rows[i].ItemArray[i].ToString() == "UPS")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewUPS&amp;title=UPS \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["UPS"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";
                    }
                    // The Physical device branch links web50GetAssetOverviewPhysicalDevice and
                    // reads the "Physical device" column.
                    if (myData.Rows[i].ItemArray[i].ToString() == "Physical device")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewPhysicalDevice&amp;title=Physical device \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["Physical device"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";
                    }
                    // The Human resource branch links web50GetAssetOverviewHumanResource and reads
                    // the "Human resource" column of row j.
                    if (myData.Rows[i].ItemArray[i].ToString() == "Human resource")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewHumanResource&amp;title=Human resource \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["Human resource"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";
                    }
                    // The hyphenated literal and column name "Wired-router" map to the report
                    // web50GetAssetOverviewWiredRouter, which has no hyphen.
                    if (myData.Rows[i].ItemArray[i].ToString() == "Wired-router")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewWiredRouter&amp;title=Wired-router \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["Wired-router"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";
                    }
                    // The Optical switch branch links web50GetAssetOverviewOpticalSwitch and reads
                    // the "Optical switch" column.
                    if (myData.Rows[i].ItemArray[i].ToString() == "Optical switch")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewOpticalSwitch&amp;title=Optical switch \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["Optical switch"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";
                    }
                    // The Local file branch links web50GetAssetOverviewLocalFile and reads the
                    // "Local file" column of row j.
                    if (myData.Rows[i].ItemArray[i].ToString() == "Local file")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewLocalFile&amp;title=Local file \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["Local file"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";
                    }
                    // The compared literal differs from what this branch outputs: it reads the
                    // "Phone book" column, uses a "Phone book" title and links
                    // web50GetAssetOverviewPhoneBook. The result must therefore hold a "Phone
                    // book" column whenever this literal matches.
                    if (myData.Rows[i].ItemArray[i].ToString() == "Anrufbeantworter")
                    {
                        html += "\n            <tr>";
                        html += "\n              <td width=\"16\" align=\"left\" valign=\"top\" ><img src=\"images/" + myData.Rows[j]["Image"].ToString() + "\" width=\"11\" height=\"10\" hspace=\"2\" vspace=\"3\" /></td>";
                        html += "\n              <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"" + General.PathPrefix() + "Report/report.aspx?det=web50GetAssetOverviewPhoneBook&amp;title=Phone book \n            from scanserver: " + myData.Rows[i]["ScanServer"].ToString() + "&amp;@ScanServer=" + HttpUtility.UrlEncode(myData.Rows[i]["ScanServer"].ToString()) + "\">";
                        html += "                      " + HttpUtility.HtmlEncode(General.RemoveJunk(myData.Rows[j]["Phone book"].ToString()));
                        html += "                    </a></td>";
                        html += "\n              <td align=\"right\" valign=\"top\" class=\"stippel\">" + HttpUtility.HtmlEncode(myData.Rows[j]["Total"].ToString()) + "</td>";
                        html += "\n            </tr>";  
                    }
                }
            }

            // Closes the table and the div opened before the outer loop.
            html += "\n    </table>";
            html += "\n</div>";
            
            // Replaces the literal's whole text with the finished markup.
            OverviewsLiteral.Text = html;
        }
    }
