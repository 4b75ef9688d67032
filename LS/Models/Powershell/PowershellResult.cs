namespace LS.Models.Powershell
{
    /// <summary>A value that a PowerShell scan item returned on an asset: its row and its column's name.</summary>
    public class PowershellResult
    {
        public int RowIndex;
        public string Name;
        public string Value;
    }
}
