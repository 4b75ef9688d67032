using PrineMex.Logging;

namespace PrineMex.Domain.Scanning
{
    public partial interface IScanningAsset : IHasLoggingDescription
    {
    }
}
