namespace LS
{
    public static partial class General
    {
        /// <summary>True for the name of the built-in administrator (web.config's own login).</summary>
        public static bool IsBuiltInAdmin(string userDomain, string userName)
        {
            return userDomain == User.BuiltInDomain && userName == User.BuiltInName;
        }
    }
}
