namespace PrineMex
{
    /// <summary>
    /// What a directory lookup found of one user or group: whether it still exists and is
    /// disabled, its path, and the credential that read it.
    /// </summary>
    public class AdObjectStatusInfo
    {
        public AdObjectStatusInfo(string username, string password, string ldapPath, string credentialDisplayName, bool stillExists, bool isDisabled)
        {
            Username = username;
            Password = password;
            LdapPath = ldapPath;
            CredentialDisplayName = credentialDisplayName;
            StillExists = stillExists;
            IsDisabled = isDisabled;
        }

        public string Username { get; }
        public string Password { get; }
        public string LdapPath { get; }
        public string CredentialDisplayName { get; }
        public bool StillExists { get; set; }
        public bool IsDisabled { get; set; }
    }
}
