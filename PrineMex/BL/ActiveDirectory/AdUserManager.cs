/*
 * Reads the user rows of tblADusers and removes them, over the caller's connection through the
 * injected IDB. It can list the distinct domains, load the users outside a set of excluded
 * domains, or remove every row for a user name and domain by handing each row's ADObjectID to
 * AdObjectRemover.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PrineMex.Domain.ActiveDirectory;
using PrineMex.IBL.ActiveDirectory;
using PrineMex.Utilities;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.ActiveDirectory
{
    public class AdUserManager : IAdUserManager
    {
        private readonly IDB db;

        public AdUserManager(IDB db)
        {
            // A missing IDB fails here, at construction, rather than on the first query.
            this.db = db ?? throw new ArgumentNullException(nameof(db));
        }

        public IEnumerable<string> GetAllUserDomains(IDbContext context)
        {
            using (DataTable table = db.ExecuteDataset(context.Connection, "SELECT DISTINCT Userdomain FROM tblADusers WHERE Userdomain IS NOT NULL"))
            {
                return table.Rows.Cast<DataRow>().Select(row => row["Userdomain"].ToString()).ToList();
            }
        }

        public List<AdUser> GetAll(IDbContext context, List<string> excludedDomains)
        {
            using (DataTable table = db.ExecuteDataset(context.Connection, "SELECT ADObjectID, Username, Userdomain FROM tblADusers WHERE Username IS NOT NULL AND Userdomain IS NOT NULL"))
            {
                // Userdomain cannot be null here because the query filters it out. It is lowered
                // before the lookup, so excluded names must be lower case: a user in CORP is
                // dropped when the list holds "corp" but kept when it holds "CORP".
                return Utils.DataTableToList<AdUser>(table).Where(user => !excludedDomains.Contains(user.Userdomain.ToLowerInvariant())).ToList();
            }
        }

        public void RemoveBy(string username, string domain, IDbContext context)
        {
            using (DataTable table = db.ExecuteDataset(context.Connection, "SELECT ADObjectID FROM tblADusers WHERE Username = @username AND Userdomain = @domain",
                       db.NewDBParameter("@username", username), db.NewDBParameter("@domain", domain)))
            {
                // Every row with that name and domain is removed; when none matches, nothing
                // happens.
                foreach (DataRow row in table.Rows)
                {
                    AdObjectRemover.Remove(db, context, "tblADusers", Convert.ToInt32(row["ADObjectID"]));
                }
            }
        }
    }
}
