using System;

namespace PrineMex.Domain.CertificateScanning
{
    /// <summary>
    /// A certificate in one of a scanned computer's certificate stores (tblCertificates).
    /// </summary>
    public class Certificate
    {
        public string Thumbprint { get; set; }
        public string Subject { get; set; }
        public string Issuer { get; set; }
        public string FriendlyName { get; set; }
        public string StoreName { get; set; }
        public DateTime? NotBefore { get; set; }
        public DateTime? NotAfter { get; set; }
    }
}
