using System;
using System.IO;

namespace LS.Utility
{
    /// <summary>Checks of an uploaded file's name.</summary>
    public static class FileExtensionChecker
    {
        /// <summary>True where the file is a .csv file.</summary>
        public static bool CheckCsv(string fileName)
        {
            return string.Equals(Path.GetExtension(fileName ?? ""), ".csv", StringComparison.OrdinalIgnoreCase);
        }
    }
}
