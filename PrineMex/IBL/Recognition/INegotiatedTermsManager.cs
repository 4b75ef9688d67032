using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.Recognition
{
    /// <summary>
    /// The negotiated terms of the installation, under which no device is sent for recognition
    /// (tsysConfig.NegotiatedTerms, and NegotiatedTermsSet once the service applied them).
    /// </summary>
    public interface INegotiatedTermsManager
    {
        bool HasNegotiatedTerms(IDbContext context);
        void UpdateNegotiatedTermsIfNotSet(IDbContext context);
        void DisableDeviceRecognitionForAllScanServers(IDbContext context);
    }
}
