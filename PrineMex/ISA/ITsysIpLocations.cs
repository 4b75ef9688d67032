namespace PrineMex.ISA
{
    /// <summary>
    /// The IP locations (tsysIPLocations).
    /// </summary>
    public interface ITsysIpLocations
    {
        object GetLocationIdForIp(string ipAddress);
    }
}
