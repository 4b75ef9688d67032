/*
 * Lists every gated migration and adds and saves a new one, both through a DatabaseContext.
 */
using System.Collections.Generic;
using PrineMex.DL;
using PrineMex.Domain;

namespace PrineMex.IDL
{
    public interface IGatedMigrationRepository
    {
        IEnumerable<GatedMigration> GetAll(DatabaseContext context);
        void AddAndSave(GatedMigration migration, DatabaseContext context);
    }
}
