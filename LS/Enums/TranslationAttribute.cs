namespace LS.Enums
{
    /// <summary>Which value of a cached helpdesk item <see cref="Controllers.CacheController"/> gives (GetItemFromCache).</summary>
    public enum TranslationAttribute
    {
        Name,
        Color,
        Icon,
        Icon64,
        IconUrl,
        Description,
        UserName,
        UserDomain
    }
}
