/*
 * Builds the output zip archive and temporary zip files with SharpZipLib. SaveToZipFile writes, in
 * order: the fetched log texts under their folders, one semicolon-separated CSV per data table,
 * the program's own log file, and previously prepared temporary files. AddTempZipFile prepares
 * those temporary files in the _temp folder, either as one zip per source file or as two zips that
 * each hold half of its text. Every entry is buffered fully in memory, and its Size is set from
 * the buffer before the bytes are written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Ralvorix.GatherLogs.Domain;

namespace Ralvorix.GatherLogs.Util
{
    internal class ZipStreamMethods
    {
        internal void SaveToZipFile(string path, List<LogFileResult> logFileResults, Dictionary<string, DataTable> dataTables, string logFilePath, List<Tuple<string, string>> tempFilePaths)
        {
            // FileMode.Create overwrites any archive already at path.
            using (FileStream stream = new FileStream(path, FileMode.Create))
            {
                using (ZipOutputStream zipStream = new ZipOutputStream(stream))
                {
                    // Level 9 is the highest Deflate compression level.
                    zipStream.SetLevel(9);
                    AddLogsToZipStream(zipStream, logFileResults);
                    AddDatabaseDataToZipStream(zipStream, dataTables);
                    AddLogFileToZipStream(zipStream, logFilePath);
                    AddTempZipFiles(zipStream, tempFilePaths);
                    zipStream.Flush();
                }
            }
        }

        internal void AddLogsToZipStream(ZipOutputStream zipStream, List<LogFileResult> logFileResults)
        {
            foreach (var item in logFileResults)
            {
                // Entry names use '/', which zip treats as a folder separator, so each log appears
                // under its folder.
                AddToZipStream(zipStream, item.Folder + "/" + item.FileName, item.Data);
            }
        }

        internal void AddDatabaseDataToZipStream(ZipOutputStream zipStream, Dictionary<string, DataTable> dataTables)
        {
            StringBuilder builder;

            foreach (var item in dataTables)
            {
                builder = new StringBuilder();

                foreach (DataColumn col in item.Value.Columns)
                {
                    // The header keeps a trailing ';' after the last column name, while data rows
                    // have theirs removed below. Columns A and B with a row of 1 and 'x;y' give
                    // 'A;B;' and then '1;xy'.
                    builder.AppendFormat("{0};", col.ColumnName);
                }

                builder.Append(Environment.NewLine);

                foreach (DataRow row in item.Value.Rows)
                {
                    foreach (DataColumn col in item.Value.Columns)
                    {
                        // Semicolons are removed from values because they are the field separator,
                        // and DBNull becomes an empty field through ToString.
                        builder.AppendFormat("{0};", row[col.ColumnName].ToString().Replace(";", string.Empty));
                    }

                    // Drops the final ';' of the row.
                    builder.Remove(builder.Length - 1, 1);
                    builder.Append(Environment.NewLine);
                }

                // Entries go to the archive root, named after the dictionary key.
                AddToZipStream(zipStream, item.Key + ".csv", builder.ToString());

            }
        }

        internal void AddLogFileToZipStream(ZipOutputStream zipStream, string logFilePath)
        {
            // Reads the whole log file, which must exist or File.ReadAllText throws.
            string data = File.ReadAllText(logFilePath);
            AddToZipStream(zipStream, Path.GetFileName(logFilePath), data);
        }

        private void AddToZipStream(ZipOutputStream zipStream, string path, string data)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // Text is encoded with Encoding.Default, so the entry Size comes from the byte
                // count, not the character count.
                using (StreamWriter streamWriter = new StreamWriter(stream, Encoding.Default))
                {
                    streamWriter.Write(data);
                    streamWriter.Flush();

                    stream.Position = 0;
                    var bytes = stream.ToArray();
                    // Size must equal the number of bytes written, and it does because both come
                    // from the same buffer.
                    var entry = new ZipEntry(path) { Size = stream.Length };

                    zipStream.PutNextEntry(entry);
                    zipStream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        internal IEnumerable<string> AddTempZipFile(string path, bool splitZipfiles)
        {
            if (!splitZipfiles)
            {
                // Without splitting, the result is a one-element list holding the single temp
                // path.
                IEnumerable<string> t = new List<string>() { AddTempZipFile(path) };
                return (t);
            }

            return AddTempZipFileSplit(path);
        }


        private IEnumerable<string> AddTempZipFileSplit(string path)
        {
            var tempFiles = new List<string>();

            var name = Path.GetFileName(path);
            // The text is read with Encoding.Default and split by character count, and each half
            // is then written back as UTF-8 by GenerateStreamFromString. For example, 11
            // characters split into 5 and 6.
            var file = File.ReadAllText(path, Encoding.Default);
            var middle = Math.Abs(file.Length / 2);

            var splitData = new string[] { file.Substring(0, middle), file.Substring(middle) };

            for (int i = 0; i < splitData.Length; i++)
            {
                // Files are named name-0.zip.temp and name-1.zip.temp. The _temp folder must
                // already exist, as made by Utils.AddTempDir, or the FileStream throws.
                var tempPath = Path.Combine(Utils.GetTempDirectory(), string.Format("{0}-{1}.zip.temp", name, i));

                using (FileStream tempFileStream = new FileStream(tempPath, FileMode.Create))
                {
                    using (ZipOutputStream tempZipFileStream = new ZipOutputStream(tempFileStream))
                    {
                        tempZipFileStream.SetLevel(9);

                        using (var ms = Strings.GenerateStreamFromString(splitData[i]))
                        {
                            var bytes = ms.ToArray();
                            // Both halves use the original file name as their entry name.
                            var entry = new ZipEntry(name) { Size = ms.Length };

                            tempZipFileStream.PutNextEntry(entry);
                            tempZipFileStream.Write(bytes, 0, bytes.Length);
                        }

                        tempZipFileStream.Flush();
                    }
                }

                tempFiles.Add(tempPath);
            }

            return tempFiles;
        }

        private string AddTempZipFile(string path)
        {
            var name = Path.GetFileName(path);
            // Reuses the original name plus .temp, so two sources with the same file name in
            // different folders overwrite each other's temp zip.
            var tempPath = Path.Combine(Utils.GetTempDirectory(), name + ".temp");

            using (FileStream tempFileStream = new FileStream(tempPath, FileMode.Create))
            {
                using (ZipOutputStream tempZipFileStream = new ZipOutputStream(tempFileStream))
                {
                    tempZipFileStream.SetLevel(9);

                    using (FileStream file = new FileStream(path, FileMode.Open))
                    {
                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Copies raw bytes, so unlike the split path, the content is not
                            // re-encoded.
                            file.CopyTo(ms);
                            var bytes = ms.ToArray();
                            var entry = new ZipEntry(name) { Size = ms.Length };

                            tempZipFileStream.PutNextEntry(entry);
                            tempZipFileStream.Write(bytes, 0, bytes.Length);
                        }
                    }

                    tempZipFileStream.Flush();
                }
            }

            return tempPath;
        }

        internal void AddTempZipFiles(ZipOutputStream zipStream, List<Tuple<string, string>> files)
        {
            // Item1 is the file to add, and Item2 is the folder it is placed under inside the
            // archive.
            foreach (var file in files)
            {
                using (FileStream _fileStream = new FileStream(file.Item1, FileMode.Open))
                {
                    using (MemoryStream _fileStreamData = new MemoryStream())
                    {
                        _fileStream.CopyTo(_fileStreamData);
                        var _fileBytes = _fileStreamData.ToArray();
                        // Path.Combine joins with the platform separator, a backslash on Windows,
                        // unlike the '/' used in AddLogsToZipStream.
                        var _fileEntry = new ZipEntry(Path.Combine(file.Item2, Path.GetFileName(file.Item1))) { Size = _fileStreamData.Length };

                        zipStream.PutNextEntry(_fileEntry);
                        zipStream.Write(_fileBytes, 0, _fileBytes.Length);
                    }
                }
            }
        }
    }
}
