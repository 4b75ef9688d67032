using System;

namespace PrineMex.Utilities
{
    /// <summary>
    /// Runs that repeat at an interval from a start (in ticks), the first run put off by the given
    /// minutes and seconds.
    /// </summary>
    public class Schedule
    {
        private readonly long start;
        private readonly long interval;

        private Schedule(long start, long interval)
        {
            this.start = start;
            this.interval = interval;
        }

        public static Schedule CreateSchedule(long startTicks, long intervalTicks, int delayMinutes, int delaySeconds)
        {
            return new Schedule(startTicks + new TimeSpan(0, delayMinutes, delaySeconds).Ticks, intervalTicks);
        }

        /// <summary>
        /// The first run after the given time (in ticks).
        /// </summary>
        public long GetNextSchedule(long afterTicks)
        {
            if (afterTicks < start)
            {
                return start;
            }

            return start + ((afterTicks - start) / interval + 1) * interval;
        }
    }
}
