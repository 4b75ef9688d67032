/*
 * Stores capture-protocol data of scanned devices, adds assets and asset radar devices as
 * fingerprints, and looks up recognized devices by MAC and stored recognition data by asset and
 * protocol.
 */
using System.Data;
using Ralvorix.EF.Toolkit;
using Ralvorix.PassiveScanning.Domain;
using PrineMex.Domain;
using PrineMex.Domain.Recognition;
using PrineMex.Domain.Scanning;

namespace PrineMex.IBL.Recognition
{
    /// <summary>
    /// The recognition data of scanned devices (fingerprints by capture protocol).
    /// </summary>
    public interface IRecognitionManager
    {
        void UpdateDeviceData(IScanningAsset asset, CaptureProtocol protocol, string data, IDbContext dbContext);
        /// <summary>
        /// Takes no context from the caller, unlike the list variants below.
        /// </summary>
        void AddAssetAsFingerPrintIfNotExists(Asset asset);
        void AddAssetsAsFingerPrintWithoutSave(System.Collections.Generic.IList<Asset> assets, IDbContext dbContext);
        void AddAssetRadarDevicesAsFingerPrintWithoutSave(System.Collections.Generic.IList<AssetRadarDevice> assetRadarDevices, IDbContext dbContext);
        DeviceRecognition GetRecognizedDevice(string mac);
        /// <summary>
        /// Returns an untyped object read on a raw connection, so callers cast the result
        /// themselves.
        /// </summary>
        object GetSystemRecognitionData(int assetId, CaptureProtocol protocol, IDbConnection conn);
    }
}
