/*
 * Adds a login popup record and saves it through an IDbContext.
 */
using PrineMex.Domain;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL
{
    public interface ILoginPopupRepository
    {
        void AddAndSave(LoginPopup popup, IDbContext context);
    }
}
