/*
 * Keeps five UIToggle controls in step with the player-preferences feature. Awake asks for the
 * feature, and once it arrives each toggle is set from its stored setting. While the menu is
 * enabled, each toggle's onChange carries a listener that writes the toggle's value back through
 * the feature. The change handlers do nothing while the feature is null.
 */
using System.Collections.Generic;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Features.PlayerPreferences;

namespace Wellezo.Poker.UI.Popups
{
	public class PlayerPreferencesMenu : Behavior
	{
		private PlayerPreferencesFeature feature;

		public UIToggle vibrateToggle;

		public UIToggle soundFxToggle;

		public UIToggle musicToggle;

		public UIToggle chatBubbleToggle;

		public UIToggle hideHandStrengthMeterToggle;

		/// <summary>
		/// Records each listener added in OnEnable together with its toggle. OnDisable then removes
		/// exactly those, and re-enabling does not stack duplicates.
		/// </summary>
		private readonly List<KeyValuePair<UIToggle, EventDelegate>> toggleHandlers = new List<KeyValuePair<UIToggle, EventDelegate>>();

		private void Awake()
		{
			CasinoApp.Instance.features.GetFeatureSafe<PlayerPreferencesFeature>(OnPlayerPreferencesFeatureInitialized);
		}

		private void OnEnable()
		{
			Listen(vibrateToggle, OnVibrateToggleChanged);
			Listen(soundFxToggle, OnSoundFxToggleChanged);
			Listen(musicToggle, OnMusicToggleChanged);
			Listen(chatBubbleToggle, OnChatBubbleToggleChanged);
			Listen(hideHandStrengthMeterToggle, OnHideHandStrengthMeterToggleChanged);
		}

		/// <summary>
		/// Wraps the handler in an EventDelegate so that this same instance can later be removed
		/// from onChange.
		/// </summary>
		private void Listen(UIToggle toggle, EventDelegate.Callback handler)
		{
			EventDelegate listener = new EventDelegate(handler);
			toggle.onChange.Add(listener);
			toggleHandlers.Add(new KeyValuePair<UIToggle, EventDelegate>(toggle, listener));
		}

		private void OnDisable()
		{
			foreach (KeyValuePair<UIToggle, EventDelegate> handler in toggleHandlers)
			{
				handler.Key.onChange.Remove(handler.Value);
			}
			// Emptied so that the next OnEnable starts with a fresh set of five.
			toggleHandlers.Clear();
		}

		private void OnDestroy()
		{
		}

		public void OnVibrateToggleChanged()
		{
			if (feature != null)
			{
				feature.SetVibrateSetting(vibrateToggle.value);
			}
		}

		public void OnSoundFxToggleChanged()
		{
			if (feature != null)
			{
				feature.SetSoundFxSetting(soundFxToggle.value);
			}
		}

		public void OnMusicToggleChanged()
		{
			if (feature != null)
			{
				feature.SetMusicSetting(musicToggle.value);
			}
		}

		public void OnChatBubbleToggleChanged()
		{
			if (feature != null)
			{
				feature.SetChatBubbleSetting(chatBubbleToggle.value);
			}
		}

		public void OnHideHandStrengthMeterToggleChanged()
		{
			if (feature != null)
			{
				feature.SetHideHandStrengthMeterSetting(hideHandStrengthMeterToggle.value);
			}
		}

		/// <summary>
		/// Shows each setting on its toggle once the preferences are loaded.
		/// </summary>
		private void OnPlayerPreferencesFeatureInitialized(Feature feature, string name, bool successful)
		{
			// On failure the feature stays null, so the toggles keep their scene values and every
			// change is ignored.
			if (!successful)
			{
				return;
			}
			// Assigned before the toggles are set, so if setting a value raises onChange, the
			// handler finds the feature and stores the same value.
			this.feature = (PlayerPreferencesFeature)feature;
			vibrateToggle.value = this.feature.GetSetting(PlayerPreferencesFeature.OptionVibrate);
			soundFxToggle.value = this.feature.GetSetting(PlayerPreferencesFeature.OptionSoundFX);
			musicToggle.value = this.feature.GetSetting(PlayerPreferencesFeature.OptionMusic);
			chatBubbleToggle.value = this.feature.GetSetting(PlayerPreferencesFeature.OptionChatBubble);
			hideHandStrengthMeterToggle.value = this.feature.GetSetting(PlayerPreferencesFeature.OptionHideHandStrengthMeter);
		}
	}
}
