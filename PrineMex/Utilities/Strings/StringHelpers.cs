using System.Globalization;

namespace PrineMex.Utilities.Strings
{
    public static class StringHelpers
    {
        /// <summary>
        /// The number with its sign: "+2", "-5.5", "0".
        /// </summary>
        public static string AddSignToInputValue(double value)
        {
            return (value > 0 ? "+" : string.Empty) + value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
