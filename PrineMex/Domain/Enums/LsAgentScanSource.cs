namespace PrineMex.Domain.Enums
{
    /// <summary>
    /// How an agent's scan reached the server: through the cloud relay, a relay server, or a file.
    /// </summary>
    public enum LsAgentScanSource
    {
        Direct,
        Relay,
        RelayServer,
        File
    }
}
