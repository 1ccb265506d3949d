/*
 * Millisecond counts as int; the largest, an hour at 3,600,000, fits int easily.
 */
namespace Wellezo.Casino.Utility
{
    public class ScientificConstants
    {
        public const int MillisecondsInASecond = 1000;

        public const int MillisecondsInAMinute = 60000;

        public const int MillisecondsInAnHour = 3600000;
    }
}
