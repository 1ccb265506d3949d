using Wellezo.Casino.Config;
using Wellezo.Casino.GamePreferences;

namespace Wellezo.Poker.Features.Preferences
{
	public static class PreferencesConstants
	{
		public const string GeneralPreferenceSetKey = "general";
		public const string FriendPresenceBadgeTimestampKey = "friendPresenceBadgeTimestamp";
	}

	/// <summary>
	/// The player's game preferences by set; each set keeps its values under "set.key".
	/// </summary>
	public static class PreferencesManager
	{
		public static Preferences GetPreference(string setKey)
		{
			return new Preferences(setKey);
		}
	}

	/// <summary>
	/// One set of the player's game preferences, kept on the device by the game preferences manager.
	/// </summary>
	public class Preferences
	{
		private readonly string setKey;

		public Preferences(string setKey)
		{
			this.setKey = setKey;
		}

		public T Get<T>(string key, T defaultValue)
		{
			return GamePreferencesManager.Instance.GetPreferenceValueWithDefault(this.setKey + "." + key, defaultValue);
		}

		public void Set(string key, object value, bool save)
		{
			GamePreferencesManager.Instance.SetPreferenceValue(this.setKey + "." + key, value);
			if (save)
			{
				LocalStorage.instance.Save();
			}
		}
	}
}
