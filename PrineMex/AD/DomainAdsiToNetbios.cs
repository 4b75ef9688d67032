namespace PrineMex.AD
{
    /// <summary>
    /// The NetBIOS domain of a directory domain ("dc=corp,dc=local"), from the domains of the
    /// directory and user scan targets (ADObject.GetDomainAdsiToNetbios); null when none names it.
    /// </summary>
    public static class DomainAdsiToNetbios
    {
        public static string GetDomainNetBios(string domainDn)
        {
            if (string.IsNullOrEmpty(domainDn))
                return null;
            return ADObject.GetDomainAdsiToNetbios().TryGetValue(domainDn.ToLowerInvariant(), out var netbios) ? netbios : null;
        }
    }
}
