/*
 * Makes scan assets: a plain one, or any subtype with a parameterless constructor.
 */
using PrineMex.Domain.Scanning;

namespace Ralvorix.Scanning
{
    public interface IAssetFactory
    {
        ScanningAsset Create();
        T Create<T>() where T : ScanningAsset, new();
    }
}
