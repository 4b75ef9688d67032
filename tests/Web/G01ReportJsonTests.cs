/*
 * Seeds report queries in tsysDBObjects and assets sharing one description, then reads
 * ReportJson.aspx and totalreport.aspx as admin. ReportJson answers Error, Emsg and the rows. Emsg
 * carries the count of all matching rows, while AddedRows holds only the requested page.
 * totalreport.aspx answers a report's count as Status and stores it in tsysreports, and the
 * all-reports list then shows it. Only the tsysreports row is removed in the finally block.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The rows the report pages' scripts load (ReportJson.aspx) and the report totals (totalreport.aspx).</summary>
    [Collection("Web")]
    public class G01ReportJsonTests
    {
        private readonly WebConsole site;

        public G01ReportJsonTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_report_answers_a_page_of_its_filtered_sorted_rows_and_its_total_is_kept()
        {
            // @mark is a report parameter, filled from the &@mark= value in the requests below.
            Sql.Execute(site.Database, "INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('g01jsontest', 'SELECT AssetName, Description FROM tblAssets WHERE Description = @mark')");
            Sql.Execute(site.Database, "INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('g01jsontotal', 'SELECT AssetName FROM tblAssets WHERE Description = ''json-mark''')");
            Sql.Execute(site.Database, "INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('g01jsontotal', 'Json marked', 0)");
            foreach (string name in new[] { "JSON-A", "JSON-B", "JSON-C" })
                Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Description) VALUES (@p0, @p0, 16, 'json-mark')", name);
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    // Three rows match. Sorted descending and cut to two per page, page 1 gives
                    // JSON-C then JSON-B, while Emsg still reports all 3.
                    string page = client.GetStringAsync("ReportJson.aspx?det=g01jsontest&@mark=json-mark&top=2&page=1&orderby=assetname&order=desc").Result;
                    Assert.Equal("{\"Error\":false,\"Emsg\":\"3\",\"Columns\":[\"AssetName\",\"Description\"],\"AddedRows\":[[\"JSON-C\",\"json-mark\"],[\"JSON-B\",\"json-mark\"]]}", page);
                    // Without the order value the sort is ascending, so page 2 of two rows holds
                    // only the third row, JSON-C.
                    Assert.Contains("\"AddedRows\":[[\"JSON-C\",\"json-mark\"]]", client.GetStringAsync("ReportJson.aspx?det=g01jsontest&@mark=json-mark&top=2&page=2&orderby=assetname").Result);
                    // A posted field filters its column by substring, matched without regard to
                    // case. "n-b" occurs only in JSON-B, so the count drops to 1.
                    string searched = client.PostAsync("ReportJson.aspx?det=g01jsontest&@mark=json-mark&top=100&page=1",
                        new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("AssetName", "n-b") })).Result.Content.ReadAsStringAsync().Result;
                    Assert.Contains("\"Emsg\":\"1\",", searched);
                    Assert.Contains("\"Error\":true,\"Emsg\":\"Report not found.\"", client.GetStringAsync("ReportJson.aspx?det=nosuchreport").Result);

                    // The count comes back as a string in Status and is written to the report's
                    // Total column, which the next assert reads.
                    Assert.Equal("{\"Status\":\"3\"}", client.GetStringAsync("totalreport.aspx?report=g01jsontotal").Result);
                    Assert.Equal(3, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT Total FROM tsysreports WHERE Reportquery = 'g01jsontotal'")));
                    // Each all-reports row holds the title as a link, the query name and the
                    // stored total of 3. Quotes inside the link appear JSON-escaped.
                    Assert.Contains("[\"<a class=\\\"replink\\\" href=\\\"/Report/report.aspx?det=g01jsontotal&amp;title=Json+marked\\\" id=\\\"nameg01jsontotal\\\">Json marked</a>\",\"g01jsontotal\",3]",
                        client.GetStringAsync("ReportJson.aspx?det=all").Result);   // a report's title opens it
                    // g01jsontest needs @mark, which this request does not send, so the count
                    // fails and Status is -1.
                    Assert.Equal("{\"Status\":\"-1\"}", client.GetStringAsync("totalreport.aspx?report=g01jsontest").Result); // its parameter is missing
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM tsysreports WHERE Reportquery = 'g01jsontotal'");
            }
        }

        [Fact]
        public void An_asset_row_links_the_asset_and_shows_its_date_in_the_users_format_and_no_value_as_empty()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysDBObjects (DBObjName, Query) VALUES ('g01jsonasset', 'SELECT AssetID, AssetName, Description, Lastseen FROM tblAssets WHERE AssetUnique = ''JSON-LINK''')");
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Lastseen) VALUES ('JSON-LINK', 'JSON-LINK', 16, '2026-03-04 05:06:07')");
            object id = Sql.Scalar(site.Database, "SELECT AssetID FROM tblAssets WHERE AssetUnique = 'JSON-LINK'");
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // An AssetID column turns the AssetName cell into a popup link to the asset. The
                // backslashes are there because the link's quotes are JSON-escaped.
                string link = "<a href=\\\"/asset.aspx?AssetID=" + id + "\\\" class=\\\"popup\\\" rel=\\\"" + id + "\\\">JSON-LINK</a>";
                // The id stays a bare number, the NULL description becomes an empty string, and
                // the date is written as day, month, year.
                Assert.Contains("\"AddedRows\":[[" + id + ",\"" + link + "\",\"\",\"04/03/2026 05:06:07\"]]", client.GetStringAsync("ReportJson.aspx?det=g01jsonasset").Result);
            }
        }
    }
}
