using System.Collections.Generic;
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

		public const string OptionVibrate = "v";
		public const string OptionSoundFX = "sfx";
		public const string OptionMusic = "m";
		public const string OptionChatBubble = "c";
		public const string OptionHideHandStrengthMeter = "hhsm";

		public const string GetPlayerPreferencesKey = "prefs";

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

		private void LoadSettingsFromLocalStorage()
		{
		}

		public void CreateDefaultSettings()
		{
		}

		public void UpdateSettings()
		{
		}

		private void HandlePlayerPreferencesUpdateSuccess(AjaxResponse response)
		{
		}

		public void SetVibrateSetting(bool isOn)
		{
		}

		public void SetSoundFxSetting(bool isOn)
		{
		}

		public void SetMusicSetting(bool isOn)
		{
		}

		public void SetChatBubbleSetting(bool isOn)
		{
		}

		public void SetHideHandStrengthMeterSetting(bool isOn)
		{
		}

		private void GetPlayerPreferencesFromServer()
		{
		}

		private void HandlePlayerPreferencesFetchSuccess(AjaxResponse response)
		{
		}
	}
}
