using System;

namespace Wellezo.Poker
{
    /// <summary>
    /// The clock the chat cooldown reads: milliseconds since the Unix epoch, in UTC.
    /// </summary>
    public class TimerCore
    {
        private static readonly TimerCore askTimer = new TimerCore();

        public static TimerCore AskTimer
        {
            get { return askTimer; }
        }

        public long GetSynchronizedTime()
        {
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
        }
    }
}
