namespace PrineMex.BL.DatabaseCache
{
    /// <summary>
    /// One domain excluded from scanning (tsysDomainExclude.DomainName).
    /// </summary>
    public class TsysDomainExcludeCachedRow
    {
        public string Id { get; set; }
    }
}
