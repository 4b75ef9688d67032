namespace LS.Enums
{
    /// <summary>The date and time formats a user's dates are shown in (<see cref="User.GetJMoment"/>).</summary>
    public enum DateTimeFormats
    {
        Date,
        Time,
        DateTime,
        LongDateWithTime
    }
}
