/*
 * Maps a file name's extension, in any case, to an icon name. Spreadsheet and CSV, web page and
 * text or log files get their own icons, and every other extension gets file.png.
 */
using System.IO;

namespace LS
{
    public static partial class General
    {
        /// <summary>The icon (under images/) of a file by its extension.</summary>
        public static string GetIcon(string filename)
        {
            switch (Path.GetExtension(filename).ToLowerInvariant())
            {
                case ".xls": case ".xlsx": case ".csv": return "page_excel.png";
                case ".htm": case ".html": return "page_white_world.png";
                case ".txt": case ".log": return "document-text.png";
                default: return "file.png";
            }
        }
    }
}
