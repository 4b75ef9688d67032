using LS.Enums;

namespace LS.Models
{
    public partial class WebUser
    {
        /// <summary>The permission as the no-access page names it (in a URL's query).</summary>
        public static string GetPermissionDescription(Permission permission)
        {
            return System.Uri.EscapeDataString(permission.ToString());
        }
    }
}
