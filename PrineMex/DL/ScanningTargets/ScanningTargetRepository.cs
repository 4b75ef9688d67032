/*
 * Gives each kind of scanning target the same read-all and update calls on its own table. The
 * table name comes from the subclass constructor.
 */
using System;
using System.Collections.Generic;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.ScanningTargets;
using PrineMex.Utilities;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.ScanningTargets
{
    /// <summary>
    /// The scanning targets of one kind, in their table.
    /// </summary>
    public abstract class ScanningTargetRepository<T> where T : ScanningTarget, new()
    {
        private readonly string table;

        protected ScanningTargetRepository(string table)
        {
            this.table = table;
        }

        public List<T> GetAll(IDbContext context)
        {
            // The table name is placed into the SQL text; only values are sent as parameters.
            using (var data = DB.Instance.ExecuteDataset(context.Connection, $"SELECT Id, IntervalMinutes, LastScanned, ScanNow, ErrorText FROM {table}"))
            {
                return Utils.DataTableToList<T>(data);
            }
        }

        public void UpdateAndSave(T target, IDbContext context)
        {
            // Only LastScanned, ScanNow and ErrorText are written, found by Id. Nulls go in as
            // NULL, and an Id with no row changes nothing.
            DB.Instance.ExecuteNonQuery(context.Connection, $"UPDATE {table} SET LastScanned = @lastscanned, ScanNow = @scannow, ErrorText = @errortext WHERE Id = @id",
                DB.Instance.NewDBParameter("@lastscanned", (object)target.LastScanned ?? DBNull.Value), DB.Instance.NewDBParameter("@scannow", target.ScanNow),
                DB.Instance.NewDBParameter("@errortext", (object)target.ErrorText ?? DBNull.Value), DB.Instance.NewDBParameter("@id", target.Id));
        }
    }
}
