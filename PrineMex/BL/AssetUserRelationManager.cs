/*
 * Removes every stored relation between assets and one user, matched on both username and domain,
 * using the connection of the caller's context.
 */
using System;
using PrineMex.IBL;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL
{
    public class AssetUserRelationManager : IAssetUserRelationManager
    {
        private readonly IDB db;

        public AssetUserRelationManager(IDB db)
        {
            // A null db fails here, when the manager is built, rather than at the first delete.
            this.db = db ?? throw new ArgumentNullException(nameof(db));
        }

        public void RemoveBy(string username, string domain, IDbContext context)
        {
            db.ExecuteNonQuery(context.Connection, "DELETE FROM tblAssetUserRelations WHERE Username = @username AND Userdomain = @domain",
                db.NewDBParameter("@username", username), db.NewDBParameter("@domain", domain));
        }
    }
}
