/*
 * Written from the IP scan's calls; the given ScannedAssetRecognitionManager (088) stays out of the
 * build until its data layer (Linux, Mac, ChromeOS and catalog OS repositories, the asset
 * repository's saves) is written. SendToRecognition registers a scanned MAC as a recognition
 * fingerprint; ReplaceFieldsFromRecognition takes the type, maker, model and serial number that
 * recognition knows of the MAC: the type where the scan found none (Blank), the others where the
 * scan left them empty. Each field changed is recorded with the source AiRecognition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.IBL.Recognition;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;

namespace PrineMex.Recognition
{
    public class ScannedAssetRecognitionManager : IScannedAssetRecognitionManager
    {
        private readonly IRecognitionManager _recognitionManager;
        private readonly IDateTimeService _dateTimeService;

        public ScannedAssetRecognitionManager(IRecognitionManager recognitionManager, IDateTimeService dateTimeService)
        {
            _recognitionManager = recognitionManager ?? throw new ArgumentNullException(nameof(recognitionManager));
            _dateTimeService = dateTimeService ?? throw new ArgumentNullException(nameof(dateTimeService));
        }

        public void SendToRecognition(IScanningAsset myDevice)
        {
            string mac = GetMacFromScanningResponse(myDevice);
            if (string.IsNullOrEmpty(mac))
            {
                return;
            }

            var asset = new Asset
            {
                Domain = myDevice.Domain,
                AssetName = myDevice.AssetName,
                FQDN = myDevice.DNSName,
                IPAddress = myDevice.IpAddress,
                Mac = mac,
                Lastseen = _dateTimeService.GetDatabaseDateTime()
            };
            _recognitionManager.AddAssetAsFingerPrintIfNotExists(asset);
        }

        public Dictionary<AssetField, AssetChangeSource> ReplaceFieldsFromRecognition(IScanningAsset myDevice, Dictionary<AssetField, AssetChangeSource> fieldChanges = null)
        {
            fieldChanges ??= new Dictionary<AssetField, AssetChangeSource>();
            string mac = GetMacFromScanningResponse(myDevice);
            var recoDevice = string.IsNullOrEmpty(mac) ? null : _recognitionManager.GetRecognizedDevice(mac);
            if (recoDevice == null)
            {
                return fieldChanges;
            }

            if (myDevice.AssetType == AssetTypes.Blank && recoDevice.Type != AssetTypes.Blank)
            {
                Logger.LogSection(LogSection.Recognition, LogLevel.Debug, myDevice, $"Recognition set type '{recoDevice.Type}' for MAC address '{mac}'");
                myDevice.AssetType = recoDevice.Type;
                fieldChanges[AssetField.AssetType] = AssetChangeSource.AiRecognition;
            }

            if (string.IsNullOrWhiteSpace(myDevice.Manufacturer) && !string.IsNullOrWhiteSpace(recoDevice.Brand))
            {
                myDevice.Manufacturer = recoDevice.Brand;
                fieldChanges[AssetField.Manufacturer] = AssetChangeSource.AiRecognition;
            }

            if (string.IsNullOrWhiteSpace(myDevice.Model) && !string.IsNullOrWhiteSpace(recoDevice.Model))
            {
                myDevice.Model = recoDevice.Model;
                fieldChanges[AssetField.Model] = AssetChangeSource.AiRecognition;
            }

            if (string.IsNullOrWhiteSpace(myDevice.SerialNumber) && !string.IsNullOrWhiteSpace(recoDevice.Serial))
            {
                myDevice.SerialNumber = recoDevice.Serial;
                fieldChanges[AssetField.SerialNumber] = AssetChangeSource.AiRecognition;
            }

            return fieldChanges;
        }

        /// <summary>
        /// The asset's MAC, or the first of its MAC list when that is empty.
        /// </summary>
        private static string GetMacFromScanningResponse(IScanningAsset myDevice)
        {
            return !string.IsNullOrWhiteSpace(myDevice.Mac) ? myDevice.Mac : myDevice.MacAddresses?.FirstOrDefault(m => !string.IsNullOrWhiteSpace(m)) ?? string.Empty;
        }
    }
}
