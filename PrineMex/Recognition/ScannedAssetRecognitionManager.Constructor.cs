/*
 * Stores the recognition manager's repositories, services and unit-of-work factory, then builds
 * its fixed lookup tables. These tables are three asset-type sets, taken from the
 * RecognitionAssetTypes lists, and one table that maps OS names to OS families. No work beyond
 * this setup happens in the constructor.
 */
using System;
using System.Collections.Generic;
using PrineMex.Configuration;
using PrineMex.IBL.AssetChangeLog;
using PrineMex.IBL.Recognition;
using PrineMex.IDL;
using PrineMex.IDL.ChromeOs;
using PrineMex.IDL.Linux;
using PrineMex.IDL.Mac;
using PrineMex.IDL.Recognition;
using PrineMex.Utilities;
using PrineMex.Utilities.BaseClasses;
using Ralvorix.EF.Toolkit;

namespace PrineMex.Recognition
{
    public partial class ScannedAssetRecognitionManager
    {
        public ScannedAssetRecognitionManager(IRecognitionManager recognitionManager, IDateTimeService dateTimeService, IAssetRepository assetRepository,
            IAssetCustomRepository assetCustomRepository, ILinuxSystemRepository linuxSystemRepository, IMacOsInfoRepository macOsInfoRepository,
            IChromeOsRepository chromeOsRepository, IAssetChangeTracker assetChangeTracker, ICatalogOsRepository catalogOsRepository, IDbContextFactory unitOfWorkManager)
        {
            _recognitionManager = recognitionManager;
            _dateTimeService = dateTimeService;
            _assetRepository = assetRepository;
            _assetCustomRepository = assetCustomRepository;
            _linuxSystemRepository = linuxSystemRepository;
            _macOsInfoRepository = macOsInfoRepository;
            _chromeOsRepository = chromeOsRepository;
            _assetChangeTracker = assetChangeTracker;
            _catalogOsRepository = catalogOsRepository;
            _unitOfWorkManager = unitOfWorkManager;
            // Copying the lists into HashSets removes duplicate entries and gives constant-time
            // membership checks.
            _windowsTypes = new HashSet<AssetTypes>(RecognitionAssetTypes.Windows);
            _assetTypesThatCanBeChanged = new HashSet<AssetTypes>(RecognitionAssetTypes.Replaceable);
            _assetTypesThatCannotBeChanged = new HashSet<AssetTypes>(RecognitionAssetTypes.NotApplied);
            // The comparer makes keys match regardless of case, so "windows 10" and "MACOS" both
            // resolve. Keys still match only whole strings: "Windows 10 Pro" has no entry. The
            // indexer-style initializer would overwrite a repeated key rather than throw.
            _osNameMapping = new Dictionary<string, OsFamily>(StringComparer.OrdinalIgnoreCase)
            {
                ["Windows"] = OsFamily.Windows, ["Windows 7"] = OsFamily.Windows, ["Windows 8"] = OsFamily.Windows, ["Windows 10"] = OsFamily.Windows,
                ["Windows 11"] = OsFamily.Windows, ["Windows Server"] = OsFamily.Windows,
                ["Linux"] = OsFamily.Linux, ["Ubuntu"] = OsFamily.Linux, ["Debian"] = OsFamily.Linux, ["Fedora"] = OsFamily.Linux, ["CentOS"] = OsFamily.Linux,
                ["macOS"] = OsFamily.Mac, ["Mac OS X"] = OsFamily.Mac, ["OS X"] = OsFamily.Mac,
                ["Chrome OS"] = OsFamily.ChromeOS, ["ChromeOS"] = OsFamily.ChromeOS,
                ["iOS"] = OsFamily.IOS, ["iPadOS"] = OsFamily.IOS, ["Android"] = OsFamily.Android
            };
        }
    }
}
