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
        private readonly Dictionary<int, List<IApiCredential>> credentialsPerVMwareWorkspaceOneUemTarget = new Dictionary<int, List<IApiCredential>>();
        private readonly Dictionary<int, List<IGoogleCredential>> credentialsPerChromeOsTarget = new Dictionary<int, List<IGoogleCredential>>();

        public KeyRing GetAllCredentialsForDomain(string domain, LogSection logSection = LogSection.Main)
        {
            lock (locker)
            {
                return new KeyRing(credentialsPerDomain.TryGetValue(domain ?? string.Empty, out var credentials) ? credentials : Enumerable.Empty<ICredential>());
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
