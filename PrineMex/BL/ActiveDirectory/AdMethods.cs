using System.Collections.Generic;
using System.Linq;
using PrineMex.Domain;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.Strings;

namespace PrineMex.BL.ActiveDirectory
{
    public static class AdMethods
    {
        /// <summary>
        /// Closes a directory scan that found nothing: names the credentials that could not be
        /// tried because the domain did not answer, in the error text and the service errors.
        /// </summary>
        public static void LdapScanConclusion(Utilities.BaseClasses.Domain domain, List<ICredential> untestableCredentials, ScanningErrorType errorType, IScanConfig scanConfig, ref string error)
        {
            if (untestableCredentials.Count == 0)
            {
                return;
            }

            error = $"Domain {domain.NetbiosName} could not be reached to test the credentials {string.Join(", ", untestableCredentials.Select(c => c.DisplayName))}"
                    + (string.IsNullOrEmpty(error) ? string.Empty : ": " + error);
            DbLogging.LogToDB(errorType, error, scanConfig.ThisServer);
        }
    }
}
