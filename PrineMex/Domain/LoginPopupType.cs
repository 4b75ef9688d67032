/*
 * Kinds of login popup; Critical, value 0, is the only one.
 */
namespace PrineMex.Domain
{
    public enum LoginPopupType
    {
        Critical
    }
}
