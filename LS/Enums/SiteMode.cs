namespace LS.Enums
{
    /// <summary>Where the web console runs (the licence page's agent licences are bought online in Cloud); an installation of its own is OnPremise.</summary>
    public enum SiteMode
    {
        OnPremise,
        Cloud
    }
}
