using System.IO;
using System.Linq;
using PdfSharp.Fonts;

namespace LS
{
    /// <summary>The font of the PDFs the web console writes (QR code sheets): PDFsharp finds no font of its own off
    /// Windows, so every family is this machine's sans font (DejaVu Sans where installed, else its first TrueType font).</summary>
    public class PdfFontResolver : IFontResolver
    {
        private static readonly string FontFile = Directory.Exists("/usr/share/fonts")
            ? Directory.GetFiles("/usr/share/fonts", "*.ttf", SearchOption.AllDirectories).OrderBy(x => Path.GetFileName(x) == "DejaVuSans.ttf" ? 0 : 1).FirstOrDefault()
            : null;

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            return new FontResolverInfo("sans");
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(FontFile);
        }
    }
}
