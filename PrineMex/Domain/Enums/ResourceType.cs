/*
 * Kinds of external resource; ExtendedDisplaysData, numbered 1, is the only one.
 */
namespace PrineMex.Domain.Enums
{
    public enum ResourceType
    {
        ExtendedDisplaysData = 1
    }
}
