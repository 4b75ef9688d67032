/*
 * Writes tblAssetChangeLog rows, one per column whose text value differs, by three routes. A
 * DataRow's current values can be compared with its original ones, or with nothing for a new
 * asset. A table row can be read before and after a caller's update action. Recognized values can
 * be checked against the stored row. Every route ends in Write, which gives each change its
 * source: the one changedFields holds for the matching AssetField, otherwise the scan's source.
 * Reads and writes here open their own connections, except the read in
 * CreateChangeLogsForExistingAsset, which uses the caller's context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Recognition;
using Ralvorix.EF.Toolkit;
using PrineMex.IBL.AssetChangeLog;

namespace PrineMex.BL.AssetChangeLog
{
    /// <summary>
    /// The change log of assets (tblAssetChangeLog): one row per column that a save gave a new
    /// value, with its old and new value and the source that changed it (the scan's source, or the
    /// one that changedFields names for the field).
    /// </summary>
    public class AssetChangeTracker : IAssetChangeTracker
    {
        /// <summary>
        /// Maps each tracked AssetField to the column name it is logged under. Write uses it to
        /// find a per-field source, and IsAssetFieldUpdatedBySource uses it to find the column to
        /// query; any column absent from this map always takes the scan's source.
        /// </summary>
        private static readonly Dictionary<AssetField, string> FieldColumns = new Dictionary<AssetField, string>
        {
            [AssetField.AssetType] = "AssetType",
            [AssetField.SerialNumber] = "Serialnumber",
            [AssetField.Model] = "Model",
            [AssetField.Manufacturer] = "Manufacturer",
            [AssetField.OsName] = "OScode",
            [AssetField.OsVersion] = "Version",
            [AssetField.InstalledApps] = "BuildNumber"
        };

        /// <summary>
        /// For a new asset, every non-empty column is logged with an empty old value.
        /// </summary>
        public void AddChangeLogForNewAsset(DataRow row, int assetId, AssetChangeSource source, Dictionary<AssetField, AssetChangeSource> changedFields)
        {
            this.Log(row, assetId, source, changedFields, true);
        }

        public void AddChangeLogForChangedAsset(DataRow row, int assetId, AssetChangeSource source, Action update, Dictionary<AssetField, AssetChangeSource> changedFields)
        {
            // The changes are listed before update() runs, so the log records the row as handed
            // in, whatever update does to it afterwards.
            var changes = Changes(row, false).ToList();
            update();
            this.Write(row.Table, changes, assetId, source, changedFields);
        }

        public void AddChangeLogForNewAssetCustom(DataRow row, int assetId, AssetChangeSource source, Dictionary<AssetField, AssetChangeSource> changedFields)
        {
            this.Log(row, assetId, source, changedFields, true);
        }

        public void AddChangeLogForChangedAssetCustom(DataRow row, int assetId, AssetChangeSource source, Action update, Dictionary<AssetField, AssetChangeSource> changedFields)
        {
            this.AddChangeLogForChangedAsset(row, assetId, source, update, changedFields);
        }

        public void AddChangeLogForChangedAsset(int assetId, AssetChangeSource source, Action update, Dictionary<AssetField, AssetChangeSource> changedFields)
        {
            // The asset's tblAssets row is read before and after update, and the two reads are
            // compared.
            this.LogUpdate("tblAssets", assetId, source, update, changedFields);
        }

        public void AddChangeLogForChangedAssetCustom(int assetId, AssetChangeSource source, Action update, Dictionary<AssetField, AssetChangeSource> changedFields)
        {
            this.LogUpdate("tblAssetCustom", assetId, source, update, changedFields);
        }

        public bool IsAssetFieldUpdatedBySource(int assetId, AssetField assetField, AssetChangeSource source)
        {
            // A field with no mapped column is never reported as updated by any source.
            if (!FieldColumns.TryGetValue(assetField, out string column))
            {
                return false;
            }

            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                object last = DB.Instance.ExecuteScalar(connection, "SELECT TOP 1 Source FROM tblAssetChangeLog WHERE AssetID = @assetid AND ColumnName = @column ORDER BY ChangeID DESC",
                    DB.Instance.NewDBParameter("@assetid", assetId), DB.Instance.NewDBParameter("@column", column));
                // Only the newest log row for the column counts; with no such row, or a NULL
                // Source, the answer is false.
                return last != null && last != DBNull.Value && Convert.ToInt32(last) == (int)source;
            }
        }

        public void CreateChangeLogsForExistingAsset(Asset asset, DeviceRecognition deviceRecognition, IDbContext dbContext)
        {
            using (DataTable table = DB.Instance.ExecuteDataset(dbContext.Connection, "SELECT a.AssetType, c.Manufacturer, c.Model, c.Serialnumber, a.OScode, a.Version FROM tblAssets a LEFT JOIN tblAssetCustom c ON c.AssetID = a.AssetID WHERE a.AssetID = @assetid",
                       DB.Instance.NewDBParameter("@assetid", asset.Id)))
            {
                // An asset with no tblAssets row gets no log entries.
                if (table.Rows.Count == 0)
                {
                    return;
                }

                DataRow row = table.Rows[0];
                // The keys are the selected column names, so Write can resolve them through
                // FieldColumns. The type is turned into its number as text to compare with the
                // stored AssetType.
                var known = new Dictionary<string, string>
                {
                    ["AssetType"] = ((int)deviceRecognition.Type).ToString(), ["Manufacturer"] = deviceRecognition.Brand, ["Model"] = deviceRecognition.Model,
                    ["Serialnumber"] = deviceRecognition.Serial, ["OScode"] = deviceRecognition.OsName, ["Version"] = deviceRecognition.OsVersion
                };
                // Keeps the recognized values that are non-empty and equal, ignoring case, to the
                // stored ones, each logged with an empty old value. For example, a stored Model
                // "X1" with recognized "x1" logs "" to "x1", while a recognized "X2" logs nothing.
                var changes = known.Where(field => !string.IsNullOrEmpty(field.Value) && string.Equals(Text(row[field.Key]), field.Value, StringComparison.OrdinalIgnoreCase))
                    .Select(field => Tuple.Create(field.Key, string.Empty, field.Value)).ToList();
                // changedFields is null, so every entry here carries the Recognition source.
                this.Write(table, changes, asset.Id, AssetChangeSource.Recognition, null);
            }
        }

        /// <summary>
        /// Reads the asset's row of the table before and after the update, and logs the columns that differ.
        /// </summary>
        private void LogUpdate(string tableName, int assetId, AssetChangeSource source, Action update, Dictionary<AssetField, AssetChangeSource> changedFields)
        {
            // The order matters: the before read must precede update(), and each read opens a
            // fresh connection.
            DataTable before = ReadRow(tableName, assetId);
            update();
            DataTable after = ReadRow(tableName, assetId);
            // If the row is gone after the update, nothing is logged.
            if (after.Rows.Count == 0)
            {
                return;
            }

            // The table name is set here so that Write records which table the change came from.
            after.TableName = tableName;
            // Columns are compared as invariant text. When there was no row before, every
            // non-empty column counts as changed: Memory going from 4096 to 8192 yields ("Memory",
            // "4096", "8192").
            var changes = after.Columns.Cast<DataColumn>()
                .Select(column => Tuple.Create(column.ColumnName, before.Rows.Count > 0 ? Text(before.Rows[0][column.ColumnName]) : string.Empty, Text(after.Rows[0][column])))
                .Where(change => change.Item2 != change.Item3).ToList();
            this.Write(after, changes, assetId, source, changedFields);
        }

        private static DataTable ReadRow(string tableName, int assetId)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                // The table name is spliced into the SQL; within this class it is only ever
                // tblAssets or tblAssetCustom.
                return DB.Instance.ExecuteDataset(connection, $"SELECT * FROM {tableName} WHERE AssetID = @assetid", DB.Instance.NewDBParameter("@assetid", assetId));
            }
        }

        private void Log(DataRow row, int assetId, AssetChangeSource source, Dictionary<AssetField, AssetChangeSource> changedFields, bool isNew)
        {
            this.Write(row.Table, Changes(row, isNew).ToList(), assetId, source, changedFields);
        }

        /// <summary>
        /// The columns whose value differs from the one read (every filled column of a new row).
        /// </summary>
        private static IEnumerable<Tuple<string, string, string>> Changes(DataRow row, bool isNew)
        {
            foreach (DataColumn column in row.Table.Columns)
            {
                string now = Text(row[column]);
                // A new row, or a row with no Original version, is compared with an empty old
                // value.
                string before = !isNew && row.HasVersion(DataRowVersion.Original) ? Text(row[column, DataRowVersion.Original]) : string.Empty;
                if (now != before)
                {
                    yield return Tuple.Create(column.ColumnName, before, now);
                }
            }
        }

        private static string Text(object value)
        {
            // Null and DBNull both become empty, so a change from NULL to an empty string is not
            // logged. Invariant culture keeps numbers and dates in the same form whatever the
            // locale.
            return value == null || value is DBNull ? string.Empty : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        private void Write(DataTable table, List<Tuple<string, string, string>> changes, int assetId, AssetChangeSource source, Dictionary<AssetField, AssetChangeSource> changedFields)
        {
            // Nothing is written, and no connection is opened, when there are no changes or the
            // asset id is not positive.
            if (changes.Count == 0 || assetId <= 0)
            {
                return;
            }

            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                foreach (var change in changes)
                {
                    // With no mapped column, FirstOrDefault returns a default pair whose Value is
                    // null; the next line tests that Value before looking up changedFields.
                    var field = FieldColumns.FirstOrDefault(f => string.Equals(f.Value, change.Item1, StringComparison.OrdinalIgnoreCase));
                    // For example, a "Model" change with changedFields {Model: Recognition} logs
                    // Recognition, while a "Memory" change logs the scan's source.
                    var fieldSource = changedFields != null && field.Value != null && changedFields.TryGetValue(field.Key, out var s) ? s : source;
                    // One INSERT per change, all on one connection, each stamped with the
                    // database's GETDATE().
                    DB.Instance.ExecuteNonQuery(connection, "INSERT INTO tblAssetChangeLog (AssetID, TableName, ColumnName, OldValue, NewValue, Source, Changed) VALUES (@assetid, @table, @column, @old, @new, @source, GETDATE())",
                        DB.Instance.NewDBParameter("@assetid", assetId), DB.Instance.NewDBParameter("@table", table.TableName ?? string.Empty),
                        DB.Instance.NewDBParameter("@column", change.Item1), DB.Instance.NewDBParameter("@old", change.Item2), DB.Instance.NewDBParameter("@new", change.Item3),
                        DB.Instance.NewDBParameter("@source", (int)fieldSource));
                }
            }
        }
    }
}
