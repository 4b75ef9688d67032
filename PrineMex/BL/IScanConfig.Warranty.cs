/*
 * Adds the wait time cache and the credential encryption to the configuration.
 */
using PrineMex.BL.DatabaseCache;
using PrineMex.Utilities.Credentials;

namespace PrineMex.BL
{
    public partial interface IScanConfig
    {
        TsysWaitTimeCache TsysWaitTime { get; }
        CredentialEncryption CredentialEncryption { get; }
    }
}
