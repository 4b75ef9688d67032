namespace PrineMex.Utilities
{
    /// <summary>
    /// The registry hives as WMI's StdRegProv takes them in hDefKey.
    /// </summary>
    public enum RegHive : uint
    {
        HKEY_LOCAL_MACHINE = 0x80000002,
        LocalMachine = 0x80000002,
        HKEY_USERS = 0x80000003
    }
}
