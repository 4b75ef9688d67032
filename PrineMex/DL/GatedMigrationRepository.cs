/*
 * The gated migrations that have run (tsysGatedMigrations), one row a feature toggle.
 */
using System.Collections.Generic;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.IDL;
using PrineMex.Utilities;

namespace PrineMex.DL
{
    public class GatedMigrationRepository : IGatedMigrationRepository
    {
        /// <summary>
        /// Each row gives one GatedMigration with only FeatureToggle filled; an empty table gives
        /// an empty list.
        /// </summary>
        public IEnumerable<GatedMigration> GetAll(DatabaseContext context)
        {
            return Utils.DataTableToList<GatedMigration>(DB.Instance.ExecuteDataset(context.Connection, "SELECT FeatureToggle FROM tsysGatedMigrations"));
        }

        public void AddAndSave(GatedMigration migration, DatabaseContext context)
        {
            // The insert doesn't first look for the same toggle, so calling it twice for one
            // toggle tries to add a second row.
            DB.Instance.ExecuteNonQuery(context.Connection, "INSERT INTO tsysGatedMigrations (FeatureToggle) VALUES (@featureToggle)", DB.Instance.NewDBParameter("@featureToggle", migration.FeatureToggle));
        }
    }
}
