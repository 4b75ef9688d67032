using System.Linq;
using System.Web;
using LS.Enums;

namespace LS
{
    public partial class User
    {
        /// <summary>Sends the user to the no-access page where his role permits none of <paramref name="permissions"/>.</summary>
        public void CheckOrRolesRedirect(params Permission[] permissions)
        {
            if (!permissions.Any(IsInRole))
                HttpContext.Current.Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + HttpUtility.UrlEncode(string.Join(",", permissions)));
        }
    }
}
