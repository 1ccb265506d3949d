/*
 * Static state for number and timer formatting: a culture, number and dollar-sign format strings,
 * and parallel arrays of postfix bases and labels.
 */
namespace Wellezo.Casino.Utility
{
    using System.Collections.Generic;
    using System.Globalization;
    using UnityEngine;

    public static class StringFormatUtility
    {
        /// <summary>
        /// Pads each part to two digits; the ints 1, 5 and 9 give "01:05:09".
        /// </summary>
        private const string DefaultTimerFormatString = "{0:00}:{1:00}:{2:00}";

        private static string[] numberFormat;

        private static string _shortDollarSignFormat;

        private static string _dollarSignFormat;

        private static long[] postfixesBase;

        private static List<string> postfixesArray;

        private static CultureInfo cultureInfo;
    }
}
