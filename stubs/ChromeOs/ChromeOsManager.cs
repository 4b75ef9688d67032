// Stand-in for the Google API that lists a domain's Chrome OS devices, a remote service that can't
// be had here: it can't be reached, so every credential check answers DidNotConnect and the
// scanning job records that on its target.
using System;
using System.Collections.Generic;
using System.Net;
using PrineMex.Domain;
using PrineMex.Domain.ChromeOs;
using PrineMex.IBL;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.HttpClient;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.ChromeOs
{
    public class ChromeOsManager : IChromeOsManager
    {
        public CredentialCheckResult IsValidCredential(SystemCredential credential)
        {
            return CredentialCheckResult.DidNotConnect;
        }

        public IEnumerable<ChromeOsDevice> ScanTarget(string username, string jsonKey)
        {
            throw new WebException("The Google API can't be reached.", WebExceptionStatus.ConnectFailure);
        }

        public void SaveChromeOsDevices(List<ChromeOsDevice> devices, Action<Asset, IDbContext> lastSeenLogEntry)
        {
            throw new WebException("No Chrome OS device was read from the Google API.", WebExceptionStatus.ConnectFailure);
        }
    }
}
