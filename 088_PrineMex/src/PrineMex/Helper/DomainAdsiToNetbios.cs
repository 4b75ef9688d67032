/*
 * Keeps a process-wide, case-insensitive map from ADSI domain paths to NetBIOS domain names.
 * SetDomainAdsiToNetbios replaces the whole map and GetDomainNetBios reads it. Both take the same
 * lock, so a reader never sees a half-refilled map.
 */
using System;
using System.Collections.Generic;
using PrineMex.Utilities.ELinq;

namespace PrineMex.Helper;

/// <summary>Converts ADSI path to NETBIOS name of domain.</summary>
public static class DomainAdsiToNetbios
{
    private static readonly Dictionary<string, string> _netbiosNames = new(StringComparer.OrdinalIgnoreCase);
    private static readonly object _lock = new();

    public static string? GetDomainNetBios(string adsiPath)
    {
        // Blank paths and paths missing from the map both give null instead of throwing.
        if (string.IsNullOrWhiteSpace(adsiPath))
            return null;

        lock (_lock)
        {
            return !_netbiosNames.ContainsKey(adsiPath) ? null : _netbiosNames[adsiPath];
        }
    }

    public static void SetDomainAdsiToNetbios(Dictionary<string, string> domainAdsiToNetbios)
    {
        lock (_lock)
        {
            _netbiosNames.Clear();
            _netbiosNames.AddRange(domainAdsiToNetbios, true);
        }
    }
}
