using System;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.Utilities;

namespace PrineMex.Recognition
{
    /// <summary>
    /// Puts a recognized value of one field (model, manufacturer or serial number) in place of the
    /// scanned asset's and of its stored custom record's. Nothing changes when the value is blank or
    /// the field is locked, nor when the stored value is filled and was last set by another source
    /// than recognition; else an empty scanned value and a differing stored value are replaced.
    /// </summary>
    public class AssetCustomFieldReplacer
    {
        private readonly string mac;
        private readonly IScanningAsset asset;
        private readonly bool? fieldLock;
        private readonly string recognizedValue;
        private readonly string scannedValue;
        private readonly string storedValue;
        private readonly Action<string> setScannedValue;
        private readonly Action<string> setStoredValue;
        private readonly string fieldName;
        private readonly AssetCustom assetCustom;
        private readonly Func<bool> setByRecognitionBefore;
        private readonly IDateTimeService dateTimeService;

        public AssetCustomFieldReplacer(string mac, IScanningAsset asset, bool? fieldLock, string recognizedValue, string scannedValue, string storedValue,
            Action<string> setScannedValue, Action<string> setStoredValue, string fieldName, AssetCustom assetCustom, Func<bool> setByRecognitionBefore,
            IDateTimeService dateTimeService)
        {
            this.mac = mac;
            this.asset = asset;
            this.fieldLock = fieldLock;
            this.recognizedValue = recognizedValue;
            this.scannedValue = scannedValue;
            this.storedValue = storedValue;
            this.setScannedValue = setScannedValue;
            this.setStoredValue = setStoredValue;
            this.fieldName = fieldName;
            this.assetCustom = assetCustom;
            this.setByRecognitionBefore = setByRecognitionBefore;
            this.dateTimeService = dateTimeService;
        }

        /// <summary>
        /// Whether the scanned or the stored value changed.
        /// </summary>
        public bool ReplaceWhenNeeded()
        {
            if (string.IsNullOrWhiteSpace(this.recognizedValue) || (this.fieldLock ?? false))
            {
                return false;
            }

            if (!string.IsNullOrWhiteSpace(this.storedValue) && !this.setByRecognitionBefore())
            {
                return false;
            }

            bool updated = false;
            if (string.IsNullOrWhiteSpace(this.scannedValue))
            {
                this.setScannedValue(this.recognizedValue);
                updated = true;
            }

            if (this.assetCustom != null && this.storedValue != this.recognizedValue)
            {
                this.setStoredValue(this.recognizedValue);
                this.assetCustom.LastChanged = this.dateTimeService.GetDatabaseDateTime();
                updated = true;
            }

            if (updated)
            {
                Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, this.asset, $"Recognition set {this.fieldName} '{this.recognizedValue}' for MAC address '{this.mac}'");
            }

            return updated;
        }
    }
}
