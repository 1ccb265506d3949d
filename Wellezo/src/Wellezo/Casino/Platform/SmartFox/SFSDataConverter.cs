namespace Wellezo.Casino.Platform.SmartFox
{
	/// <summary>
	/// Reads the values the game-server answers hand on (e.g. a find-table failure's reason) as plain types.
	/// </summary>
	public static class SFSDataConverter
	{
		public static string GetString(object data, string defaultValue)
		{
			string value = data as string;
			return string.IsNullOrEmpty(value) ? defaultValue : value;
		}
	}
}
