/*
 * Registers a report query in tsysDBObjects, seeds four assets and fetches export.aspx as admin in
 * its CSV, XML and Excel forms. Query string names starting with @ fill the query's parameters, a
 * name in brackets filters that column by the given text, and orderby with order sets the sort.
 * title names the attachment. An unknown report name is answered with 404.
 */
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>export.aspx: a report's rows as CSV, Excel or XML.</summary>
    [Collection("Web")]
    public class G01ExportTests
    {
        private readonly WebConsole site;

        public G01ExportTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void An_export_holds_the_rows_the_report_names_with_its_parameters_filters_and_order_and_an_unknown_report_is_not_found()
        {
            // The doubled quotes make EXP-% a string literal inside the stored SQL, and @type
            // limits the rows to one asset type.
            Sql.Execute(site.Database, "INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('g01exporttest', 'SELECT AssetName, IPAddress FROM tblAssets WHERE Assettype = @type AND AssetName LIKE ''EXP-%''')");
            // The third name holds a comma and quotes so the CSV quoting can be checked.
            foreach (string[] asset in new[] { new[] { "EXP-B", "10.2.0.2" }, new[] { "EXP-A", "10.1.0.1" }, new[] { "EXP-C, \"x\"", "10.1.0.3" } })
                Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress) VALUES (@p0, @p0, 16, @p1)", asset[0], asset[1]);
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress) VALUES ('EXP-PC', 'EXP-PC', -1, '10.1.0.4')");
            using (HttpClient client = G12Client.Admin(site))
            {
                // The export permission check is asked first, and the admin must be allowed.
                Assert.Contains("\"IsAllowed\":true", G12Client.Post(client, "Export.aspx?action=checkIsAllowed"));
                HttpResponseMessage csv = client.GetAsync("export.aspx?export=csv&det=g01exporttest&@type=16&[ipaddress]=10.1.&orderby=assetname&order=desc&title=Printers").Result;
                Assert.Equal("attachment; filename=\"Printers.csv\"", csv.Content.Headers.ContentDisposition.ToString());
                // The ipaddress filter leaves out EXP-B, and descending name order puts EXP-C
                // first. Its value is wrapped in quotes with the inner quotes doubled, and each
                // line ends in CRLF.
                Assert.Equal("AssetName,IPAddress\r\n\"EXP-C, \"\"x\"\"\",10.1.0.3\r\nEXP-A,10.1.0.1\r\n", csv.Content.ReadAsStringAsync().Result);
                string xml = client.GetStringAsync("export.aspx?export=xml&det=g01exporttest&@type=-1").Result;
                // Line endings are first made LF and then CRLF so the match holds whichever ending
                // the server writes.
                Assert.Contains("<row>\r\n    <AssetName>EXP-PC</AssetName>", xml.Replace("\r\n", "\n").Replace("\n", "\r\n"));
                // The xls form is matched by a td cell, so its answer is an HTML table.
                Assert.Contains("<td>EXP-B</td>", client.GetStringAsync("export.aspx?export=xls&det=g01exporttest&@type=16").Result);
                Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("export.aspx?export=csv&det=nosuchreport").Result.StatusCode);
            }
        }
    }
}
