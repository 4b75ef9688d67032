namespace ASP
{
    /// <summary>
    /// The compiled class of ~/configuration/AssetPages/Default.aspx that the batch's object factory names; the page's
    /// markup stands in web/ and is compiled at run time from the code-behind as before.
    /// </summary>
    public class configuration_assetpages_default_aspx : global::Configuration_AssetPages_Default
    {
    }
}
