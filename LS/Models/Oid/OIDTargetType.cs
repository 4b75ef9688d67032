namespace LS.Models.Oid
{
    /// <summary>A kind of OID scanning target (tsysOIDTargetTypes): an asset, asset group, asset type, IP range or report.</summary>
    public class OIDTargetType
    {
        public int TargetTypeID;
        public string Name;
        public string Icon;
    }
}
