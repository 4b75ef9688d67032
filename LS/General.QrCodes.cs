/*
 * Turns the assets that the QR code dialog kept in the session into downloads. QRCodesSingle draws
 * the first asset's code as a JPG, and QRCodes lays out every asset's code as labels on PDF pages.
 * Both read the assets through QrAssets, encode QrLink's address, caption the code with QrTitle
 * and colour it with QrColor. QrAnswer then replaces the response with the file and ends it. The
 * dialog must have stored the ids first; otherwise only a 404 text is written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;
using Net.Codecrete.QrCodeGenerator;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace LS
{
    public static partial class General
    {
        /// <summary>The assets and the hostname that AssetActions.aspx's QR code dialogs keep for QRCodes.aspx.</summary>
        public const string QrCodeAssets = "qrcodeassets", QrCodeHostname = "qrcodehostname";

        /// <summary>QRCodes.aspx?single=1: the QR code of the dialog's asset (the link to its page) as a JPG of
        /// <c>size</c> (3 to 24: 37 pixels a step from 75) in <c>color</c>, named by <c>type</c> (1 its id, 2 its name,
        /// 3 its serial number), with its name under it where <c>showname</c> is 1.</summary>
        public static void QRCodesSingle()
        {
            HttpContext context = HttpContext.Current;
            // With no ids, QrAssets has already written the 404, so the method returns without an
            // image.
            DataRow asset = QrAssets(context).Rows.Cast<DataRow>().FirstOrDefault();
            if (asset == null) return;
            int size;
            int.TryParse(context.Request["size"], out size);
            // An unparsable size leaves 0, which the clamp lifts to 3.
            size = Math.Max(3, Math.Min(24, size));
            // For example, size 3 gives 37*1+75 = 112 pixels and size 24 gives 37*22+75 = 889.
            // showname=1 adds a 24-pixel strip under the square for the name.
            int pixels = 37 * (size - 2) + 75, strip = context.Request["showname"] == "1" ? 24 : 0;
            QrCode code = QrCode.EncodeText(QrLink(context, asset), QrCode.Ecc.Medium);
            using (var image = new Bitmap(pixels, pixels + strip))
            using (Graphics graphics = Graphics.FromImage(image))
            using (var brush = new SolidBrush(QrColor(context.Request["color"])))
            using (var stream = new MemoryStream())
            {
                // A new bitmap starts transparent, which JPEG can't keep, so clearing it to white
                // gives the code its light background.
                graphics.Clear(Color.White);
                // The side is split into code.Size plus 8 modules so that a 4-module white margin
                // surrounds the code. For example, 112 pixels and a 25-module code give 112/33,
                // about 3.39 pixels a module.
                float module = pixels / (float)(code.Size + 8);
                for (int y = 0; y < code.Size; y++)
                    for (int x = 0; x < code.Size; x++)
                        if (code.GetModule(x, y)) graphics.FillRectangle(brush, (x + 4) * module, (y + 4) * module, module, module);
                if (strip > 0)
                    using (var font = new Font(FontFamily.GenericSansSerif, 10))
                        graphics.DrawString(asset["AssetName"].ToString(), font, brush, new RectangleF(0, pixels, pixels, strip), new StringFormat { Alignment = StringAlignment.Center });
                image.Save(stream, ImageFormat.Jpeg);
                QrAnswer(context, "image/jpeg", QrTitle(context, asset) + ".jpg", stream.ToArray());
            }
        }

        /// <summary>QRCodes.aspx: the dialog's assets' QR codes as a PDF of label sheets: <c>document</c> labels a page
        /// (columns x rows), <c>papertype</c> 1 A4 or 2 Letter, <c>orientation</c> 1 landscape or 2 portrait; each label
        /// holds the code in <c>color</c> and its title (<c>type</c>), next to the code where <c>textalign</c> is 1, above
        /// it where <c>titleposition</c> is 1, and the link where <c>url</c> is 1.</summary>
        public static void QRCodes()
        {
            HttpContext context = HttpContext.Current;
            HttpRequest request = context.Request;
            DataTable assets = QrAssets(context);
            if (assets.Rows.Count == 0) return;
            // The font resolver is set once for the process and kept by later requests; the XFonts
            // below rely on it.
            if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new PdfFontResolver();
            string[] document = (request["document"] ?? "").Split('x');
            int columns, rows;
            // A malformed or non-positive layout such as "0x3" or "abc" falls back to one label a
            // page.
            if (document.Length != 2 || !int.TryParse(document[0], out columns) || !int.TryParse(document[1], out rows) || columns < 1 || rows < 1) columns = rows = 1;
            bool nextTo = request["textalign"] == "1", above = request["titleposition"] == "1", link = request["url"] == "1";
            Color color = QrColor(request["color"]);
            var brush = new XSolidBrush(XColor.FromArgb(color.R, color.G, color.B));
            XFont titleFont = new XFont("sans", 10), linkFont = new XFont("sans", 6);
            using (var pdf = new PdfDocument())
            {
                PdfPage page = null;
                XGraphics graphics = null;
                for (int i = 0; i < assets.Rows.Count; i++)
                {
                    // A new page starts every columns*rows labels, and the previous page's
                    // graphics is disposed first.
                    if (i % (columns * rows) == 0)
                    {
                        if (graphics != null) graphics.Dispose();
                        page = pdf.AddPage();
                        // The sizes are in points: A4 is 595 by 842 and Letter is 612 by 792.
                        page.Width = XUnit.FromPoint(request["papertype"] == "2" ? 612 : 595);
                        page.Height = XUnit.FromPoint(request["papertype"] == "2" ? 792 : 842);
                        // Any orientation but 2, including none, gives landscape.
                        if (request["orientation"] != "2") page.Orientation = PdfSharp.PageOrientation.Landscape;
                        graphics = XGraphics.FromPdfPage(page);
                    }
                    DataRow asset = assets.Rows[i];
                    // The page loses a 20-point margin on each side and the rest is split into
                    // cells. For example, portrait A4 in 3x8 gives cells of 185 by 100.25.
                    double width = (graphics.PageSize.Width - 40) / columns, height = (graphics.PageSize.Height - 40) / rows;
                    // i % columns gives the column and i / columns % rows the row on the page;
                    // label 7 of a 3x8 sheet sits in column 1, row 2. A title above pushes the
                    // label down 14 points.
                    double left = 20 + i % columns * width, top = 20 + i / columns % rows * height + (above ? 14 : 0);
                    // Next to the text, the square takes at most half the cell's width; with the
                    // text under it, 30 points of the height stay free. Ten points come off, with
                    // 10 as the least. For example, a 185 by 100.25 cell with text under it gives
                    // min(185, 70.25)-10 = 60.25.
                    double side = Math.Max(10, (nextTo ? Math.Min(height - (above ? 14 : 0), width / 2) : Math.Min(width, height - 30 - (above ? 14 : 0))) - 10);
                    string url = QrLink(context, asset);
                    QrCode code = QrCode.EncodeText(url, QrCode.Ecc.Medium);
                    // Unlike the JPG, the side holds only the modules, drawn 5 points in from the
                    // cell's corner.
                    double module = side / code.Size;
                    for (int y = 0; y < code.Size; y++)
                        for (int x = 0; x < code.Size; x++)
                            if (code.GetModule(x, y)) graphics.DrawRectangle(brush, left + 5 + x * module, top + 5 + y * module, module, module);
                    string title = QrTitle(context, asset);
                    if (above) graphics.DrawString(title, titleFont, brush, left + 5, top - 2);
                    double textLeft = nextTo ? left + side + 10 : left + 5, textTop = nextTo ? top + 15 : top + side + 17;
                    if (!above) graphics.DrawString(title, titleFont, brush, textLeft, textTop);
                    if (link) graphics.DrawString(url, linkFont, XBrushes.Blue, textLeft, textTop + 10);
                }
                // The rows aren't empty here, so graphics is set and the last page's graphics is
                // disposed before saving.
                graphics.Dispose();
                using (var stream = new MemoryStream())
                {
                    pdf.Save(stream, false);
                    QrAnswer(context, "application/pdf", "QRcodes.pdf", stream.ToArray());
                }
            }
        }

        /// <summary>The dialog's assets in the order it kept them, with their name and serial number.</summary>
        private static DataTable QrAssets(HttpContext context)
        {
            // A missing session value, or one that isn't a List<int>, counts as no selection.
            var ids = context.Session[QrCodeAssets] as List<int> ?? new List<int>();
            if (ids.Count == 0)
            {
                context.Response.StatusCode = 404;
                context.Response.Write("Please select the assets in the QR code dialog first.");
                return new DataTable();
            }
            // Each id becomes its own parameter (@a0, @a1, …), so no id is written into the SQL
            // text. The left join keeps assets without a custom row, whose serial number then is
            // DBNull.
            DataTable assets = DB.ExecuteDataset("SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssetCustom.Serialnumber FROM tblAssets LEFT OUTER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssets.AssetID IN ("
                + string.Join(", ", ids.Select((x, i) => "@a" + i)) + ")", ids.Select((x, i) => DB.NewDBParameter("@a" + i, x)).ToArray());
            // IN returns rows in the database's order; copying them by the kept list restores the
            // dialog's order and repeats an id as often as it is listed.
            DataTable ordered = assets.Clone();
            foreach (int id in ids)
                foreach (DataRow row in assets.Select("AssetID = " + id)) ordered.ImportRow(row);
            return ordered;
        }

        /// <summary>The link to the asset's page under the dialog's hostname.</summary>
        private static string QrLink(HttpContext context, DataRow asset)
        {
            string hostname = context.Session[QrCodeHostname] as string;
            // Without a kept hostname, the request's scheme, host and port plus PathPrefix are
            // used. TrimEnd keeps the path from getting a double slash.
            if (string.IsNullOrEmpty(hostname)) hostname = context.Request.Url.GetLeftPart(UriPartial.Authority) + PathPrefix();
            return hostname.TrimEnd('/') + "/asset.aspx?AssetID=" + asset["AssetID"];
        }

        private static string QrTitle(HttpContext context, DataRow asset)
        {
            // Type 2 takes the name, type 3 the serial number and any other type the id. An empty
            // name or serial number (DBNull gives "") falls back to the id.
            string title = context.Request["type"] == "2" ? asset["AssetName"].ToString() : context.Request["type"] == "3" ? asset["Serialnumber"].ToString() : "";
            return title == "" ? asset["AssetID"].ToString() : title;
        }

        private static Color QrColor(string hex)
        {
            int rgb;
            // Only six hex digits are accepted; for example, "FF0000" gives red, while "#FF0000"
            // is seven characters and gives black. The parsed value has alpha 0, so FromArgb(255,
            // …) makes the colour opaque.
            return hex != null && hex.Length == 6 && int.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out rgb) ? Color.FromArgb(255, Color.FromArgb(rgb)) : Color.Black;
        }

        private static void QrAnswer(HttpContext context, string type, string file, byte[] content)
        {
            HttpResponse response = context.Response;
            response.Clear();
            response.ContentType = type;
            // Characters invalid in a file name are cut out by splitting on them and joining the
            // parts, and quotes are removed, so a title can't break the header. For example,
            // "PC/01" becomes "PC01.jpg".
            response.AddHeader("Content-Disposition", "attachment; filename=\"" + string.Concat(file.Split(Path.GetInvalidFileNameChars())).Replace("\"", "") + "\"");
            response.BinaryWrite(content);
            response.End();
        }
    }
}
