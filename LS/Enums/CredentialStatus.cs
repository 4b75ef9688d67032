namespace LS.Enums
{
    /// <summary>The result of a credential's check against its domain (<see cref="LS.UserValidator"/>); above Valid the
    /// domain was not reached.</summary>
    public enum CredentialStatus
    {
        EmptyUsername = 0,
        InvalidCredentials = 1,
        Valid = 2,
        DomainNotFound = 3,
    }
}
