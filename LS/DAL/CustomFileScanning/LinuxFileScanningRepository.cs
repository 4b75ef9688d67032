/*
 * Lists the paths in tsysLinuxFileScanning and inserts new ones with an enabled flag.
 */
using System.Data;

namespace LS.DAL.CustomFileScanning
{
    /// <summary>The files and directories that Linux scans look for (tsysLinuxFileScanning).</summary>
    public class LinuxFileScanningRepository
    {
        public DataTable GetFileScanning()
        {
            return DB.ExecuteDataset("SELECT Id, FilePath, Enabled FROM tsysLinuxFileScanning ORDER BY FilePath");
        }

        public int Add(string filePath, bool enabled)
        {
            DB.ExecuteNonQuery("INSERT INTO tsysLinuxFileScanning (FilePath, Enabled) VALUES (@path, @enabled)", DB.NewDBParameter("@path", filePath), DB.NewDBParameter("@enabled", enabled));
            // After the insert, returns the largest Id in the table.
            return System.Convert.ToInt32(DB.ExecuteScalar("SELECT MAX(Id) FROM tsysLinuxFileScanning"));
        }
    }
}
