namespace LS.Models.Citrix
{
    /// <summary>A kind of extra information of a XenServer guest (tsysCitrixGuestExtraInfoTypes): a map of names and values, or a list.</summary>
    public class CitrixGuestExtraInfoType
    {
        public int InfoTypeId;
        public string Name;
        public string ExtraInfoTypeIcon16;
        public bool IsDictionary;
    }
}
