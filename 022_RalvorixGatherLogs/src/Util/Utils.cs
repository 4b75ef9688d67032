/*
 * Shared helpers for timestamps, SHA-1 hashing, process bitness, database null handling, a _temp
 * working folder under the current directory, and reading an appSettings section into
 * argument-style strings. AddTempDir and RemoveTempDir both get the folder from GetTempDirectory.
 * They therefore act on the same folder only while the current directory stays the same.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using System.Xml;

namespace Ralvorix.GatherLogs.Util
{
    internal static class Utils
    {
        private static readonly Logger Logger = new Logger();

        internal static string GetFormattedDate()
        {
            // In a custom format, '/' is replaced by the current culture's date separator.
            return DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
        }

        internal static string GetFormattedDate(DateTime dateTime)
        {
            return dateTime.ToString("dd/MM/yyyy HH:mm:ss");
        }

        public static string GenerateHashFromString(string textToHash)
        {
            StringBuilder sb = new StringBuilder();
            using (var hash = new SHA1CryptoServiceProvider())
            {
                try
                {
                    // Characters outside ASCII become '?' before hashing, so texts that differ
                    // only in such characters hash alike. The result is 40 uppercase hex
                    // characters, or empty if hashing fails.
                    byte[] textBytes = System.Text.Encoding.ASCII.GetBytes(textToHash);
                    byte[] hashBytes = hash.ComputeHash(textBytes);
                    foreach (byte b in hashBytes)
                        sb.Append(b.ToString("X2"));
                }

                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reports the bitness of the process, not of the operating system.
        /// </summary>
        internal static bool Is64Bit() => (IntPtr.Size == 8) ? true : false;

        internal static T FixDbNull<T>(object value)
        {
            try
            {
                // A value whose boxed type does not match T, such as a boxed int read as long,
                // fails the cast and yields default(T).
                return value == null || value is DBNull ? default(T) : (T)value;
            }
            catch
            {
                return default(T);
            }
        }

        internal static string GetTempDirectory()
        {
            return Path.Combine(Directory.GetCurrentDirectory(), "_temp");
        }

        internal static void AddTempDir()
        {
            var _tempDir = GetTempDirectory();

            if (!Directory.Exists(_tempDir))
            {
                Directory.CreateDirectory(_tempDir);
            }
        }

        internal static void RemoveTempDir()
        {
            var _tempDir = GetTempDirectory();

            if (Directory.Exists(_tempDir))
            {
                // Deletes recursively, including any files left in the folder.
                Directory.Delete(_tempDir, true);
            }
        }

        internal static string[] ReadFromConfigurationFile(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("Input is empty", nameof(path));
            }

            if (!File.Exists(path))
            {
                throw new FileNotFoundException("File '" + path + "' does not exist", "did you move the .exe from it's original folder?");
            }

            Logger.Info("Opening configutation file: " + path);
            var dataToSave = new List<string>();

            using (var xmldocument = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // With no resolver set, external DTDs and entities are not fetched during Load.
                XmlDocument dataDocument = new XmlDocument { XmlResolver = null };
                dataDocument.Load(xmldocument);

                // Only the first appSettings element is read.
                foreach (XmlNode rootNode in dataDocument.GetElementsByTagName("appSettings")[0].ChildNodes)
                {
                    if (rootNode.Name.Equals("add", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Each <add> element with text adds two entries, '-addData' and then the
                        // text; <add> elements with no text are skipped.
                        if (!string.IsNullOrEmpty(rootNode.InnerText))
                        {
                            dataToSave.Add("-addData");
                            dataToSave.Add(rootNode.InnerText);
                            Logger.Info("Fetching data '" + rootNode.Name + "'" + (string.IsNullOrEmpty(rootNode.InnerText) ? string.Empty : ": " + rootNode.InnerText));
                        }
                    }
                    else if (rootNode.InnerText.Equals("false", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Any other element whose text is 'false', in any letter case, becomes a
                        // switch, so <Location>false</Location> gives '/location'.
                        dataToSave.Add("/" + rootNode.Name.ToLowerInvariant());
                        Logger.Info("Fetching data '" + rootNode.Name + "'");
                    }
                }
            }

            return dataToSave.ToArray();
        }
    }
}
