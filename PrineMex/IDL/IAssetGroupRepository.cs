/*
 * Reads an asset group by its id and saves changes to a group, both through a DatabaseContext.
 */
using PrineMex.DL;
using PrineMex.Domain;

namespace PrineMex.IDL
{
    public interface IAssetGroupRepository
    {
        AssetGroup GetAssetGroupById(int id, DatabaseContext context);
        void UpdateAndSave(AssetGroup group, DatabaseContext context);
    }
}
