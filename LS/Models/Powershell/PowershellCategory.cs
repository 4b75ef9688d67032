namespace LS.Models.Powershell
{
    /// <summary>A menu category of PowerShell scan items.</summary>
    public class PowershellCategory
    {
        public int CategoryId;
        public string Name;
        public string Icon;
    }
}
