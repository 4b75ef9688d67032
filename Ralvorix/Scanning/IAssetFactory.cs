namespace Ralvorix.Scanning
{
    public interface IAssetFactory
    {
    }
}
