/*
 * Seeds a location asset with one placed child and one unplaced child through tblAssetRelations,
 * then reads the location, summary and map pages. Coordinates are stored as "x;y". "-1;-1" marks a
 * child that belongs to the location but has no place on its map. The second test follows the
 * summary's Undefined link into the report rows, which must list only the asset that is in no
 * location.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>A location's map: location.aspx (the location an asset stands in), Map.aspx (editing it) and the pins they show.</summary>
    [Collection("Web")]
    public class G01LocationTests
    {
        private readonly WebConsole site;

        public G01LocationTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>
        /// Inserts the asset with a custom row in state 1 and returns the largest AssetID, which
        /// assumes no other insert runs in between.
        /// </summary>
        private int Asset(string name, int type)
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES (@p0, @p0, @p1)", name, type);
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            Sql.Execute(site.Database, "INSERT INTO tblAssetCustom (AssetID, State) VALUES (@p0, 1)", id);
            return id;
        }

        [Fact]
        public void The_map_shows_the_placed_assets_at_their_places_and_lists_the_unplaced_ones_while_editing()
        {
            int office = Asset("Floor 3", 66), placed = Asset("LOC-PC", -1), loose = Asset("LOC-PRN", 16);
            // Coordinates 120;80 put the PC on the map at x 120, y 80, which the location page's
            // pin and scroll value below must reflect.
            Sql.Execute(site.Database, "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type, Coordinates) VALUES (@p0, @p1, 0, '120;80')", office, placed);
            Sql.Execute(site.Database, "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type, Coordinates) VALUES (@p0, @p1, 0, '-1;-1')", office, loose);

            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string location = client.GetStringAsync("location.aspx?AssetID=" + placed).Result;
                Assert.Contains("Floor 3", location);                                       // the location the asset stands in
                // The page scrolls to the pin's x less 175, written into the script as '120' -
                // 175.
                Assert.Contains("scrollLeft('120' - 175)", location);                        // scrolled to the asset's pin
                Assert.Contains("left: 120px; top: 80px; border: solid 2px #f11;", location); // its pin, marked
                Assert.Contains("<span>LOC-PRN</span>", location);                           // the unplaced one, in #items

                string summary = client.GetStringAsync("asset.aspx?AssetID=" + office).Result;
                Assert.Contains(">LOC-PC</a>", summary);
                Assert.DoesNotContain(">LOC-PRN</a>", summary);                              // not placed: not on the map
                Assert.Contains("Floor 3", client.GetStringAsync("Map.aspx?AssetID=" + office).Result);

                // The location asset has no parent location itself, so the page answers 302 back
                // to its summary instead of showing a map.
                HttpResponseMessage nowhere = client.GetAsync("location.aspx?AssetID=" + office).Result;   // in no location
                Assert.Equal(HttpStatusCode.Found, nowhere.StatusCode);
                Assert.EndsWith("asset.aspx?AssetID=" + office, nowhere.Headers.Location.ToString());
            }
        }

        [Fact]
        public void The_summarys_undefined_location_lists_the_assets_in_no_location()
        {
            int room = Asset("Room 9", 66), inside = Asset("NOLOC-IN", -1), outside = Asset("NOLOC-OUT", -1);
            Sql.Execute(site.Database, "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type, Coordinates) VALUES (@p0, @p1, 0, '-1;-1')", room, inside);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // The summary of an asset in no location carries the Undefined link. Its query
                // after report.aspx? is captured and reused below.
                Match link = Regex.Match(client.GetStringAsync("asset.aspx?AssetID=" + outside).Result, "href=\"/Report/report.aspx\\?(det=web50nolocation[^\"]*)\">Undefined</a>");
                Assert.True(link.Success);
                // The same query sent to ReportJson.aspx returns the report's rows as JSON.
                string rows = client.GetStringAsync("ReportJson.aspx?" + link.Groups[1].Value).Result;
                Assert.Contains("NOLOC-OUT", rows);
                // NOLOC-IN belongs to Room 9 even though it is unplaced, so it is excluded. The
                // location asset itself is excluded too.
                Assert.DoesNotContain("NOLOC-IN", rows);
                Assert.DoesNotContain("Room 9", rows);
            }
        }
    }
}
