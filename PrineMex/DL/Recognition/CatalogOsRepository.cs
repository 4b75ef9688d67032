/*
 * Reads one catalog operating system by its id.
 */
using System.Data;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Recognition;
using PrineMex.IDL.Recognition;
using PrineMex.Utilities;
using Ralvorix.EF.Toolkit;

namespace PrineMex.DL.Recognition
{
    /// <summary>
    /// The operating systems of the catalog (tsysCatalogOS).
    /// </summary>
    public class CatalogOsRepository : ICatalogOsRepository
    {
        public CatalogOs FindById(int id, IDbContext context)
        {
            using (DataTable table = DB.Instance.ExecuteDataset(context.Connection, "SELECT OSID AS Id, FullName FROM tsysCatalogOS WHERE OSID = @id", DB.Instance.NewDBParameter("@id", id)))
            {
                // OSID is aliased as Id. The result is null when no row has the id.
                return Utils.DataTableToList<CatalogOs>(table).FirstOrDefault();
            }
        }
    }
}
