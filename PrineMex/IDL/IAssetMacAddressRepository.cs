/*
 * Declares no members, so implementing it requires nothing and callers get no operations from it.
 */
namespace PrineMex.IDL
{
    public interface IAssetMacAddressRepository
    {
    }
}
