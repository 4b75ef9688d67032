using PrineMex.Domain.Enums;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// An error that a scan of an asset ran into, written to tblerrors when the asset is saved.
    /// </summary>
    public class AssetError
    {
        public AssetErrorType Errortype { get; set; }
        public string ErrorText { get; set; }
    }
}
