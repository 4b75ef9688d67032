/*
 * An upgrade step that also builds change logs for existing assets.
 */
namespace PrineMex.UpgradeActions
{
    public interface ICreateAssetChangeLog : IUpgradeAction
    {
        void CreateAssetChangeLogForExistingAssets();
    }
}
