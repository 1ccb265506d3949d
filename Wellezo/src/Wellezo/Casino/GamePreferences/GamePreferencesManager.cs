/*
 * The player's game preferences (PokerGamePreference names them), kept on the device for the user;
 * a preference that was never set reads as the default the caller gives.
 */
using System;
using System.Globalization;

using Wellezo.Casino.Config;

namespace Wellezo.Casino.GamePreferences
{
    public class GamePreferencesManager
    {
        private static readonly GamePreferencesManager instance = new GamePreferencesManager();

        public static GamePreferencesManager Instance
        {
            get { return instance; }
        }

        public T GetPreferenceValueWithDefault<T>(string preference, T defaultValue)
        {
            if (!LocalStorage.instance.HasKeyForUser(preference))
            {
                return defaultValue;
            }
            return (T)Convert.ChangeType(LocalStorage.instance.GetStringForUser(preference), typeof(T), CultureInfo.InvariantCulture);
        }

        public void SetPreferenceValue(string preference, object value)
        {
            LocalStorage.instance.SetStringForUser(preference, Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }
}
