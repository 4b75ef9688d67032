namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// What changed an asset field: a scan, one of its probes, or recognition.
    /// </summary>
    public enum AssetChangeSource
    {
        Scan,
        Snmp,
        Upnp,
        DnsSd,
        Recognition,
        AiRecognition
    }
}
