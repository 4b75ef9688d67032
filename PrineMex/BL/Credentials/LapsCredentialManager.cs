/*
 * Removes rows of tblLapsCredentials whose expiration time lies further back than a given number
 * of days.
 */
using PrineMex.IBL;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.Credentials
{
    public class LapsCredentialManager : ILapsCredentialManager
    {
        private readonly IDB db;

        public LapsCredentialManager(IDB db)
        {
            this.db = db;
        }

        public void CleanupExpired(int days, IDbContext context)
        {
            // The day count is negated, so days 30 removes rows that expired over 30 days ago, and
            // days 0 removes each row already expired.
            db.ExecuteNonQuery(context.Connection, "DELETE FROM tblLapsCredentials WHERE ExpirationTime < DATEADD(day, @days, GETDATE())", db.NewDBParameter("@days", -days));
        }
    }
}
