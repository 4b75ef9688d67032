using System;

namespace LS
{
    public static partial class General
    {
        /// <summary>The midnight that starts the week of <paramref name="date"/>, weeks starting on <paramref name="startOfWeek"/>.</summary>
        public static DateTime StartOfWeek(DateTime date, DayOfWeek startOfWeek)
        {
            int back = (7 + (date.DayOfWeek - startOfWeek)) % 7;
            return date.Date.AddDays(-back);
        }
    }
}
