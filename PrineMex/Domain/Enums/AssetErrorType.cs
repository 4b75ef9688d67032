namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// Why the scan of an asset failed or came out incomplete (the CFGname of its tblerrors row).
    /// </summary>
    public enum AssetErrorType
    {
        RpcUnavailable,
        SNMPCisco,
        VCenterNoCredentialsFound,
        VmwareWrongCredentials,
        VmwareFailed,
        LinuxNoSsh,
        UnixNoSsh,
        MacNoSsh,
        SNMP,
        CorruptEmptyLsFile,
        OutdatedLsPush
    }
}
