namespace Ralvorix.GatherLogs.Domain
{
    // Contains a result from a file and the location where it is placed at.
    internal class LogFileResult
    {
        private string _fileName; // The name of the file.
        private string _folder; // Where the file was located.
        private string _data; // The contents of the file.

        internal LogFileResult(string fileName, string folder, string data)
        {
            FileName = fileName;
            Folder = folder;
            Data = data;
        }

        internal string FileName { get => _fileName; set => _fileName = value; }
        internal string Folder { get => _folder; set => _folder = value; }
        internal string Data { get => _data; set => _data = value; }
    }
}
