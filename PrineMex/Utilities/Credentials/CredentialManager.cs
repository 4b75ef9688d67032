using System;
using System.Collections.Generic;
using System.Linq;
using PrineMex.Logging;

namespace PrineMex.Utilities.Credentials
{
    /// <summary>
    /// The scanning credentials mapped to each domain. The credential that last worked for a
    /// domain and family is tried first from then on.
    /// </summary>
    public class CredentialManager
    {
        private readonly object locker = new object();
        private readonly Dictionary<string, List<ICredential>> credentialsPerDomain = new Dictionary<string, List<ICredential>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<ICredential>> credentialsPerIp = new Dictionary<string, List<ICredential>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<int>> correctPerIpMac = new Dictionary<string, List<int>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<int, List<IApiCredential>> credentialsPerVMwareWorkspaceOneUemTarget = new Dictionary<int, List<IApiCredential>>();
        private readonly Dictionary<int, List<IGoogleCredential>> credentialsPerChromeOsTarget = new Dictionary<int, List<IGoogleCredential>>();

        public KeyRing GetAllCredentialsForDomain(string domain, LogSection logSection = LogSection.Main)
        {
            lock (locker)
            {
                return new KeyRing(credentialsPerDomain.TryGetValue(domain ?? string.Empty, out var credentials) ? credentials : Enumerable.Empty<ICredential>());
            }
        }

        /// <summary>
        /// The credentials of an IP scan of the address: the one that worked before for the MAC
        /// or address first.
        /// </summary>
        public KeyRing GetAllCredentialsForIp(string ipAddress, LogSection logSection, string mac)
        {
            lock (locker)
            {
                var all = credentialsPerIp.TryGetValue(ipAddress ?? string.Empty, out var credentials) ? credentials.ToList() : new List<ICredential>();
                foreach (var key in new[] { mac, ipAddress })
                {
                    if (!string.IsNullOrEmpty(key) && correctPerIpMac.TryGetValue(key, out var correct))
                    {
                        var found = all.Where(c => correct.Contains(c.Id)).ToList();
                        all.RemoveAll(found.Contains);
                        all.InsertRange(0, found);
                    }
                }

                return new KeyRing(all);
            }
        }

        /// <summary>
        /// Remembers the credential that worked for a MAC or address, per family.
        /// </summary>
        public void SetCorrectCredentialForIpMacAddress(string ipOrMac, CredentialFamily family, int credentialId)
        {
            lock (locker)
            {
                if (!correctPerIpMac.TryGetValue(ipOrMac ?? string.Empty, out var correct))
                {
                    correctPerIpMac[ipOrMac ?? string.Empty] = correct = new List<int>();
                }

                correct.Remove(credentialId);
                correct.Insert(0, credentialId);
            }
        }

        public List<IApiCredential> GetCredentialsForVMwareWorkspaceOneUemTarget(int targetId)
        {
            lock (locker)
            {
                return credentialsPerVMwareWorkspaceOneUemTarget.TryGetValue(targetId, out var credentials) ? credentials.ToList() : new List<IApiCredential>();
            }
        }

        public List<IGoogleCredential> GetCredentialsForChromeOsTarget(int targetId)
        {
            lock (locker)
            {
                return credentialsPerChromeOsTarget.TryGetValue(targetId, out var credentials) ? credentials.ToList() : new List<IGoogleCredential>();
            }
        }

        public void SetCorrectCredentialForDomain(string domain, CredentialFamily family, int credentialId)
        {
            lock (locker)
            {
                if (!credentialsPerDomain.TryGetValue(domain ?? string.Empty, out var credentials))
                {
                    return;
                }

                var correct = credentials.FirstOrDefault(c => c.Family == family && c.Id == credentialId);
                if (correct != null)
                {
                    credentials.Remove(correct);
                    credentials.Insert(0, correct);
                }
            }
        }
    }
}
