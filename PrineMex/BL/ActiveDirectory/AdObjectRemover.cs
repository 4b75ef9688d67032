using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.ActiveDirectory
{
    internal static class AdObjectRemover
    {
        /// <summary>
        /// Deletes a stored directory object: its row of the given table, its memberships,
        /// properties and BitLocker keys, and the object.
        /// </summary>
        internal static void Remove(IDB db, IDbContext context, string table, int adObjectId)
        {
            foreach (string sql in new[]
            {
                $"DELETE FROM {table} WHERE ADObjectID = @id", "DELETE FROM tblADMembership WHERE ParentAdObjectID = @id OR ChildAdObjectID = @id",
                "DELETE FROM tblADObjectProperties WHERE ADObjectID = @id", "DELETE FROM tblADBitLockerRecoveryKeys WHERE ADObjectID = @id", "DELETE FROM tblADObjects WHERE ADObjectID = @id"
            })
            {
                db.ExecuteNonQuery(context.Connection, sql, db.NewDBParameter("@id", adObjectId));
            }
        }
    }
}
