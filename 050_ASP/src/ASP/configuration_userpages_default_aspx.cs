namespace ASP
{
    /// <summary>
    /// The compiled class of ~/Configuration/UserPages/Default.aspx that the batch's object factory names; the page's
    /// markup stands in web/ and is compiled at run time from the code-behind.
    /// </summary>
    public class configuration_userpages_default_aspx : global::Configuration_UserPages_Default
    {
    }
}
