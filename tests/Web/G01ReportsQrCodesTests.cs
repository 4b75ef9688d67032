/*
 * Drives the QR code flow in the order the pages need it. QRCodes.aspx refuses until a dialog post
 * to AssetActions.aspx has chosen the assets and options, and after that it draws from those
 * choices. The single-code post is followed by a JPEG download checked pixel by pixel, and the
 * label-sheet post by a PDF checked in its raw text. Each post's reply echoes back the options it
 * accepted as a JSON array.
 */
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using Xunit;

namespace Tests.Web
{
    /// <summary>An asset's QR codes (QRCodes.aspx) after the asset page's dialogs (AssetActions.aspx, qrcodesingle and qrcodes).</summary>
    [Collection("Web")]
    public class G01ReportsQrCodesTests
    {
        private readonly WebConsole site;

        public G01ReportsQrCodesTests(WebConsole site)
        {
            this.site = site;
        }

        [Fact]
        public void An_assets_qr_code_is_drawn_as_a_picture_and_as_a_label_sheet()
        {
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('QR-PC', 'QR-PC', -1)");
            string id = Sql.Scalar(site.Database, "SELECT MAX(AssetID) FROM tblAssets WHERE AssetName = 'QR-PC'").ToString();
            using (HttpClient client = site.NewClient())
            {
                WebConsole.LogIn(client, "admin", "admin");
                // Before any dialog post, this session has no assets chosen, so the page answers
                // 404 with a message.
                HttpResponseMessage none = client.GetAsync("QRCodes.aspx?single=1&type=1").Result;
                Assert.Equal(HttpStatusCode.NotFound, none.StatusCode);
                Assert.Contains("Please select the assets in the QR code dialog first.", none.Content.ReadAsStringAsync().Result);

                // The Ok field carries the chosen asset ids as a JSON array; the reply lists the
                // type, color, size and name flag in that order.
                Assert.Equal("[\"2\",\"ff0000\",\"3\",\"1\"]", G03KnowledgebaseTests.Post(client, "AssetActions.aspx?action=qrcodesingle", "__VIEWSTATE", "",
                    "hostname", "http://qr.example/", "typeselect", "2", "sizeselect", "3", "color", "ff0000", "showname", "on", "Ok", "[\"" + id + "\"]"));
                HttpResponseMessage jpg = client.GetAsync("QRCodes.aspx?single=1&type=2&color=ff0000&size=3&showname=1").Result;
                Assert.Equal("image/jpeg", jpg.Content.Headers.ContentType.MediaType);
                // The file is named after the asset; the header value may come quoted, so the
                // quotes are trimmed.
                Assert.Equal("QR-PC.jpg", jpg.Content.Headers.ContentDisposition.FileName.Trim('"'));
                using (var image = new Bitmap(new MemoryStream(jpg.Content.ReadAsByteArrayAsync().Result)))
                {
                    Assert.Equal(new Size(112, 136), image.Size); // 75 + 37 pixels and the name's strip
                    Color finder = image.GetPixel(14, 14); // the top left finder pattern, in the chosen color
                    // JPEG compression shifts colors, so the check allows a range: strong red with
                    // weak green and blue, for the ff0000 choice.
                    Assert.True(finder.R > 180 && finder.G < 90 && finder.B < 90, finder.ToString());
                    // Pixel (1,1) lies in the margin, which must stay light.
                    Assert.True(image.GetPixel(1, 1).G > 200); // the white margin
                }

                Assert.Equal("[\"1\",\"1\",\"2x2\",\"000000\",\"1\",\"1\",\"0\",\"0\"]", G03KnowledgebaseTests.Post(client, "AssetActions.aspx?action=qrcodes", "__VIEWSTATE", "",
                    "hostname", "http://qr.example/", "typeselect", "1", "papertype", "1", "orientation", "1", "ToAppend", "2x2", "url", "on", "color", "000000", "Ok", "[\"" + id + "\"]"));
                // The query repeats the sheet options that the post above echoed.
                HttpResponseMessage pdf = client.GetAsync("QRCodes.aspx?type=1&orientation=1&document=2x2&color=000000&papertype=1&url=1&textalign=0&titleposition=0").Result;
                Assert.Equal("application/pdf", pdf.Content.Headers.ContentType.MediaType);
                // ASCII decoding is enough to search the PDF's header and page dictionary as text.
                string text = Encoding.ASCII.GetString(pdf.Content.ReadAsByteArrayAsync().Result);
                Assert.StartsWith("%PDF-", text);
                Assert.Contains("/MediaBox[0 0 842 595]", text); // an A4 page, landscape
            }
        }
    }
}
