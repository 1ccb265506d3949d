namespace Wellezo.Casino.Payments
{
	/// <summary>
	/// The product versions of the chip and gold packages that a sale items request asks for.
	/// </summary>
	public static class ChipProduct
	{
		public const string CHIPS_330 = "chips_330";
		public const string CHIPS_331 = "chips_331";
		public const string CHIPS_340 = "chips_340";
		public const string CHIPS_341 = "chips_341";
		public const string GOLD_1500 = "gold_1500";
		public const string GOLD_11 = "gold_11";
		public const string GOLD_12 = "gold_12";
		public const string GOLD_13 = "gold_13";
	}
}
