namespace Ralvorix.Model.Scanning
{
    /// <summary>How a Microsoft Graph credential signs in, as the scanning target form's script compares it (the web console's LS.Enums.AuthenticationType).</summary>
    public enum EntraIDMicrosoftGraphAuthenticationType
    {
        ClientSecret = 1,
        CertificateThumbprint = 2
    }
}
