/*
 * A progress bar behavior holding a UISlider, a PlayMaker FSM, progressRate, epsilon and
 * targetValue settings, and initialDelay defaulting to 0.125. It also has a handler for changes to
 * the long "xp" property.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.UI.Screens;
using UnityEngine;
using Wellezo.Poker.Auth;
using Wellezo.Casino.Auth;

using HutongGames.PlayMaker;

namespace Wellezo.Poker.UI.Screens
{
	public class XpProgressBar : Behavior
	{
		private float targetValue;
		private PokerUserData pokerUserData;

		private const string XpPropertyName = "xp";

		public UISlider xpProgressBar;
		public float progressRate;
		public float epsilon;
		public float initialDelay = 0.125f;
		public PlayMakerFSM xpPregressBarFsm;
		public bool shouldChangeGlobalXpBarPosition;
		
		/// <summary>
		/// Stops listening for xp changes
		/// </summary>
		public void OnDestroy()
		{
		}

		public void OnXpChanged(UserData userData, string propertyName, long oldValue, long newValue)
		{
		}
	}
}
