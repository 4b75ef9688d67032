namespace PrineMex.Domain.ActiveDirectory
{
    /// <summary>
    /// What ActiveDirectory.GetLdapPath found: the object's path (unset when nothing was found),
    /// the credential tried last and the DNS names of the domain and of the host connected to.
    /// </summary>
    public class GetLdapPathReturnObject
    {
        public string Path { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string CredentialDisplayName { get; set; }
        public string DnsDomain { get; set; }
        public string ConnectionDns { get; set; }
    }
}
