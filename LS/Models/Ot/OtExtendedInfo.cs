namespace LS.Models.Ot
{
    /// <summary>A key and value that the OT scan found of a module (tblOTModuleExtendedInformation).</summary>
    public class OtExtendedInfo
    {
        public string Key;
        public string Value;
    }
}
