/*
 * Four operators, Equal and Like each paired with its negation, numbered from one.
 */
namespace PrineMex.Enums
{
    public enum Operator
    {
        Equal = 1,
        NotEqual = 2,
        Like = 3,
        NotLike = 4
    }
}
