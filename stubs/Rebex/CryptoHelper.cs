// Stand-in for the commercial Rebex library's CryptoHelper (not available here): the one setting
// that the service's start writes. Nothing in this build reads it.
namespace Rebex.Security.Cryptography
{
    public static class CryptoHelper
    {
        public static bool UseFipsAlgorithmsOnly { get; set; }
    }
}
