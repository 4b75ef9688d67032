namespace PrineMex.Utilities.Citrix
{
    /// <summary>
    /// The outcome of a connection to a XenServer host's management API.
    /// </summary>
    public enum CitrixConnectionResult
    {
        Success,
        ClientFailure,
        UnprivilegedCredentials,
        NotAMaster
    }
}
