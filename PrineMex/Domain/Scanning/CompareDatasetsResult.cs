namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// The counts of rows that a compare of stored and scanned rows added, updated and deleted.
    /// </summary>
    public class CompareDatasetsResult
    {
        public int Added { get; set; }
        public int Updated { get; set; }
        public int Deleted { get; set; }

        public string ToDebugString(string section)
        {
            return $"{section}: {Added} added, {Updated} updated, {Deleted} deleted";
        }
    }
}
