namespace PrineMex.AD
{
    /// <summary>
    /// One directory attribute (or a value ADObject adds under its own key) and the column of the
    /// subtype table it is stored in; a text longer than the column is cut to fit.
    /// </summary>
    public class AdField
    {
        public AdField(string adName, string sqlName, int maxLength = 0)
        {
            ADName = adName;
            SQLName = sqlName;
            MaxLength = maxLength;
        }

        public string ADName { get; }

        public string SQLName { get; }

        public int MaxLength { get; }

        public object Trim(object value)
        {
            if (MaxLength > 0 && value is string text && text.Length > MaxLength)
                return text.Substring(0, MaxLength);
            return value;
        }
    }
}
