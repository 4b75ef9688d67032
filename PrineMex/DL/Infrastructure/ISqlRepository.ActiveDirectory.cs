/*
 * Declares the repository calls on directory objects: find an object's id by account name and
 * domain, mark it scanned, read the object and its relations, and add or remove one parent-child
 * relation.
 */
using System.Data;
using PrineMex.Utilities.Data;

namespace PrineMex.DL.Infrastructure
{
    /// <summary>
    /// The directory objects (tblADObjects), their memberships (tblADMembership) and managers.
    /// </summary>
    public partial interface ISqlRepository
    {
        /// <summary>
        /// Each call runs through the given IDB on the connection the caller passes in.
        /// </summary>
        int GetAdObjectId(IDB db, IDbConnection connection, string sAMAccountName, string domain);
        void UpdateAdObjectLastScanned(IDB db, IDbConnection connection, int adObjectId);
        DataTable GetAdObjectRelations(IDB db, IDbConnection connection, int adObjectId);
        DataTable GetAdObject(IDB db, IDbConnection connection, int adObjectId);
        void DeleteAdObjectRelation(IDB db, IDbConnection connection, int parentAdObjectId, int childAdObjectId);
        void InsertAdObjectRelation(IDB db, IDbConnection connection, int parentAdObjectId, int childAdObjectId);
    }
}
