/*
 * Carries everything the save of one scanned device needs between steps, as private fields behind
 * Set/Get pairs that only store and return the value. Callers fill it field by field, so any field
 * not yet set holds its type's default: null for references, false for flags and DateTime.MinValue
 * for now.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using PrineMex.Domain.Enums;
using PrineMex.Utilities;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// What the save of a scanned device carries: the asset, its row and how it was scanned.
    /// </summary>
    public class DeviceUpdateArgs
    {
        private ScanningAsset asset;
        private IDbConnection connection;
        private IDateTimeService dateTimeService;
        private bool isLsAgentScan;
        /// <summary>
        /// Keyed by field, so each field has at most one change source. SetChangedFields keeps the
        /// caller's dictionary itself, so entries added to it later are seen through
        /// GetChangedFields.
        /// </summary>
        private Dictionary<AssetField, AssetChangeSource> changedFields;
        private bool isNew;
        private bool hasScanData;
        private bool isIpScan;
        /// <summary>
        /// The row, adapter and table are held separately, and nothing here ties the row to the
        /// table or the adapter, so the caller keeps them consistent.
        /// </summary>
        private DataRow row;
        private DateTime now;
        private DbDataAdapter adapter;
        private DataTable table;

        public void SetAsset(ScanningAsset value) => this.asset = value;
        public ScanningAsset GetAsset() => this.asset;
        public void SetConnection(IDbConnection value) => this.connection = value;
        public IDbConnection GetConnection() => this.connection;
        public void SetDateTimeService(IDateTimeService value) => this.dateTimeService = value;
        public IDateTimeService GetDateTimeService() => this.dateTimeService;
        public void SetIsLsAgentScan(bool value) => this.isLsAgentScan = value;
        public bool GetIsLsAgentScan() => this.isLsAgentScan;
        public void SetChangedFields(Dictionary<AssetField, AssetChangeSource> value) => this.changedFields = value;
        public Dictionary<AssetField, AssetChangeSource> GetChangedFields() => this.changedFields;
        public void SetIsNew(bool value) => this.isNew = value;
        public bool GetIsNew() => this.isNew;
        public void SetHasScanData(bool value) => this.hasScanData = value;
        public bool GetHasScanData() => this.hasScanData;
        public void SetIsIpScan(bool value) => this.isIpScan = value;
        public bool GetIsIpScan() => this.isIpScan;
        public void SetRow(DataRow value) => this.row = value;
        public DataRow GetRow() => this.row;
        public void SetNow(DateTime value) => this.now = value;
        public DateTime GetNow() => this.now;
        public void SetAdapter(DbDataAdapter value) => this.adapter = value;
        public DbDataAdapter GetAdapter() => this.adapter;
        public void SetTable(DataTable value) => this.table = value;
        public DataTable GetTable() => this.table;
    }
}
