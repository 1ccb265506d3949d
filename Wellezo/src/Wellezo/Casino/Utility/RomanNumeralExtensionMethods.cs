/*
 * Roman numeral extension methods driven by one shared table in which each numeral carries its
 * integer value and a hierarchy rank.
 */
namespace Wellezo.Casino.Utility
{
    using System.Collections.Generic;

    public static class RomanNumeralExtensionMethods
    {
        private static List<RomanNumber> RomanNumbers;

        private class RomanNumber
        {
            public string numeral;

            public int value;

            public int hierarchy;
        }
    }
}
