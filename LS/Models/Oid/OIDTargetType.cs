namespace LS.Models.Oid
{
    /// <summary>A kind of OID scanning target (tsysOIDTargetTypes): 1 an asset, 2 an asset type, 3 a static and 4 a dynamic asset group, 5 an IP range, 6 a report.</summary>
    public class OIDTargetType
    {
        public int TargetTypeID;
        public string Name;
        public string Icon;
    }
}
