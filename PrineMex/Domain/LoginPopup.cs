using System;

namespace PrineMex.Domain
{
    /// <summary>
    /// A popup shown to web console users of a permission after they log in.
    /// </summary>
    public class LoginPopup
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public SystemPermission PermissionId { get; set; }
        public LoginPopupType Type { get; set; }
        public DateTime WhenToShowUtc { get; set; }
        public DateTime LastChangedUtc { get; set; }
    }
}
