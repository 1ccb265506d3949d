/*
 * An amount of time with a unit, either a clock unit from seconds to days or a span such as a
 * screen load, session or lifetime. It is built from a scale and amount or from a checkable
 * dictionary.
 */
namespace Wellezo.Casino.Utility
{
    public class ScaledTime
    {
        /// <summary>
        /// Public sentinel of -1, kept distinct from the private -2 that marks an amount not
        /// converted.
        /// </summary>
        public const long ScaleNotConvertible = -1L;

        private const long SecondToMilliseconds = 1000L;

        private const long MinuteToSeconds = 60L;

        private const long HourToSeconds = 3600L;

        private const long DayToSeconds = 86400L;

        private const long AmountNotConverted = -2L;

        /// <summary>
        /// By the constants, 2 hours is 2 × 3600 = 7200 seconds, or 7200 × 1000 = 7,200,000
        /// milliseconds.
        /// </summary>
        private long amountInSeconds;

        private long amountInMilliseconds;

        public ScaledTime(Scale scale, long amount)
        {
            this.scale = scale;
            this.amount = amount;
            this.amountInSeconds = AmountNotConverted;
            this.amountInMilliseconds = AmountNotConverted;
        }

        public ScaledTime(CheckableDictionary data)
        {
        }

        public Scale scale { get; private set; }

        public long amount { get; private set; }

        public enum Scale
        {
            Second,
            Minute,
            Hour,
            Day,
            ScreenLoad,
            Session,
            Lifetime
        }
    }
}
