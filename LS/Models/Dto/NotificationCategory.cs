namespace LS.Models.Dto
{
    /// <summary>A category of the in-app notifications, shown where <see cref="IsSelected"/>; -1 is the general one, always shown.</summary>
    public class NotificationCategory
    {
        public int NotificationCategoryId { get; set; }
        public string CategoryName { get; set; }
        public string Description { get; set; }
        public bool IsSelected { get; set; }
    }
}
