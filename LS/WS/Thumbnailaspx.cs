/*
 * Answers an image request with a PNG of the requested width, its height in proportion. For an
 * asset it reads the picture file by id. For a user it tries his own uploaded picture, then the
 * stored helpdesk picture, then an initials tile drawn by Tile. Whatever is chosen is drawn onto a
 * new bitmap of that width. Only the asset branch can end with no picture, which answers 404.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Web;

namespace LS.WS
{
    /// <summary>
    /// Thumbnail.aspx: a picture <c>size</c> pixels wide (its height in proportion). <c>assetid</c>: the asset's picture
    /// (assetpictures/id.jpg, or id(temp).jpg with <c>temp=1</c>, as asset.master's upload keeps it). <c>user</c> and
    /// <c>domain</c>, or <c>uid</c>: the user's own picture (userpictures/domain/user.jpg, user(temp).jpg with <c>temp=1</c>, as
    /// user.aspx's upload keeps it), else the helpdesk user's picture (userpictures/ and htblusers.img), else his tile, his
    /// initials on his colour (htblusers.metrocolor, or one chosen by his name).
    /// </summary>
    public static class Thumbnailaspx
    {
        /// <summary>
        /// Palette for tiles without a stored colour. Tile picks an entry by a hash of the name, so
        /// the same name always gets the same colour.
        /// </summary>
        private static readonly string[] Colors = { "#0084B4", "#7DB500", "#F0A000", "#E00000", "#8E44AD", "#16A085", "#D35400", "#2C3E50" };

        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            HttpRequest request = context.Request;
            // The width is kept only when it is in 1..500; a missing, non-numeric or out-of-range
            // value such as 600 becomes 48.
            int size = int.TryParse(request["size"], out int s) && s > 0 && s <= 500 ? s : 48;
            Image picture = null;
            if (request["assetid"] != null)
            {
                // A non-numeric assetid becomes 0, so the path looked up is assetpictures/0.jpg,
                // or 0(temp).jpg with temp=1.
                string file = context.Server.MapPath("~/assetpictures/" + (int.TryParse(request["assetid"], out int asset) ? asset : 0) + (request["temp"] == "1" ? "(temp)" : "") + ".jpg");
                if (File.Exists(file)) picture = Image.FromFile(file);
            }
            else
            {
                DataRow user = (int.TryParse(request["uid"], out int uid)
                    ? DB.ExecuteDataset("SELECT name, username, img, metrocolor FROM htblusers WHERE userid = @uid", DB.NewDBParameter("@uid", uid))
                    : DB.ExecuteDataset("SELECT name, username, img, metrocolor FROM htblusers WHERE username = @user AND userdomain = @domain",
                        DB.NewDBParameter("@user", request["user"] ?? ""), DB.NewDBParameter("@domain", request["domain"] ?? ""))).Rows.Cast<DataRow>().FirstOrDefault();
                // GetFileName drops any folder part stored in img; no row or an empty img gives no
                // path.
                string img = user == null ? "" : Path.GetFileName(user["img"].ToString());
                string file = img == "" ? "" : context.Server.MapPath("~/userpictures/" + img);
                // The user's own picture is tried only when a user parameter is sent, so a lookup
                // by uid alone starts at the stored img.
                string own = request["user"] == null ? "" : context.Server.MapPath("~/" + General.PathCombine("userpictures", request["domain"], request["user"]) + (request["temp"] == "1" ? "(temp)" : "") + ".jpg");
                if (own != "" && File.Exists(own)) picture = Image.FromFile(own);
                else if (file != "" && File.Exists(file)) picture = Image.FromFile(file);
                else picture = Tile(user == null ? request["name"] ?? request["user"] ?? "" : user["name"] == DBNull.Value ? user["username"].ToString() : user["name"].ToString(),
                    user == null ? "" : user["metrocolor"].ToString(), size);
            }
            if (picture == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            // Disposing the source also releases the file that Image.FromFile keeps open.
            using (picture)
            using (var scaled = new Bitmap(size, Math.Max(1, picture.Height * size / picture.Width)))
            {
                using (Graphics g = Graphics.FromImage(scaled))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(picture, 0, 0, scaled.Width, scaled.Height);
                }
                context.Response.Clear();
                context.Response.ContentType = "image/png";
                using (var data = new MemoryStream())
                {
                    // The PNG is encoded into a MemoryStream first because the PNG encoder needs a
                    // seekable stream, which the response stream is not.
                    scaled.Save(data, ImageFormat.Png);
                    data.WriteTo(context.Response.OutputStream);
                }
            }
        }

        /// <summary>The initials of up to two words of the name, white on the colour.</summary>
        private static Image Tile(string name, string color, int size)
        {
            // Takes one upper-cased first letter from each of the first two words, splitting at
            // spaces, dots, backslashes and @. For example, "domain\jsmith" gives "DJ" and "ab.cd
            // ef" gives "AC"; an empty name gives no letters.
            string initials = string.Concat(name.Split(new[] { ' ', '.', '\\', '@' }, StringSplitOptions.RemoveEmptyEntries).Take(2).Select(x => char.ToUpperInvariant(x[0])));
            // Hash h = h*31 + char, with wrap-around; the uint cast keeps a negative sum a valid
            // index. "A" gives 65, and 65 % 8 = 1 picks the second entry; an empty name gives 0,
            // the first entry.
            if (color == "") color = Colors[(uint)name.Aggregate(0, (sum, c) => unchecked(sum * 31 + c)) % Colors.Length];
            var tile = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(tile))
            using (var font = new Font(FontFamily.GenericSansSerif, size * 0.35f, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                g.Clear(ColorTranslator.FromHtml(color));
                // Centres the initials both ways in the full square; the font is 35% of the side,
                // about 17 px at size 48.
                g.DrawString(initials, font, Brushes.White, new RectangleF(0, 0, size, size), new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
            }
            return tile;
        }
    }
}
