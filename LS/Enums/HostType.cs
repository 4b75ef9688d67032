namespace LS.Enums
{
    /// <summary>The kind of host a virtual asset runs on (tblAssetCustom.HostTypeId); the code names no value.</summary>
    public enum HostType
    {
    }
}
