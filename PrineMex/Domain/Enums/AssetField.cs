namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// An asset field whose changes the change log attributes to a source.
    /// </summary>
    public enum AssetField
    {
        AssetType,
        SerialNumber,
        Serialnumber = SerialNumber,
        Model,
        Manufacturer,
        OsName,
        OsVersion,
        InstalledApps
    }
}
