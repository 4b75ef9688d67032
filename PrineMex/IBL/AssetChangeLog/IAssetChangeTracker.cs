using System;
using System.Collections.Generic;
using System.Data;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Recognition;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IBL.AssetChangeLog
{
    /// <summary>
    /// Writes the change log of an asset's row: which fields a save changed, and by which source.
    /// </summary>
    public interface IAssetChangeTracker
    {
        void AddChangeLogForNewAsset(DataRow row, int assetId, AssetChangeSource source, Dictionary<AssetField, AssetChangeSource> changedFields);
        void AddChangeLogForChangedAsset(DataRow row, int assetId, AssetChangeSource source, Action update, Dictionary<AssetField, AssetChangeSource> changedFields);
        void AddChangeLogForNewAssetCustom(DataRow row, int assetId, AssetChangeSource source, Dictionary<AssetField, AssetChangeSource> changedFields);
        /// <summary>
        /// Runs the update and logs the columns of the asset's row (tblAssets) that it changed.
        /// </summary>
        void AddChangeLogForChangedAsset(int assetId, AssetChangeSource source, Action update, Dictionary<AssetField, AssetChangeSource> changedFields);
        /// <summary>
        /// Runs the update and logs the columns of the asset's custom row (tblAssetCustom) that it changed.
        /// </summary>
        void AddChangeLogForChangedAssetCustom(int assetId, AssetChangeSource source, Action update, Dictionary<AssetField, AssetChangeSource> changedFields);
        /// <summary>
        /// Whether the source made the last logged change of the asset's field.
        /// </summary>
        bool IsAssetFieldUpdatedBySource(int assetId, AssetField assetField, AssetChangeSource source);
        /// <summary>
        /// Logs recognition as the source of the asset's fields that hold what recognition knows
        /// of its device.
        /// </summary>
        void CreateChangeLogsForExistingAsset(Asset asset, DeviceRecognition deviceRecognition, IDbContext dbContext);
        void AddChangeLogForChangedAssetCustom(DataRow row, int assetId, AssetChangeSource source, Action update, Dictionary<AssetField, AssetChangeSource> changedFields);
    }
}
