using System.Security.Principal;

namespace LS
{
    /// <summary>
    /// A page's <c>User.Current()</c> (the code-behind's <c>using LS;</c>) where the page's own User property
    /// (the request's principal) hides the class <see cref="LS.User"/>: the session's user.
    /// </summary>
    public static class PrincipalExtensions
    {
        public static User Current(this IPrincipal principal)
        {
            return User.Current();
        }
    }
}
