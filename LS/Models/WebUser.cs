namespace LS.Models
{
    /// <summary>A user with a running session of the web console.</summary>
    public partial class WebUser
    {
        public string UserDomain { get; set; }
        public string UserName { get; set; }
        public string IP { get; set; }
    }
}
