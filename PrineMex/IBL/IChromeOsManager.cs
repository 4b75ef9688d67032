using System;
using System.Collections.Generic;
using PrineMex.Domain;
using PrineMex.Domain.ChromeOs;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.HttpClient;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL
{
    /// <summary>
    /// The Google API that lists a domain's Chrome OS devices.
    /// </summary>
    public interface IChromeOsManager
    {
        CredentialCheckResult IsValidCredential(SystemCredential credential);
        IEnumerable<ChromeOsDevice> ScanTarget(string username, string jsonKey);
        /// <summary>
        /// Saves the devices as assets; lastSeenLogEntry is called for each asset saved.
        /// </summary>
        void SaveChromeOsDevices(List<ChromeOsDevice> devices, Action<Asset, IDbContext> lastSeenLogEntry);
    }
}
