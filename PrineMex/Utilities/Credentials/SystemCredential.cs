namespace PrineMex.Utilities.Credentials
{
    /// <summary>
    /// A credential in plain text, as handed to a web API.
    /// </summary>
    public class SystemCredential
    {
        public SystemCredential()
        {
        }

        public SystemCredential(string displayName, string username, string password)
        {
            DisplayName = displayName;
            Username = username;
            Password = password;
        }

        public string DisplayName { get; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string ApiURL { get; set; }
        public string ApiKey { get; set; }
        /// <summary>The JSON key of a Google service account.</summary>
        public string JsonKey { get; set; }
    }
}
