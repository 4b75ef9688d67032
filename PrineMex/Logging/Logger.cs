/*
 * The service log: one line a call, with time, level and section, written to the console and to
 * Logs/PrineMex.log beside the program. Lines below LogLevel.Info are written only in debug mode.
 * The parts of a call (text, exception, asset, logging type) are written in the order given.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace PrineMex.Logging
{
    public static class Logger
    {
        private static readonly object LockLog = new object();

        /// <summary>
        /// Set from the appSetting "debug"; lets the lines below Info through.
        /// </summary>
        public static bool IsInDebugMode { get; set; }

        /// <summary>
        /// The log file; null writes to the console only.
        /// </summary>
        public static string LogFile { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs", "PrineMex.log");

        public static void LogSection(LogSection section, LogLevel level, params object[] parts)
        {
            if (level < LogLevel.Info && !IsInDebugMode)
            {
                return;
            }

            Write(level, section.ToString(), parts);
        }

        public static void AlwaysLogSection(LogSection section, LogLevel level, params object[] parts)
        {
            Write(level, section.ToString(), parts);
        }

        public static void Info(string message)
        {
            Write(LogLevel.Info, null, message);
        }

        public static void Info(params object[] parts)
        {
            Write(LogLevel.Info, null, parts);
        }

        public static void Warn(params object[] parts)
        {
            Write(LogLevel.Warn, null, parts);
        }

        public static void Error(params object[] parts)
        {
            Write(LogLevel.Error, null, parts);
        }

        public static void DBG(params object[] parts)
        {
            if (IsInDebugMode)
            {
                Write(LogLevel.Debug, null, parts);
            }
        }

        private static void Write(LogLevel level, string section, params object[] parts)
        {
            var line = new StringBuilder(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            line.Append(' ').Append(level.ToString().ToUpperInvariant());

            if (section != null)
            {
                line.Append(" [").Append(section).Append(']');
            }

            foreach (object part in (parts ?? new object[] { null }).Where(p => p != null))
            {
                line.Append(' ').Append(part is Exception e ? e.GetType().Name + ": " + e.Message : part.ToString());
            }

            lock (LockLog)
            {
                Console.WriteLine(line);

                try
                {
                    if (LogFile != null)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                        File.AppendAllText(LogFile, line + Environment.NewLine);
                    }
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
