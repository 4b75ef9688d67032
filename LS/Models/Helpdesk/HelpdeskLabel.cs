namespace LS.Models.Helpdesk
{
    /// <summary>A ticket's priority or type as lists show it: its name and colour.</summary>
    public class HelpdeskLabel
    {
        public string Name { get; set; }
        public string Color { get; set; }
    }
}
