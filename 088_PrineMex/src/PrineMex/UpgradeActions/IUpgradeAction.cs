/*
 * An upgrade step, executed with the version string the caller supplies.
 */
namespace PrineMex.UpgradeActions
{
    public interface IUpgradeAction
    {
        void Execute(string version);
    }
}
