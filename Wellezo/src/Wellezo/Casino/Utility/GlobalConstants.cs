namespace Wellezo.Casino.Utility
{
	/// <summary>
	/// Formats shared by the views.
	/// </summary>
	public static class GlobalConstants
	{
		/// <summary>
		/// A whole number with thousands separated by commas (1,250).
		/// </summary>
		public const string NUMBER_FORMAT_WITH_COMMA = "#,0";
	}
}
