/*
 * Carries the state of one update of an existing asset row between the step that finds the row and
 * the step that writes it. Each value is a private field behind a Set/Get pair that holds no
 * logic: Set stores the value or reference as given, with no check or copy, and Get returns it.
 */
using System;
using System.Data;
using System.Data.Common;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// What an update of an existing asset row carries from the lookup to the write.
    /// </summary>
    public class AssetSyncContext
    {
        private ScanningAsset asset;
        private IDbConnection connection;
        private bool isNew;
        private DataRow row;
        /// <summary>
        /// Before SetLastSeen is called this is DateTime.MinValue, and both flags are false, the
        /// defaults of their types.
        /// </summary>
        private DateTime lastSeen;
        private bool isDeleted;
        private DbDataAdapter adapter;
        private DataTable table;

        public void SetAsset(ScanningAsset value) => this.asset = value;
        public ScanningAsset GetAsset() => this.asset;
        public void SetConnection(IDbConnection value) => this.connection = value;
        public IDbConnection GetConnection() => this.connection;
        public void SetIsNew(bool value) => this.isNew = value;
        public bool GetIsNew() => this.isNew;
        public void SetRow(DataRow value) => this.row = value;
        public DataRow GetRow() => this.row;
        public void SetLastSeen(DateTime value) => this.lastSeen = value;
        public DateTime GetLastSeen() => this.lastSeen;
        public void SetIsDeleted(bool value) => this.isDeleted = value;
        public bool GetIsDeleted() => this.isDeleted;
        public void SetAdapter(DbDataAdapter value) => this.adapter = value;
        public DbDataAdapter GetAdapter() => this.adapter;
        public void SetTable(DataTable value) => this.table = value;
        public DataTable GetTable() => this.table;
    }
}
