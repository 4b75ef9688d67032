namespace LS.Extensions
{
    public static class ObjectExtension
    {
        /// <summary>The database value as <typeparamref name="T"/>; NULL gives T's default (<see cref="Utils.FixDbNull{T}"/>).</summary>
        public static T FixDbNull<T>(this object value)
        {
            return Utils.FixDbNull<T>(value);
        }
    }
}
