using System;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// A file that a computer scan looks for on an asset (tblfileversions), with what WMI's
    /// CIM_DataFile tells of it.
    /// </summary>
    public class FileVersion
    {
        public int Id { get; set; }
        public int AssetId { get; set; }
        public string FilePathfull { get; set; }
        public string FileVersionString { get; set; }
        public string CompanyName { get; set; }
        public decimal? Filesize { get; set; }
        public DateTime? CreationDate { get; set; }
        public DateTime? LastAccessed { get; set; }
        public DateTime? LastModified { get; set; }
        public bool Found { get; set; }
        public DateTime LastChanged { get; set; }

        public FileVersion DeepClone() => (FileVersion)MemberwiseClone();

        /// <summary>
        /// Whether the two rows hold the same file data (all but their id, asset, path and time).
        /// </summary>
        public bool NonKeyValuesAreEqual(FileVersion a, FileVersion b)
        {
            return a.FileVersionString == b.FileVersionString && a.CompanyName == b.CompanyName && a.Filesize == b.Filesize && a.CreationDate == b.CreationDate
                && a.LastAccessed == b.LastAccessed && a.LastModified == b.LastModified && a.Found == b.Found;
        }
    }
}
