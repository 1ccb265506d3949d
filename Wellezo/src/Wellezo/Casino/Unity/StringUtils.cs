using Wellezo.Casino.Utility;

namespace Wellezo.Casino.Unity
{
	public static class StringUtils
	{
		/// <summary>
		/// The named value of a destination's data (a CheckableDictionary), or T's default when it holds none.
		/// </summary>
		public static T GetString<T>(object data, string key)
		{
			CheckableDictionary values = data as CheckableDictionary;
			return values == null ? default(T) : values.GetValueOrDefault<T>(key);
		}
	}
}
