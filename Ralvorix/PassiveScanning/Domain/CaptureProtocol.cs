namespace Ralvorix.PassiveScanning.Domain
{
    /// <summary>
    /// The protocol a device reply stored for recognition was captured with.
    /// </summary>
    public enum CaptureProtocol
    {
        Snmp,
        Upnp,
        MyAssets,
        NetbiosReply,
        SshReply,
        TelnetReply,
        DnsSd,
        SmbReply,
        OpenPortsNmapInfo,
        Selenium,
        SshAndPublicKeys,
        Vmreply,
        Vcreply,
        HttpReply,
        FtpReply
    }
}
