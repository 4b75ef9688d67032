/*
 * Adds a new feature record and saves it through a DatabaseContext.
 */
using PrineMex.DL;
using PrineMex.Domain;

namespace PrineMex.IDL
{
    public interface INewFeatureRepository
    {
        void AddAndSave(NewFeature feature, DatabaseContext context);
    }
}
