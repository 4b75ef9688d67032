/*
 * Three change kinds numbered from one, so a zero default names none of them.
 */
namespace PrineMex.Enums
{
    public enum Action
    {
        Added = 1,
        Deleted = 2,
        Changed = 3
    }
}
