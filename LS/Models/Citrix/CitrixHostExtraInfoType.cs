namespace LS.Models.Citrix
{
    /// <summary>A kind of extra information of a XenServer host (tsysCitrixHostExtraInfoTypes).</summary>
    public class CitrixHostExtraInfoType
    {
        public int InfoTypeId;
        public string Name;
        public string ExtraInfoTypeIcon16;
    }
}
