/*
 * Looks up one catalog OS entry by its id through an IDbContext.
 */
using PrineMex.Domain.Recognition;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL.Recognition
{
    public interface ICatalogOsRepository
    {
        CatalogOs FindById(int id, IDbContext context);
    }
}
