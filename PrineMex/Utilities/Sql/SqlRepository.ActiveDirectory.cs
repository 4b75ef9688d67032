/*
 * Reads and writes stored Active Directory rows over the caller's IDB and connection:
 * GetAdObjectId finds an object's id by account name and domain, and the other methods take that
 * id to stamp the scan time, read membership and manager links, and add or remove single
 * membership pairs.
 */
using System;
using System.Data;
using PrineMex.Utilities.Data;

namespace PrineMex.Utilities.Sql
{
    public partial class SqlRepository
    {
        /// <summary>
        /// The id of the account in the domain, -1 when it isn't stored.
        /// </summary>
        public int GetAdObjectId(IDB db, IDbConnection connection, string sAMAccountName, string domain)
        {
            object id = db.ExecuteScalar(connection, "SELECT ADObjectID FROM tblADObjects WHERE sAMAccountName = @sam AND Domain = @domain",
                db.NewDBParameter("@sam", sAMAccountName), db.NewDBParameter("@domain", domain));
            // No matching row and a NULL ADObjectID both come back as -1, so callers test for -1
            // before they use the id.
            return id == null || id == DBNull.Value ? -1 : Convert.ToInt32(id);
        }

        public void UpdateAdObjectLastScanned(IDB db, IDbConnection connection, int adObjectId)
        {
            // GETDATE() takes the database server's clock, not this machine's.
            db.ExecuteNonQuery(connection, "UPDATE tblADObjects SET LastScanned = GETDATE() WHERE ADObjectID = @id", db.NewDBParameter("@id", adObjectId));
        }

        /// <summary>
        /// The stored memberships the object takes part in, as member or as group.
        /// </summary>
        public DataTable GetAdObjectRelations(IDB db, IDbConnection connection, int adObjectId)
        {
            // The same @id fills both conditions, so a row where the object is its own member is
            // returned once.
            return db.ExecuteDataset(connection, "SELECT ChildAdObjectID, ParentAdObjectID FROM tblADMembership WHERE ChildAdObjectID = @id OR ParentAdObjectID = @id",
                db.NewDBParameter("@id", adObjectId));
        }

        /// <summary>
        /// The stored manager links of the object: its own manager and the objects it manages, from
        /// the three subtype tables.
        /// </summary>
        public DataTable GetAdObject(IDB db, IDbConnection connection, int adObjectId)
        {
            // Shared by the three SELECTs below; rows with no manager drop out, so the object's
            // own row appears only when it has a manager.
            const string where = " WHERE (ADObjectID = @id OR ManagerADObjectId = @id) AND ManagerADObjectId IS NOT NULL";
            // UNION ALL keeps duplicate rows, and the single @id parameter serves all six
            // references.
            return db.ExecuteDataset(connection,
                "SELECT ADObjectID, ManagerADObjectId FROM tblADusers" + where +
                " UNION ALL SELECT ADObjectID, ManagerADObjectId FROM tblADGroups" + where +
                " UNION ALL SELECT ADObjectID, ManagerADObjectId FROM tblADComputers" + where,
                db.NewDBParameter("@id", adObjectId));
        }

        public void DeleteAdObjectRelation(IDB db, IDbConnection connection, int parentAdObjectId, int childAdObjectId)
        {
            db.ExecuteNonQuery(connection, "DELETE FROM tblADMembership WHERE ParentAdObjectID = @parent AND ChildAdObjectID = @child",
                db.NewDBParameter("@parent", parentAdObjectId), db.NewDBParameter("@child", childAdObjectId));
        }

        public void InsertAdObjectRelation(IDB db, IDbConnection connection, int parentAdObjectId, int childAdObjectId)
        {
            // Inserts without checking whether the pair is already stored.
            db.ExecuteNonQuery(connection, "INSERT INTO tblADMembership (ParentAdObjectID, ChildAdObjectID) VALUES (@parent, @child)",
                db.NewDBParameter("@parent", parentAdObjectId), db.NewDBParameter("@child", childAdObjectId));
        }
    }
}
