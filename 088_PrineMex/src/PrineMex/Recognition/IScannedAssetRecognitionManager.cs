/*
 * Applies recognition results to an asset's fields, or submits an asset for recognition.
 */
using System.Collections.Generic;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;

namespace PrineMex.Recognition
{
    public interface IScannedAssetRecognitionManager
    {
        /// <summary>
        /// fieldChanges defaults to null. The method returns a dictionary of field changes keyed by
        /// AssetField.
        /// </summary>
        Dictionary<AssetField, AssetChangeSource> ReplaceFieldsFromRecognition(IScanningAsset myDevice, Dictionary<AssetField, AssetChangeSource> fieldChanges = null);
        void SendToRecognition(IScanningAsset myDevice);
    }
}
