using System.Collections.Generic;
using PrineMex.Domain.CertificateScanning;

namespace PrineMex.IBL.CertificateScanning
{
    /// <summary>
    /// The certificates found on assets (tblCertificates).
    /// </summary>
    public interface ICertificateScanningManager
    {
        void SaveCertificatesForAsset(int assetId, List<Certificate> certificates);
    }
}
