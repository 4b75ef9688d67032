/*
 * Reads, inserts, updates and deletes directory object properties through DB.Instance on the
 * caller's context connection. Update and delete find a row by object id and type id together.
 */
using System.Collections.Generic;
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.ActiveDirectory;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.Repositories.ActiveDirectory
{
    /// <summary>
    /// The extra values of directory objects in tblADObjectProperties, one row per object and
    /// type.
    /// </summary>
    public class AdPropertyRepository
    {
        /// <summary>
        /// Every call here works on the caller's context, so the factory is not kept.
        /// </summary>
        public AdPropertyRepository(IDbContextFactory dbContextFactory)
        {
        }

        public List<AdProperty> GetAllByAdObjectId(int adObjectId, DatabaseContext context)
        {
            // The list stays empty when the object has no properties.
            var result = new List<AdProperty>();
            using (DataTable table = DB.Instance.ExecuteDataset(context.Connection, "SELECT ADObjectID, TypeId, Value, LastChanged FROM tblADObjectProperties WHERE ADObjectID = @id", DB.Instance.NewDBParameter("@id", adObjectId)))
            {
                // ADObjectID, TypeId and LastChanged are cast directly, so a NULL in any of them
                // throws. A NULL Value comes back as a null string.
                foreach (DataRow row in table.Rows)
                    result.Add(new AdProperty { AdObjectId = (int)row["ADObjectID"], TypeId = (int)row["TypeId"], Value = row["Value"] as string, LastChanged = (System.DateTime)row["LastChanged"] });
            }
            return result;
        }

        public void Add(AdProperty property, DatabaseContext context)
        {
            // Inserts one row for the object and type. The values go in as parameters.
            DB.Instance.ExecuteNonQuery(context.Connection, "INSERT INTO tblADObjectProperties (ADObjectID, TypeId, Value, LastChanged) VALUES (@id, @type, @value, @changed)",
                DB.Instance.NewDBParameter("@id", property.AdObjectId), DB.Instance.NewDBParameter("@type", property.TypeId),
                DB.Instance.NewDBParameter("@value", property.Value), DB.Instance.NewDBParameter("@changed", property.LastChanged));
        }

        public void Update(AdProperty property, DatabaseContext context)
        {
            // Only Value and LastChanged change. A pair that has no row updates nothing, and no
            // error is raised.
            DB.Instance.ExecuteNonQuery(context.Connection, "UPDATE tblADObjectProperties SET Value = @value, LastChanged = @changed WHERE ADObjectID = @id AND TypeId = @type",
                DB.Instance.NewDBParameter("@value", property.Value), DB.Instance.NewDBParameter("@changed", property.LastChanged),
                DB.Instance.NewDBParameter("@id", property.AdObjectId), DB.Instance.NewDBParameter("@type", property.TypeId));
        }

        public void Remove(AdProperty property, DatabaseContext context)
        {
            // Deletes by object id and type id alone. The property's Value is not used.
            DB.Instance.ExecuteNonQuery(context.Connection, "DELETE FROM tblADObjectProperties WHERE ADObjectID = @id AND TypeId = @type",
                DB.Instance.NewDBParameter("@id", property.AdObjectId), DB.Instance.NewDBParameter("@type", property.TypeId));
        }
    }
}
