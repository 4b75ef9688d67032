using System.ComponentModel;

namespace LS.Enums
{
    /// <summary>How a Microsoft cloud service credential signs in (the scanning target form's authentication list).</summary>
    public enum AuthenticationType
    {
        [Description("Client secret")] ClientSecret = 1,
        [Description("Certificate thumbprint")] CertificateThumbprint = 2
    }
}
