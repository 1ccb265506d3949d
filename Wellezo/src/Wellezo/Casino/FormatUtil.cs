using System;
using System.Globalization;
using System.Numerics;

namespace Wellezo.Casino
{
	/// <summary>
	/// Number formats for the PlayMaker actions: chip amounts as currency strings, big numbers kept in strings.
	/// </summary>
	public static class FormatUtil
	{
		public class CurrencyOptions
		{
			public bool useLongCurrency;
			public bool showDollar;
			public int minAbbreviation;
			public int maxWhole;
			public int maxDecimals;
		}

		private static readonly string[] ShortSuffixes = { "", "K", "M", "B", "T" };
		private static readonly string[] LongSuffixes = { "", " Thousand", " Million", " Billion", " Trillion" };

		/// <summary>
		/// The amount with thousands separators. One with at least minAbbreviation whole digits is divided
		/// by thousands until it has at most maxWhole whole digits, keeps at most maxDecimals decimals and
		/// gets the step's suffix (K, M, B, T; the words with useLongCurrency).
		/// </summary>
		public static string FormatCurrency(decimal amount, CurrencyOptions options)
		{
			int step = 0;
			decimal value = amount;
			if (options.minAbbreviation > 0 && WholeDigits(value) >= options.minAbbreviation)
			{
				while (step < ShortSuffixes.Length - 1 && WholeDigits(value) > Math.Max(options.maxWhole, 1))
				{
					value /= 1000m;
					step++;
				}
			}
			string text = Math.Round(value, Math.Max(options.maxDecimals, 0), MidpointRounding.ToZero).ToString("#,0." + new string('#', Math.Max(options.maxDecimals, 0)), CultureInfo.InvariantCulture);
			return (options.showDollar ? "$" : string.Empty) + text + (options.useLongCurrency ? LongSuffixes : ShortSuffixes)[step];
		}

		private static int WholeDigits(decimal value)
		{
			return decimal.Truncate(Math.Abs(value)).ToString(CultureInfo.InvariantCulture).Length;
		}

		public static BigInteger ParseBigInteger(this string value)
		{
			return BigInteger.Parse(value, CultureInfo.InvariantCulture);
		}
	}
}
