/*
 * A Behavior with four UIToggle fields, each with its own public change handler. A private enum
 * names the same four toggles for ToggleNotificationSetting, and a callback has the
 * feature-framework signature.
 */
using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Popups
{
	public class NotificationSettingsMenu : Behavior
	{
		/// <summary>
		/// One member per toggle field, listed in the same order as the fields.
		/// </summary>
		private enum NotificationToggleKey
		{
			DailyBonusToggle,
			FreeChipsToggle,
			BuddyActivityToggle,
			LeaguesToggle
		}

		private Wellezo.Poker.Notifications.NotificationSettings feature;

		public UIToggle dailyBonusToggle;

		public UIToggle freeChipsToggle;

		public UIToggle buddyActivityToggle;

		public UIToggle leaguesToggle;

		private void OnEnable()
		{
		}

		private void OnDisable()
		{
		}

		private void OnDestroy()
		{
		}

		public void OnDailyBonusToggleChanged()
		{
		}

		public void OnFreeChipsToggleChanged()
		{
		}

		public void OnBuddyActivityToggleChanged()
		{
		}

		public void OnLeaguesToggleChanged()
		{
		}

		private void ToggleNotificationSetting(NotificationToggleKey toggleKey)
		{
		}

		private void OnNotificationSettingsFeatureInitialized(Feature feature, string name, bool successful)
		{
		}
	}
}
