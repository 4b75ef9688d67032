/*
 * Reads log files as text into LogFileResult objects tagged with a folder name. It reads either
 * one file or every match of a search pattern in a directory, and missing files are reported and
 * skipped.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Ralvorix.GatherLogs.Domain;

namespace Ralvorix.GatherLogs.Util
{
    internal class LogFilesFetcher
    {
        private static Print Print = new Print();

        internal LogFileResult FetchSingleFile(string path, string folder, bool makeSafe = false)
        {
            LogFileResult result = null;

            if (!File.Exists(path))
            {
                Print.Warning("File '" + path + "' does not exist");
            }
            else
            {
                Print.Info("Fetching file " + path);

                string data;
                if (makeSafe)
                {
                    // Reads a copy instead of the file itself. File.Copy does not overwrite, so a
                    // leftover .temp file with the same name makes this throw.
                    var copyPath = path + ".temp";
                    File.Copy(path, copyPath);
                    data = File.ReadAllText(copyPath, Encoding.Default);
                    File.Delete(copyPath);
                }
                else
                {
                    data = File.ReadAllText(path, Encoding.Default);
                }

                result = new LogFileResult(Path.GetFileName(path), folder, data);
            }

            return result;
        }

        internal List<LogFileResult> FetchMultipleFiles(string path, string searchPattern, string folder)
        {
            // Searches only the top directory, and a missing directory throws
            // DirectoryNotFoundException.
            var files = Directory.GetFiles(path, searchPattern);
            var logFileResult = new List<LogFileResult>();

            foreach (var file in files)
            {
                // Files here are read directly, never through the temporary copy.
                var result = FetchSingleFile(file, folder);
                if (result != null)
                {
                    logFileResult.Add(result);
                }
            }

            return logFileResult;
        }
    }
}
