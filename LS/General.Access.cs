namespace LS
{
    public static partial class General
    {
        /// <summary>The website access check of the session's user (<see cref="User.CheckUserWebsiteAccess"/>).</summary>
        public static void CheckWebsiteAccess()
        {
            User.Current().CheckUserWebsiteAccess();
        }
    }
}
