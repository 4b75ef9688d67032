namespace LS.Models.Helpdesk
{
    /// <summary>A user as the helpdesk shows him (htblusers).</summary>
    public class Client
    {
        public string Name { get; set; }
    }
}
