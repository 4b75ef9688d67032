namespace LS.Enums
{
    /// <summary>The kind of a recorded website click: a cloud information page that was opened, or a link in it
    /// (CloudInfo.aspx posts 3 for its cloud links and 4 for its download link).</summary>
    public enum WebsiteClickType
    {
        AdLandingPage = 2,
        CloudLink = 3,
        Download = 4
    }
}
