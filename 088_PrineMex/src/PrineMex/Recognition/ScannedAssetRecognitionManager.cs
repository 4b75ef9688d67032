/*
 * Fills gaps in a scanned device's inventory record from a device-recognition lookup keyed by MAC
 * address, and can also register a scanned device as a recognition fingerprint.
 * ReplaceFieldsFromRecognition first sets the scanned asset's type, then the custom model,
 * manufacturer and serial fields, and then OS-family-specific data: OS name, version, build
 * number, and Linux, Mac or ChromeOS detail rows. A stored value is overwritten only when it is
 * empty or when the change tracker shows AiRecognition last set it, so values from other sources
 * are kept. Every change is written into a shared field-change dictionary, and saves run through
 * the change tracker so each one is recorded in the asset change history.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using PrineMex.Configuration;
using PrineMex.Domain;
using PrineMex.Domain.ChromeOs;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Linux;
using PrineMex.Domain.Mac;
using PrineMex.Domain.Recognition;
using PrineMex.Domain.Scanning;
using PrineMex.IBL.AssetChangeLog;
using PrineMex.IBL.Recognition;
using PrineMex.IDL;
using PrineMex.IDL.ChromeOs;
using PrineMex.IDL.Linux;
using PrineMex.IDL.Mac;
using PrineMex.IDL.Recognition;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using Ralvorix.EF.Toolkit;
using PrineMex.Domain.Extensions;

namespace PrineMex.Recognition
{
    public partial class ScannedAssetRecognitionManager : IScannedAssetRecognitionManager
    {
        /// <summary>
        /// Supplies the recognized device for a MAC and accepts new fingerprints.
        /// </summary>
        private readonly IRecognitionManager _recognitionManager;
        private readonly IDateTimeService _dateTimeService;
        private readonly IAssetRepository _assetRepository;
        private readonly IAssetCustomRepository _assetCustomRepository;
        private readonly ILinuxSystemRepository _linuxSystemRepository;
        private readonly IMacOsInfoRepository _macOsInfoRepository;
        private readonly IChromeOsRepository _chromeOsRepository;
        /// <summary>
        /// Decides whether recognition may overwrite a field, by whether AiRecognition has already
        /// updated it, and wraps every save in a change-history entry.
        /// </summary>
        private readonly IAssetChangeTracker _assetChangeTracker;
        private readonly ICatalogOsRepository _catalogOsRepository;
        /// <summary>
        /// Creates the database contexts that the Linux, Mac, ChromeOS, catalog and custom-field
        /// lookups and saves share within one method.
        /// </summary>
        private readonly IDbContextFactory _unitOfWorkManager;
        /// <summary>
        /// Asset types that GetOsAssetType treats as the Windows OS family.
        /// </summary>
        private readonly HashSet<AssetTypes> _windowsTypes;
        /// <summary>
        /// Current asset types that recognition may always replace, whatever earlier change sources
        /// touched the field.
        /// </summary>
        private readonly HashSet<AssetTypes> _assetTypesThatCanBeChanged;
        /// <summary>
        /// Recognized types that are never applied; SetAssetType ignores recognition results whose
        /// type is in this set.
        /// </summary>
        private readonly HashSet<AssetTypes> _assetTypesThatCannotBeChanged;
        /// <summary>
        /// Maps a recognized OS name to an OS family; names not in the map are only logged as a
        /// warning.
        /// </summary>
        private readonly Dictionary<string, OsFamily> _osNameMapping;
        /// <summary>
        /// Cached one-element source list used by ReplaceSerial; it gives the same test as the
        /// two-argument ShouldReplaceAssetField overload.
        /// </summary>
        private readonly AssetChangeSource[] _aiRecognitionSources = { AssetChangeSource.AiRecognition };

        /// <summary>
        /// Builds a temporary Asset from the scanned device, with the database time as Lastseen and
        /// one MAC entry, and hands it to the recognition manager, which adds it as a fingerprint
        /// only when none exists yet.
        /// </summary>
        public void SendToRecognition(IScanningAsset myDevice)
        {
            Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, "Start of SendToRecognition for AssetID=" + myDevice?.AssetID + "'", LoggingType.PUBLIC);

            // Uses the single Mac property, falling back to the device's MAC address list when it
            // is empty.
            string mac = GetMacFromScanningResponse(myDevice);
            var asset = new Asset
            {
                Domain = myDevice?.Domain,
                AssetName = myDevice?.AssetName,
                FQDN = myDevice?.DNSName,
                IPAddress = myDevice?.IpAddress,
                Lastseen = _dateTimeService.GetDatabaseDateTime()
            };

            asset.AssetMacAddresses.Add(
                new AssetMacAddress
                {
                    Mac = mac,
                    FoundByLastScanTypeBitmask = myDevice?.ScannedBy ?? ScannedBy.None
                });

            _recognitionManager.AddAssetAsFingerPrintIfNotExists(asset);
        }

	    /// <summary>
	    /// Returns the caller's dictionary, created when null, with an AiRecognition entry for
	    /// every field changed here; nothing changes when recognition knows nothing about the MAC.
	    /// </summary>
	    public Dictionary<AssetField, AssetChangeSource> ReplaceFieldsFromRecognition(IScanningAsset myDevice, Dictionary<AssetField, AssetChangeSource> fieldChanges = null)
        {
            fieldChanges ??= new Dictionary<AssetField, AssetChangeSource>();
            string mac = GetMacFromScanningResponse(myDevice);
            var recoDevice = _recognitionManager.GetRecognizedDevice(mac);

            if (recoDevice != null)
            {
                // The stored asset is looked up by the scanned asset's unique key first and by the
                // MAC second; it may still be null, in which case only the scanned asset and
                // custom fields can change.
                var existingAsset = _assetRepository.GetAssetByAssetUnique(myDevice.AssetUnique) ?? _assetRepository.GetAssetByAssetUnique(mac);
                int assetIdNumeric = GetIdNumeric(myDevice, existingAsset);

                // Order matters: SetAssetType may change the scanned asset's type, and
                // UpdateAssetCustomWithFingData then branches on that new type.
                SetAssetType(mac, myDevice, recoDevice, assetIdNumeric, fieldChanges);
                UpdateAssetCustomWithFingData(mac, myDevice, recoDevice, assetIdNumeric, fieldChanges);
                SetTypeSpecificInfo(mac, myDevice, recoDevice, existingAsset, assetIdNumeric, fieldChanges);
            }

	        return fieldChanges;
        }

        /// <summary>
        /// Compares the asset's current OS family with the family mapped from the recognized OS
        /// name and, only when they agree or the current family is Other, updates build, OS name,
        /// version and the matching Linux, Mac or ChromeOS detail row.
        /// </summary>
        private void SetTypeSpecificInfo(string mac, IScanningAsset scanningAsset, 
            DeviceRecognition recognizedDevice, Asset existingAsset, int assetIdNumeric,
            Dictionary<AssetField, AssetChangeSource> fieldChanges)
        {
            if (!string.IsNullOrEmpty(recognizedDevice.OsName))
            {
                if (_osNameMapping.ContainsKey(recognizedDevice.OsName))
                {
                    // The current family comes from the scanned asset, the stored asset and,
                    // failing both, from which OS detail tables already hold a row for the asset
                    // id.
                    OsFamily currentAssetOsType = GetOsAssetType(scanningAsset, existingAsset, assetIdNumeric);
                    OsFamily recognitionOsType = _osNameMapping[recognizedDevice.OsName];

                    // Cases are tested top to bottom, so Windows on both sides is caught first,
                    // and an Unknown stored asset seen as Windows by recognition is caught before
                    // the Other case would take it.
                    switch (currentAssetOsType)
                    {
                        case OsFamily.Windows when recognitionOsType == OsFamily.Windows:
                            Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, $"Windows detected on both Ralvorix and Recognition data for asset with MAC address '{mac}'");
                            
                            UpdateInstalledApps(recognizedDevice, existingAsset, mac, fieldChanges);
                            break;

                        // Here the stored asset is first switched and saved as Windows, so the
                        // later UpdateInstalledApps sees a Windows type and appends the OS version
                        // to the OS name.
                        case var _ when recognitionOsType == OsFamily.Windows
                                        && existingAsset is { Assettype: AssetTypes.Unknown }:
                            Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, $"Asset type is unknown but Windows was detected by Recognition data for asset with MAC address '{mac}'");

                            SetAssetTypeOnSwitch(scanningAsset, mac, existingAsset, fieldChanges);
                            // Runs the custom-field update a second time, now keyed by the stored
                            // asset's id rather than the numeric id worked out earlier.
                            UpdateAssetCustomWithFingData(mac, scanningAsset, recognizedDevice, existingAsset.Id, fieldChanges);
                            UpdateInstalledApps(recognizedDevice, existingAsset, mac, fieldChanges);
                            break;

                        case OsFamily.Linux when recognitionOsType == OsFamily.Linux:
                            Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, $"Linux detected on both Ralvorix and Recognition data for asset with MAC address '{mac}'");

                            UpdateInstalledApps(recognizedDevice, existingAsset, mac, fieldChanges);
                            UpdateLinux(recognizedDevice, assetIdNumeric, scanningAsset);
                            break;

                        case OsFamily.Mac when recognitionOsType == OsFamily.Mac:
                            Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, $"MacOS detected on both Ralvorix and Recognition data for asset with MAC address '{mac}'");

                            UpdateInstalledApps(recognizedDevice, existingAsset, mac, fieldChanges);
                            UpdateMac(recognizedDevice, assetIdNumeric, scanningAsset);
                            break;

                        case OsFamily.ChromeOS when recognitionOsType == OsFamily.ChromeOS:
                            Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, $"ChromeOS detected on both Ralvorix and Recognition data for asset with MAC address '{mac}'");

                            UpdateInstalledApps(recognizedDevice, existingAsset, mac, fieldChanges);
                            UpdateChromeOs(recognizedDevice, assetIdNumeric, scanningAsset);
                            break;

                        // Nothing identifies the current OS, so the recognized family decides
                        // which detail row to fill; a Windows recognition here only updates build,
                        // OS name and version.
                        case OsFamily.Other:
                            Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG,
                                $"Other OS detected on Ralvorix for asset with MAC address '{mac}'");

                            UpdateInstalledApps(recognizedDevice, existingAsset, mac, fieldChanges);

                            switch (recognitionOsType)
                            {
                                case OsFamily.Linux:
                                    UpdateLinux(recognizedDevice, assetIdNumeric, scanningAsset);
                                    break;

                                case OsFamily.Mac:
                                    UpdateMac(recognizedDevice, assetIdNumeric, scanningAsset);
                                    break;

                                case OsFamily.ChromeOS:
                                    UpdateChromeOs(recognizedDevice, assetIdNumeric, scanningAsset);
                                    break;
                            }
                            break;

                        // Two different known families, such as Linux now and Mac from
                        // recognition, are only logged and nothing is changed.
                        default:
                            Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, $"Mismatch between detected OS from ralvorix ({currentAssetOsType}) and detected OS from Recognition data ({recognitionOsType}) for asset with MAC address '{mac}'");
                            break;
                    }
                }
                else
                {
                    Logger.LogSection(LogSection.RECOGNITION, LogLevel.WARNING, $"The OS with name {recognizedDevice.OsName} could not be mapped to a known OS");
                }
            }
        }

        /// <summary>
        /// Forces the stored asset's type to Windows, stamps LastChanged with the database time,
        /// records AssetType in fieldChanges and saves through the change tracker so the switch is
        /// written to history.
        /// </summary>
        private void SetAssetTypeOnSwitch(IScanningAsset asset, string mac, Asset unregisteredAssetFromDb,
                                                          Dictionary<AssetField, AssetChangeSource> fieldChanges)
        {
            var assettypeBeforeChange = unregisteredAssetFromDb.Assettype;
            unregisteredAssetFromDb.Assettype = AssetTypes.Windows;
            unregisteredAssetFromDb.LastChanged = _dateTimeService.GetDatabaseDateTime();
            fieldChanges[AssetField.AssetType] = AssetChangeSource.AiRecognition;
            _assetChangeTracker.AddChangeLogForChangedAsset(unregisteredAssetFromDb.Id,
                AssetChangeSource.AiRecognition,
                () => _assetRepository.UpdateAndSave(unregisteredAssetFromDb),
                fieldChanges);
            Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, asset, $"Recognition switched type from '{assettypeBeforeChange}' to '{unregisteredAssetFromDb.Assettype}' for asset being scanned with MAC address '{mac}'");
        }

        /// <summary>
        /// Runs the build-number, OS-name and version checks independently, so any subset can
        /// change, and saves the stored asset once through the change tracker when at least one
        /// did; a null stored asset is skipped.
        /// </summary>
        private void UpdateInstalledApps(DeviceRecognition recoDevice, Asset existingAsset, string mac, Dictionary<AssetField, AssetChangeSource> fieldChanges)
        {
            if (existingAsset == null)
            {
                return;
            }

            bool somethingUpdated = false;

            if (UpdateInstalledAppsInformation(recoDevice, existingAsset, mac))
            {
                // The build number is recorded in change history under the InstalledApps field,
                // which is also the field whose history governs later build-number overwrites.
                fieldChanges[AssetField.InstalledApps] = AssetChangeSource.AiRecognition;
                somethingUpdated = true;
            }

            if (UpdateOsInformation(recoDevice, existingAsset, mac))
            {
                fieldChanges[AssetField.OsName] = AssetChangeSource.AiRecognition;
                somethingUpdated = true;
            }

            if (OverrideVersion(recoDevice, existingAsset, mac))
            {
                fieldChanges[AssetField.OsVersion] = AssetChangeSource.AiRecognition;
                somethingUpdated = true;
            }

            if (somethingUpdated)
            {
                // The change-log entry gets the whole fieldChanges dictionary, so it also holds
                // entries added earlier in the same recognition pass.
                _assetChangeTracker.AddChangeLogForChangedAsset(existingAsset.Id,
                AssetChangeSource.AiRecognition,
                () => _assetRepository.UpdateAndSave(existingAsset),
                fieldChanges);
            }
        }

        /// <summary>
        /// Tests run in a fixed priority: Windows types on either asset, then Linux, then Mac, then
        /// ChromeOS on the scanned asset only, then existing ChromeOS, Linux and Mac detail rows
        /// for the id, and Other when nothing matches.
        /// </summary>
        private OsFamily GetOsAssetType(IScanningAsset asset, Asset unregisteredAssetFromDb, int? assetIdNumeric)
        {
            if ((asset != null && _windowsTypes.Contains(asset.AssetType)) || (unregisteredAssetFromDb != null && _windowsTypes.Contains(unregisteredAssetFromDb.Assettype)))
            {
                return OsFamily.Windows;
            }
            if (asset?.AssetType == AssetTypes.Linux || unregisteredAssetFromDb?.Assettype == AssetTypes.Linux)
            {
                return OsFamily.Linux;
            }
            if (asset?.AssetType == AssetTypes.Mac || unregisteredAssetFromDb?.Assettype == AssetTypes.Mac)
            {
                return OsFamily.Mac;
            }
            if (asset?.AssetType == AssetTypes.ChromeOS)
            {
                return OsFamily.ChromeOS;
            }
            if (assetIdNumeric != null && _chromeOsRepository.Any(x => x.AssetId == assetIdNumeric, null))
            {
                return OsFamily.ChromeOS;
            }
            if (assetIdNumeric != null && _linuxSystemRepository
                                            .Any(x => x.AssetId == assetIdNumeric, null))
            {
                return OsFamily.Linux;
            }
            if (assetIdNumeric != null && _macOsInfoRepository
                                            .Any(x => x.AssetId == assetIdNumeric, null))
            {
                return OsFamily.Mac;
            }

            return OsFamily.Other;
        }

        /// <summary>
        /// Prefers a scanned AssetID that parses as an integer, then the stored asset's Id, then
        /// the scanned AssetIdNumeric; for example AssetID "42" gives 42 and AssetID "abc" with
        /// stored Id 7 gives 7.
        /// </summary>
        private static int GetIdNumeric(IScanningAsset asset, Asset unregisteredAssetFromDb)
        {
            int? numericFromResponse = null;

            if (int.TryParse(asset.AssetID, out int temp))
            {
                numericFromResponse = temp;
            }

            return numericFromResponse ?? unregisteredAssetFromDb?.Id ?? asset.AssetIdNumeric;
        }

        /// <summary>
        /// Fills the Linux detail row's OS release only when it is empty, creating the row when the
        /// asset has none; a null or negative id does nothing.
        /// </summary>
        private void UpdateLinux(DeviceRecognition recoDevice, int? assetIdNumeric, IHasLoggingDescription loggingClass)
        {
            if (assetIdNumeric != null && assetIdNumeric > -1)
            {
                using var context = _unitOfWorkManager.Create();
                var linuxInfo = _linuxSystemRepository.FirstOrDefault(x => x.AssetId == assetIdNumeric, context)
                                ?? new LinuxSystem { AssetId = assetIdNumeric.Value };

                if (string.IsNullOrEmpty(linuxInfo.OsRelease))
                {
                    // For example OsName "Ubuntu" and OsVersion "22.04" give "Ubuntu 22.04"; an
                    // empty version leaves just the name.
                    string operatingSystem = recoDevice.OsName;
                    if (!string.IsNullOrEmpty(recoDevice.OsVersion))
                    {
                        operatingSystem += " " + recoDevice.OsVersion;
                    }

                    linuxInfo.OsRelease = operatingSystem;
                    linuxInfo.LastChanged = _dateTimeService.GetDatabaseDateTime();

                    // An Id of 0 marks a row not yet saved, which only changes the log wording;
                    // AddOrUpdateAndSave handles both cases.
                    string logPrefix = linuxInfo.Id == 0 ? "Adding" : "Updating";
                    Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, loggingClass, $"{logPrefix} LinuxSystem with OS release {operatingSystem}");
                    _linuxSystemRepository.AddOrUpdateAndSave(linuxInfo, context);
                }
            }
        }

        /// <summary>
        /// Fills the Mac detail row's system version only when it is empty, creating the row when
        /// the asset has none; a null or negative id does nothing.
        /// </summary>
        private void UpdateMac(DeviceRecognition recoDevice, int? assetIdNumeric, IHasLoggingDescription loggingClass)
        {
            if (assetIdNumeric != null && assetIdNumeric > -1)
            {
                using var ss = _unitOfWorkManager.Create();
                var macInfo = _macOsInfoRepository.FirstOrDefault(x => x.AssetId == assetIdNumeric, ss)
                              ?? new MacOsInfo { AssetId = assetIdNumeric.Value };
                if (string.IsNullOrEmpty(macInfo.SystemVersion))
                {
                    // For example name "X", version "1.2" and build "B7" give "X 1.2 B7"; the
                    // build is appended only when a version is present, so name "X" with build
                    // "B7" alone gives "X".
                    string version = recoDevice.OsName;
                    if (!string.IsNullOrEmpty(recoDevice.OsVersion))
                    {
                        version = version + " " + recoDevice.OsVersion;
                        if (!string.IsNullOrEmpty(recoDevice.OsBuild))
                        {
                            version = version + " " + recoDevice.OsBuild;
                        }
                    }

                    macInfo.SystemVersion = version;
                    macInfo.LastChanged = _dateTimeService.GetDatabaseDateTime();

                    string logPrefix = macInfo.Id == 0 ? "Adding" : "Updating";
                    Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, loggingClass, $"{logPrefix} MacOsInfo with OS release: {version}");
                    _macOsInfoRepository.AddOrUpdateAndSave(macInfo, ss);
                }
            }
        }

        /// <summary>
        /// Skips the lookup when the id is null or negative or when recognition has no version,
        /// brand or model to offer; a new row starts with empty device id, serial and status.
        /// </summary>
        private void UpdateChromeOs(DeviceRecognition recoDevice, int? assetIdNumeric, IHasLoggingDescription loggingClass)
        {
            if (assetIdNumeric != null && assetIdNumeric > -1
                && (!string.IsNullOrEmpty(recoDevice.OsVersion) || !string.IsNullOrEmpty(recoDevice.Brand) || !string.IsNullOrEmpty(recoDevice.Model)))
            {
                using var ss = _unitOfWorkManager.Create();
                var chromeOsInfo = _chromeOsRepository.FirstOrDefault(x => x.AssetId == assetIdNumeric, ss)
                                ?? new ChromeOs
                                {
                                    AssetId = assetIdNumeric.Value,
                                    DeviceId = string.Empty,
                                    SerialNumber =  string.Empty,
                                    Status = string.Empty
                                };

                // The non-short-circuit | makes sure both version and model updates run even when
                // the first one reports a change.
                bool somethingUpdated = UpdateChromeOsVersion(chromeOsInfo, recoDevice, loggingClass)
                                     | UpdateChromeOsModel(chromeOsInfo, recoDevice, loggingClass);

                if (somethingUpdated)
                {
                    _chromeOsRepository.AddOrUpdateAndSave(chromeOsInfo, ss);
                }
            }
        }

        /// <summary>
        /// Sets the ChromeOS version only when the row has none and recognition has a version; for
        /// example version "120.0" with build "6099" gives "120.0.6099", and the build is dropped
        /// when the version is empty.
        /// </summary>
        private bool UpdateChromeOsVersion(ChromeOs chromeOsInfo, DeviceRecognition recoDevice, IHasLoggingDescription loggingClass)
        {
            bool updated = false;
            if (string.IsNullOrEmpty(chromeOsInfo.OsVersion) && !string.IsNullOrEmpty(recoDevice.OsVersion))
            {
                string currentOsVersion = recoDevice.OsVersion;

                if(!string.IsNullOrEmpty(recoDevice.OsBuild))
                {
                    currentOsVersion = currentOsVersion + "." + recoDevice.OsBuild;
                }

                chromeOsInfo.OsVersion = currentOsVersion;

                string logPrefix = chromeOsInfo.Id == 0 ? "Adding" : "Updating";
                Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, loggingClass, $"{logPrefix} ChromeOsInfo with OS Version: {currentOsVersion}");
                chromeOsInfo.LastChanged = _dateTimeService.GetDatabaseDateTime();
                updated = true;
            }

            return updated;
        }

        /// <summary>
        /// Sets the ChromeOS model only when the row has none, joining brand and model with a
        /// space; for example brand "Acme" and model "Z1" give "Acme Z1", and either one alone is
        /// used as is.
        /// </summary>
        private bool UpdateChromeOsModel(ChromeOs chromeOsInfo, DeviceRecognition recoDevice, IHasLoggingDescription loggingClass)
        {
            bool updated = false;
            if (string.IsNullOrEmpty(chromeOsInfo.Model) && (!string.IsNullOrEmpty(recoDevice.Brand) || !string.IsNullOrEmpty(recoDevice.Model)))
            {
                var modelParts = new List<string>();

                if (!string.IsNullOrEmpty(recoDevice.Brand))
                {
                    modelParts.Add(recoDevice.Brand);
                }

                if (!string.IsNullOrEmpty(recoDevice.Model))
                {
                    modelParts.Add(recoDevice.Model);
                }

                chromeOsInfo.Model = string.Join(" ", modelParts);

                string logPrefix = chromeOsInfo.Id == 0 ? "Adding" : "Updating";
                Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, loggingClass, $"{logPrefix} ChromeOsInfo with Model: {chromeOsInfo.Model}");
                chromeOsInfo.LastChanged = _dateTimeService.GetDatabaseDateTime();
                updated = true;
            }

            return updated;
        }

        /// <summary>
        /// Applies recognized model, brand and serial to the asset's custom fields, and to the
        /// scanned asset where the replacers do so, saving through the change tracker in the same
        /// context that loaded the custom record.
        /// </summary>
        private void UpdateAssetCustomWithFingData(string mac, IScanningAsset asset, DeviceRecognition recoDevice, int assetIdNumeric, Dictionary<AssetField, AssetChangeSource> fieldChanges)
        {
            // With no model, brand or serial from recognition there is nothing to apply, so no
            // context is opened.
            if (String.IsNullOrEmpty(recoDevice.Model) && String.IsNullOrEmpty(recoDevice.Brand) && String.IsNullOrEmpty(recoDevice.Serial))
            {
                return;
            }

            using var ss = _unitOfWorkManager.Create();
            var assetCustom = _assetCustomRepository.GetByAssetId(assetIdNumeric, ss);
            
            bool somethingUpdated = false;

            // Update Model, Manufacturer and Serialnumber when the AssetType is unknown (corresponds to mobile devices, etc.)
            if (asset.AssetType == AssetTypes.Unknown || asset.AssetType == AssetTypes.Generic || asset.AssetType == AssetTypes.Undefined)
            {
                
                // A null lock counts as unlocked; in this branch a non-blank value overwrites the
                // stored model without checking earlier change sources, and nothing is written
                // when the asset has no custom record.
                if (assetCustom != null && !(assetCustom.ModelLock ?? false) && !string.IsNullOrWhiteSpace(recoDevice.Model))
                {
                    assetCustom.Model = recoDevice.Model;
                    fieldChanges[AssetField.Model] = AssetChangeSource.AiRecognition;
                    somethingUpdated = true;
                }

                if (assetCustom != null && !(assetCustom.ManufacturerLock ?? false) && !string.IsNullOrWhiteSpace(recoDevice.Brand))
                {
                    assetCustom.Manufacturer = recoDevice.Brand;
                    fieldChanges[AssetField.Manufacturer] = AssetChangeSource.AiRecognition;
                    somethingUpdated = true;
                }

                // The serial still goes through the replacer, so it follows the same overwrite
                // rules as on any other asset type.
                if (ReplaceSerial(mac, asset, recoDevice, assetIdNumeric, assetCustom))
                {
                    fieldChanges[AssetField.Serialnumber] = AssetChangeSource.AiRecognition;
                    somethingUpdated = true;
                }
            }
            else
            {
                // For known types every field goes through a replacer, which gets the lock, the
                // recognized, scanned and stored values, and a check of whether AiRecognition set
                // the field earlier.
                if (ReplaceModel(mac, asset, recoDevice, assetIdNumeric, assetCustom))
                {
                    fieldChanges[AssetField.Model] = AssetChangeSource.AiRecognition;
                    somethingUpdated = true;
                }

                if (ReplaceManufacturer(mac, asset, recoDevice, assetIdNumeric, assetCustom))
                {
                    fieldChanges[AssetField.Manufacturer] = AssetChangeSource.AiRecognition;
                    somethingUpdated = true;
                }

                if (ReplaceSerial(mac, asset, recoDevice, assetIdNumeric, assetCustom))
                {
                    fieldChanges[AssetField.Serialnumber] = AssetChangeSource.AiRecognition;
                    somethingUpdated = true;
                }
            }

            // Update the assetCustom if we found relevant information
            if (assetCustom != null && somethingUpdated)
            {
                var func = () => _assetCustomRepository.UpdateAndSave(assetCustom, ss);
                // The save runs inside the change tracker's callback, so the custom-field update
                // and its history entry are recorded together for the numeric asset id.
                _assetChangeTracker.AddChangeLogForChangedAssetCustom(assetIdNumeric, AssetChangeSource.AiRecognition, func, fieldChanges);
            }
        }

        /// <summary>
        /// The second setter dereferences assetCustom, so a null custom record must never be
        /// written through it.
        /// </summary>
        private bool ReplaceModel(string mac, IScanningAsset asset, DeviceRecognition recoDevice, int assetIdNumeric,
            AssetCustom assetCustom)
        {
            var replacer = new AssetCustomFieldReplacer(
                mac, 
                asset, 
                assetCustom?.ModelLock, 
                recoDevice.Model, 
                asset.Model,
                assetCustom?.Model, 
                newVal => asset.Model = newVal, 
                newVal => assetCustom.Model = newVal, 
                "model", 
                assetCustom, 
                () => ShouldReplaceAssetField(assetIdNumeric, AssetField.Model),
                _dateTimeService);

            return replacer.ReplaceWhenNeeded();
        }

        private bool ReplaceManufacturer(string mac, IScanningAsset asset, DeviceRecognition recoDevice, int assetIdNumeric,
            AssetCustom assetCustom)
        {
            var replacer = new AssetCustomFieldReplacer(
                mac, 
                asset, 
                assetCustom?.ManufacturerLock, 
                recoDevice.Brand, 
                asset.Manufacturer,
                assetCustom?.Manufacturer, 
                newVal => asset.Manufacturer = newVal, 
                newVal => assetCustom.Manufacturer = newVal, 
                "manufacturer", 
                assetCustom, 
                () => ShouldReplaceAssetField(assetIdNumeric, AssetField.Manufacturer),
                _dateTimeService);
            
            return replacer.ReplaceWhenNeeded();
        }

        private bool ReplaceSerial(string mac, IScanningAsset asset, DeviceRecognition recoDevice, int assetIdNumeric,
            AssetCustom assetCustom)
        {
            // Same wiring as ReplaceModel and ReplaceManufacturer, but for the serial number,
            // using the cached AiRecognition source list.
            var replacer = new AssetCustomFieldReplacer(
                mac,
                asset,
                assetCustom?.SerialnumberLock,
                recoDevice.Serial,
                asset.SerialNumber,
                assetCustom?.Serialnumber,
                newVal => asset.SerialNumber = newVal,
                newVal => assetCustom.Serialnumber = newVal,
                "serialnumber",
                assetCustom,
                () => ShouldReplaceAssetField(assetIdNumeric, AssetField.Serialnumber, _aiRecognitionSources),
                _dateTimeService);

            return replacer.ReplaceWhenNeeded();
        }

        /// <summary>
        /// Changes only the scanned asset's type in memory and records AssetType in fieldChanges;
        /// the stored asset is not saved here.
        /// </summary>
        private void SetAssetType(string mac, IScanningAsset asset, DeviceRecognition recoDevice, int assetIdNumeric, Dictionary<AssetField, AssetChangeSource> fieldChanges)
        {
            if (!IsValidDeviceType(recoDevice.Type))
            {
                return;
            }

            AssetTypes assetTypeBefore = asset.AssetType;

            // The recognized type wins when the current type is one that may always be replaced,
            // or when AiRecognition itself set the type before, so a type set by any other source
            // is kept.
            if (IsTypeAbleToBeReplaced(asset.AssetType) || ShouldReplaceAssetField(assetIdNumeric, AssetField.AssetType))
            {
                asset.AssetType = recoDevice.Type;
            }

            if (assetTypeBefore != asset.AssetType)
            {
                Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, asset, $"Recognition switched type from '{assetTypeBefore}' to '{asset.AssetType}' for asset being scanned with MAC address '{mac}'");
                fieldChanges[AssetField.AssetType] = AssetChangeSource.AiRecognition;
            }
        }

        /// <summary>
        /// Builds the OS name from recognition, adding the OS version for Windows assets, so name
        /// "Windows 10" and version "Pro" give "Windows 10 Pro", and stores it in OScode when
        /// ShouldReplaceField allows.
        /// </summary>
        private bool UpdateOsInformation(DeviceRecognition recognition, Asset assetInDatabase, string mac)
        {
            var operativeSystemName = recognition.OsName;

            if (assetInDatabase.Assettype == AssetTypes.Windows)
            {
                if (!String.IsNullOrEmpty(recognition.OsVersion))
                {
                    operativeSystemName += " " + recognition.OsVersion;
                }
            }

            if (ShouldReplaceField(assetInDatabase.Id, AssetField.OsName, assetInDatabase.OScode, operativeSystemName))
            {
                Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, $"Recognition changed OScode field from '{assetInDatabase.OScode}' to '{operativeSystemName}' for asset in DB with MAC address '{mac}'");

                assetInDatabase.OScode = operativeSystemName;
                assetInDatabase.LastChanged = _dateTimeService.GetDatabaseDateTime();

                return true;
            }

            return false;
        }

        /// <summary>
        /// For Windows assets with a catalog OS id the version is taken from the catalog full
        /// name's last word, in place of the recognized version; other assets use the recognized
        /// version directly.
        /// </summary>
        private bool OverrideVersion(DeviceRecognition recognition, Asset assetInDatabase, string mac)
        {
            var operativeSystemVersion = recognition.OsVersion;

            // We update from catalog to remove parentheses
            if (assetInDatabase.Assettype == AssetTypes.Windows)
            {
                if (recognition.OsId.HasValue)
                {
                    using var context = _unitOfWorkManager.Create();
                    var os = _catalogOsRepository.FindById(recognition.OsId.Value, context);
                    var fullName = os?.FullName;
                    if (!string.IsNullOrEmpty(fullName))
                    {
                        // For example "Windows 10 Pro (22H2)" ends in "(22H2)", whose brackets are
                        // stripped to give "22H2"; "Windows 11" gives "11"; a one-word name
                        // without brackets keeps the recognized version.
                        string[] splittedValues = fullName.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        string lastWord = splittedValues[splittedValues.Length - 1].Trim();

                        if (lastWord.IndexOf('(') == 0 && lastWord.IndexOf(')') == lastWord.Length - 1)
                        {
                            operativeSystemVersion = lastWord.Substring(1, lastWord.Length - 2);
                        }
                        else if (splittedValues.Length > 1)
                        {
                            operativeSystemVersion = lastWord;
                        }
                    }
                }
            }

            if (ShouldReplaceField(assetInDatabase.Id, AssetField.OsVersion, assetInDatabase.Version, operativeSystemVersion))
            {
                Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, $"Recognition changed version field from '{assetInDatabase.Version}' to '{operativeSystemVersion}' for asset in DB with MAC address '{mac}'");

                assetInDatabase.Version = operativeSystemVersion;
                assetInDatabase.LastChanged = _dateTimeService.GetDatabaseDateTime();

                return true;
            }

            return false;
        }

        /// <summary>
        /// The recognized build is cleaned before comparing, and when cleaning changed it the log
        /// also shows the raw value.
        /// </summary>
        private bool UpdateInstalledAppsInformation(DeviceRecognition recognition, Asset assetInDatabase, string mac)
        {
            var buildNumber = Utils.CleanBuildNumber(recognition.OsBuild);

            if (ShouldReplaceField(assetInDatabase.Id, AssetField.InstalledApps, assetInDatabase.BuildNumber, buildNumber))
            {
                var replacedFrom = buildNumber == recognition.OsBuild ? "" : $"(Original recognition response was: {recognition.OsBuild}) ";

                Logger.LogSection(LogSection.RECOGNITION, LogLevel.DEBUG, $"Recognition changed build number field from '{assetInDatabase.BuildNumber}' to '{buildNumber}' {replacedFrom}for asset in DB with MAC address '{mac}'");

                assetInDatabase.BuildNumber = buildNumber;
                assetInDatabase.LastChanged = _dateTimeService.GetDatabaseDateTime();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Refuses an empty new value or one equal to the stored value, with a null store treated
        /// as empty; otherwise allows the write when the store is empty or AiRecognition already
        /// set the field.
        /// </summary>
        private bool ShouldReplaceField(int assetId, AssetField assetField, string valueInDatabase, string newValue)
        {
            if (string.IsNullOrEmpty(newValue) || (valueInDatabase ?? String.Empty) == newValue)
            {
                return false;
            }

            return string.IsNullOrEmpty(valueInDatabase) || ShouldReplaceAssetField(assetId, assetField);
        }

        private bool ShouldReplaceAssetField(int assetId, AssetField assetField)
        {
            return ShouldReplaceAssetField(assetId, assetField, new[] { AssetChangeSource.AiRecognition });
        }

        /// <summary>
        /// True when the change tracker reports the field as updated by any listed source, so a
        /// field only ever touched by other sources is never overwritten through this check.
        /// </summary>
        private bool ShouldReplaceAssetField(int assetId, AssetField assetField, AssetChangeSource[] sourcesToBeIgnored)
        {
            return sourcesToBeIgnored.Any(e => _assetChangeTracker.IsAssetFieldUpdatedBySource(assetId, assetField, e));
        }

        private bool IsValidDeviceType(AssetTypes assetType)
        {
            return !_assetTypesThatCannotBeChanged.Contains(assetType);
        }

        private bool IsTypeAbleToBeReplaced(AssetTypes assetType)
        {
            return _assetTypesThatCanBeChanged.Contains(assetType);
        }

        /// <summary>
        /// The scanned device must not be null here; when its Mac is empty the MAC comes from
        /// GetFirst on its MacAddresses.
        /// </summary>
        private static string GetMacFromScanningResponse(IScanningAsset myDevice)
        {
            string mac = myDevice.Mac;
            if (String.IsNullOrEmpty(mac))
            {
                mac = myDevice.MacAddresses.GetFirst();
            }

            return mac;
        }

        /// <summary>
        /// OS families used to compare the current asset with the recognition data; Other is both
        /// the default value and the result when nothing identifies the asset's OS.
        /// </summary>
        private enum OsFamily
        {
            Other,
            Windows,
            Linux,
            Mac,
            ChromeOS,
            IOS,
            Android
        }
    }
}
