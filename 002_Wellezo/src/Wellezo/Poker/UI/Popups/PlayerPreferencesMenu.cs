using UnityEngine;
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

		private void Awake()
		{
		}

		private void OnEnable()
		{
		}

		private void OnDisable()
		{
		}

		private void OnDestroy()
		{
		}

		public void OnVibrateToggleChanged()
		{
		}

		public void OnSoundFxToggleChanged()
		{
		}

		public void OnMusicToggleChanged()
		{
		}

		public void OnChatBubbleToggleChanged()
		{
		}

		public void OnHideHandStrengthMeterToggleChanged()
		{
		}

		private void OnPlayerPreferencesFeatureInitialized(Feature feature, string name, bool successful)
		{
		}
	}
}
