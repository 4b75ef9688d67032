/*
 * Seeds an asset with one certificate and fetches det.aspx for its localcomputer section three
 * ways. Plain, it answers a grid with column captions; with long=1, caption and value pairs; and
 * with a semicolon and more text after the section name, an empty body.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>det.aspx: the rows of an asset's hardware section (the database object Web50hw + subdet), as a grid or as caption and value pairs.</summary>
    [Collection("Web")]
    public class G01DetTests
    {
        private readonly WebConsole site;

        public G01DetTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void A_section_lists_the_assets_rows_and_a_section_name_that_is_not_plain_gives_nothing()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('DET-PC', 'DET-PC', -1)");
            int id = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            // The certificate gives the section one row with a known friendly name and thumbprint
            // to look for.
            Sql.Execute(site.Database, "INSERT INTO tblCertificates (AssetID, FriendlyName, Subject, Issuer, StoreName, HasPrivateKey, Archived, Thumbprint) VALUES (@p0, 'G01 cert', 'CN=det', 'CN=ca', 'My', 0, 0, 'DE7')", id);
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                string grid = client.GetStringAsync("det.aspx?assetid=" + id + "&subdet=localcomputer").Result;
                Assert.Contains("Friendly name", grid);
                Assert.Contains("G01 cert", grid);
                // The regex allows any whitespace between the caption cell and the value cell of
                // the thumbprint's pair.
                Assert.Matches("<b>Thumbprint:</b>&nbsp;</td>\\s*<td class=\"lijntje\">DE7", client.GetStringAsync("det.aspx?assetid=" + id + "&subdet=localcomputer&long=1").Result);
                // Trim lets an answer of only whitespace count as empty.
                Assert.Equal("", client.GetStringAsync("det.aspx?assetid=" + id + "&subdet=localcomputer;x").Result.Trim());
            }
        }
    }
}
