/*
 * Checks that Thumbnail.aspx draws a user's tile at the requested size, and that it scales an
 * asset's picture once one exists under web/assetpictures. The tile returned for the user is
 * reused as the asset's picture file, so the test never has to build an image. Sizes are read
 * straight from the PNG header by Size.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>Thumbnail.aspx: a user's tile (his initials on his colour) and an asset's picture, at the size asked for.</summary>
    [Collection("Web")]
    public class G01ThumbnailTests
    {
        private readonly WebConsole site;

        public G01ThumbnailTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>The width and height of a PNG image (its IHDR chunk).</summary>
        private static string Size(byte[] png)
        {
            // 0x89 is the first byte of the PNG signature.
            Assert.Equal(0x89, png[0]);
            // Reads a big-endian 32-bit integer at offset i. The width sits at 16 and the height
            // at 20, after the 8-byte signature, the chunk length and the IHDR type; a width of 40
            // is the bytes 00 00 00 28.
            Func<int, int> at = i => (png[i] << 24) | (png[i + 1] << 16) | (png[i + 2] << 8) | png[i + 3];
            return at(16) + "x" + at(20);
        }

        [Fact]
        public void A_user_gets_a_tile_and_an_asset_its_picture_scaled()
        {
            Sql.Execute(site.Database, "INSERT INTO htblusers (username, userdomain, name, metrocolor) VALUES ('tileuser', 'CORP', 'Tile User', '#0084B4')");
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('THUMB-PC', 'THUMB-PC', -1)");
            int asset = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets"));
            string picture = Path.Combine(WebConsole.Root, "web", "assetpictures", asset + ".jpg");
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    WebConsole.LogIn(client, "admin", "admin");
                    byte[] tile = client.GetByteArrayAsync("Thumbnail.aspx?user=tileuser&domain=CORP&size=40").Result;
                    Assert.Equal("40x40", Size(tile));
                    Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("Thumbnail.aspx?assetid=" + asset).Result.StatusCode);   // no picture yet

                    Directory.CreateDirectory(Path.GetDirectoryName(picture));
                    // The PNG bytes are written under the .jpg name the page looks up; the 20x20
                    // check shows the page reads them and answers with a PNG at the new size.
                    File.WriteAllBytes(picture, tile);
                    Assert.Equal("20x20", Size(client.GetByteArrayAsync("Thumbnail.aspx?assetid=" + asset + "&size=20").Result));
                }
            }
            finally
            {
                // The picture file and the user are removed, while the asset row stays.
                File.Delete(picture);
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE username = 'tileuser'");
            }
        }
    }
}
