namespace LS.Models
{
    /// <summary>The size of the console's database: its data and its log (none on SQL Server Compact), in bytes.</summary>
    public class DatabaseSizeInfo
    {
        public long DataSize { get; set; }
        public long LogSize { get; set; }
    }
}
