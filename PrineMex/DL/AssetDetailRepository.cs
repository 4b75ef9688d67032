/*
 * Gives subclasses one way to load and save a per-asset detail table. The constructor fixes the
 * table and the columns to save. Any and FirstOrDefault load every row through Read and filter in
 * memory. AddOrUpdateAndSave chooses UPDATE or INSERT by counting the rows that carry the item's
 * AssetId. T is reached through reflection, so saving needs an int AssetId property, an Id
 * property and one property named after each column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Utilities;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL
{
    /// <summary>
    /// The rows of a table of asset details keyed by AssetID, read into T by column name (AssetID
    /// also as Id, so a saved row has an Id and a new one 0) and saved by the columns given.
    /// </summary>
    public abstract class AssetDetailRepository<T> where T : new()
    {
        private readonly string table;
        private readonly string[] columns;

        protected AssetDetailRepository(string table, params string[] columns)
        {
            this.table = table;
            this.columns = columns;
        }

        public bool Any(Func<T, bool> predicate, IDbContext context)
        {
            return this.Read(context).Any(predicate);
        }

        public T FirstOrDefault(Func<T, bool> predicate, IDbContext context)
        {
            return this.Read(context).FirstOrDefault(predicate);
        }

        public void AddOrUpdateAndSave(T item, IDbContext context)
        {
            // GetProperty returns null for a property T lacks, so a missing AssetId, Id or column
            // property fails here with a NullReferenceException; a null column value is sent as
            // DBNull.
            int assetId = (int)typeof(T).GetProperty("AssetId").GetValue(item);
            var parameters = this.columns.Select(c => DB.Instance.NewDBParameter("@" + c, typeof(T).GetProperty(c).GetValue(item) ?? DBNull.Value))
                .Concat(new[] { DB.Instance.NewDBParameter("@AssetID", assetId) }).ToArray();
            bool exists = Convert.ToInt32(DB.Instance.ExecuteScalar(context.Connection, $"SELECT COUNT(*) FROM {this.table} WHERE AssetID = @id", DB.Instance.NewDBParameter("@id", assetId))) > 0;
            // For example, with columns Model and Status and an existing row, this builds UPDATE
            // table SET Model = @Model, Status = @Status WHERE AssetID = @AssetID; with no row it
            // builds INSERT INTO table (AssetID, Model, Status) VALUES (@AssetID, @Model,
            // @Status).
            string sql = exists
                ? $"UPDATE {this.table} SET {string.Join(", ", this.columns.Select(c => c + " = @" + c))} WHERE AssetID = @AssetID"
                : $"INSERT INTO {this.table} (AssetID, {string.Join(", ", this.columns)}) VALUES (@AssetID, {string.Join(", ", this.columns.Select(c => "@" + c))})";
            DB.Instance.ExecuteNonQuery(context.Connection, sql, parameters);
            // After saving, Id equals AssetId, the same value Read gives for a stored row.
            typeof(T).GetProperty("Id").SetValue(item, assetId);
        }

        public void DeleteByAssetId(int assetId, IDbContext context)
        {
            DB.Instance.ExecuteNonQuery(context.Connection, $"DELETE FROM {this.table} WHERE AssetID = @id", DB.Instance.NewDBParameter("@id", assetId));
        }

        private List<T> Read(IDbContext context)
        {
            // Only this read path accepts a null context, opening a DatabaseContext of its own and
            // disposing it here.
            using (var own = context == null ? new DatabaseContext() : null)
            using (DataTable rows = DB.Instance.ExecuteDataset((context ?? own).Connection, $"SELECT AssetID AS Id, * FROM {this.table}"))
            {
                return Utils.DataTableToList<T>(rows);
            }
        }
    }
}
