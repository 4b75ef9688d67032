using LS.Enums.Notification;

namespace LS.Models
{
    /// <summary>An installation status alert of the administrators' menu (scan servers, licence, cloud link).</summary>
    public class Notification
    {
        public Category Category { get; set; }
        public Criticality Criticality { get; set; }
        public string Title { get; set; }
        public string Icon { get; set; }
        public string FullDescription { get; set; }
        public string MenuUrl { get; set; }
        public string KbUrl { get; set; }
    }
}
