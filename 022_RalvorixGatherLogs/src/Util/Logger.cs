/*
 * Appends timestamped INFO, WARNING and ERROR lines to logs.log in the current directory, opening
 * and closing the file on every call.
 */
using System;
using System.IO;

namespace Ralvorix.GatherLogs.Util
{
    internal class Logger
    {
        private readonly string LogfilePath;

        internal Logger()
        {
            // The path is fixed at construction, so later changes to the current directory do not
            // move the log. Separate Logger instances created from the same directory write to the
            // same file.
            LogfilePath = Path.Combine(Directory.GetCurrentDirectory(), "logs.log");
        }

        internal string GetLogFileLocation()
        {
            return LogfilePath;
        }

        internal void ClearLog()
        {
            if (File.Exists(LogfilePath))
            {
                File.Delete(LogfilePath);
            }
        }

        internal void Info(string input)
        {
            File.AppendAllText(LogfilePath, Utils.GetFormattedDate() + " - INFO - " + input + Environment.NewLine);
        }

        internal void Error(Exception ex)
        {
            // Writes the message and the stack trace on separate lines; inner exceptions are not
            // included.
            File.AppendAllText(LogfilePath, Utils.GetFormattedDate() + " - ERROR - " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
        }

        internal void Warning(string input)
        {
            File.AppendAllText(LogfilePath, Utils.GetFormattedDate() + " - WARNING - " + input + Environment.NewLine);
        }
    }
}
