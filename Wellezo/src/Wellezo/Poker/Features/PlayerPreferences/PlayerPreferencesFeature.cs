/*
 * Keeps five on/off player options both in memory and in local storage, where they are held as one
 * JSON object. Init loads them and finishes at once. Each setter changes one option and then
 * rewrites the whole JSON object. GetSetting reads only the in-memory copy, so Init must run
 * before any option is read or set.
 */
using System.Collections.Generic;
using LitJson;
using Wellezo.Casino.Config;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Features.PlayerPreferences
{
	[CasinoFeature(Name)]
	public class PlayerPreferencesFeature : Feature
	{
		public const string Name = "PlayerPreferencesFeature";
		public const string SyncPlayerPreferencesLever = "feature.UnifiedClient.SyncPlayerPreferences";

		private const bool SyncPlayerPreferencesDefaultValue = false;
		private const string ResponseErrorKey = "error";

		/// <summary>
		/// These short keys are the JSON property names in storage, so renaming one loses every
		/// value saved under the old name.
		/// </summary>
		public const string OptionVibrate = "v";
		public const string OptionSoundFX = "sfx";
		public const string OptionMusic = "m";
		public const string OptionChatBubble = "c";
		public const string OptionHideHandStrengthMeter = "hhsm";

		public const string GetPlayerPreferencesKey = "prefs";

		/// <summary>
		/// The options and their values when the player has set none: all on but the hidden hand strength meter.
		/// </summary>
		private static readonly Dictionary<string, bool> DefaultSettings = new Dictionary<string, bool>
		{
			{ OptionVibrate, true }, { OptionSoundFX, true }, { OptionMusic, true }, { OptionChatBubble, true }, { OptionHideHandStrengthMeter, false }
		};

		/// <summary>
		/// Null until Init runs.
		/// </summary>
		private Dictionary<string, bool> settings;
		private Dictionary<string, bool> lastUpdateValues;

		protected override void Dispose(bool disposing)
		{
		}

		protected override void Init()
		{
			LoadSettingsFromLocalStorage();
			FinishInitialization(true);
		}

		protected void RegisterEvents()
		{
		}

		private void OnLeversLoaded()
		{
		}

		/// <summary>
		/// The player's settings as kept on this device (one JSON object under GetPlayerPreferencesKey, the key
		/// whose presence tells the bootstrap that the player has preferences), the default for each one not set.
		/// </summary>
		private void LoadSettingsFromLocalStorage()
		{
			// The defaults are copied so that later changes never alter DefaultSettings itself.
			settings = new Dictionary<string, bool>(DefaultSettings);
			string stored = LocalStorage.instance.GetString(GetPlayerPreferencesKey, null);
			// When nothing is stored, the defaults stay in memory only, and nothing is written
			// until a setter runs.
			if (string.IsNullOrEmpty(stored))
			{
				return;
			}
			Dictionary<string, bool> kept = JsonMapper.ToObject<Dictionary<string, bool>>(stored);
			// The loop walks the default options rather than the stored ones, so a stored key that
			// is not an option is dropped. For example, the stored JSON {"m":false,"x":true} turns
			// music off and ignores "x".
			foreach (KeyValuePair<string, bool> option in DefaultSettings)
			{
				bool isOn;
				if (kept.TryGetValue(option.Key, out isOn))
				{
					settings[option.Key] = isOn;
				}
			}
		}

		/// <summary>
		/// Resets all five options to their defaults and writes the JSON once per option; the final
		/// write holds the full default set.
		/// </summary>
		public void CreateDefaultSettings()
		{
			foreach (KeyValuePair<string, bool> option in DefaultSettings)
			{
				SetSetting(option.Key, option.Value);
			}
		}

		public bool GetSetting(string option)
		{
			// An option name outside the five keys throws KeyNotFoundException.
			return settings[option];
		}

		private void SetSetting(string option, bool isOn)
		{
			settings[option] = isOn;
			// The whole dictionary is serialized on every change, so a call saves all five values,
			// not just the one that changed.
			LocalStorage.instance.SetString(GetPlayerPreferencesKey, JsonMapper.ToJson(settings));
		}

		public void UpdateSettings()
		{
		}

		private void HandlePlayerPreferencesUpdateSuccess(AjaxResponse response)
		{
		}

		public void SetVibrateSetting(bool isOn)
		{
			SetSetting(OptionVibrate, isOn);
		}

		public void SetSoundFxSetting(bool isOn)
		{
			SetSetting(OptionSoundFX, isOn);
		}

		public void SetMusicSetting(bool isOn)
		{
			SetSetting(OptionMusic, isOn);
		}

		public void SetChatBubbleSetting(bool isOn)
		{
			SetSetting(OptionChatBubble, isOn);
		}

		public void SetHideHandStrengthMeterSetting(bool isOn)
		{
			SetSetting(OptionHideHandStrengthMeter, isOn);
		}

		private void GetPlayerPreferencesFromServer()
		{
		}

		private void HandlePlayerPreferencesFetchSuccess(AjaxResponse response)
		{
		}
	}
}
