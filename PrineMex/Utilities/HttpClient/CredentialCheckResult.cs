namespace PrineMex.Utilities.HttpClient
{
    /// <summary>
    /// What a check of a credential against a web API found.
    /// </summary>
    public enum CredentialCheckResult
    {
        Success,
        InvalidCredentials,
        ConnectionError,
        Successfull = Success,
        DidNotConnect = ConnectionError
    }
}
