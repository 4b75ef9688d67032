/*
 * Lets any value call Utils.FixDbNull as an extension method.
 */
namespace PrineMex.Utilities
{
    public static class ObjectExtensions
    {
        public static T FixDbNull<T>(this object value)
        {
            return Utils.FixDbNull<T>(value);
        }
    }
}
