using System;
using System.Collections.Generic;
using System.Data;
using PrineMex.Domain.Enums;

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
        void AddChangeLogForChangedAssetCustom(DataRow row, int assetId, AssetChangeSource source, Action update, Dictionary<AssetField, AssetChangeSource> changedFields);
    }
}
