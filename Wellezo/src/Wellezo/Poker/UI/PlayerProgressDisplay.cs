using UnityEngine;
using Wellezo.Poker.Unity.Avatar;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Core.Util;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Localization;

namespace Wellezo.Poker.UI
{
	public class PlayerProgressDisplay : Wellezo.Casino.Unity.Behavior
	{
		public PlayerProgressDisplay()
		{
		}

		/// <summary>
		/// Mouse down handler.
		/// </summary>
		/// <param name="isDown">Is down.</param>
		public void OnPress(bool isDown)
		{
		}

		/// <summary>
		/// Public method for displaying the profile popup.
		/// Needed as OnPress only gets invoked by NGUI, NOT on OnClick().
		/// </summary>
		public void ShowProfilePopup()
		{
		}

		public void OnDestroy()
		{
		}

		/// <summary>
		/// Retrieveds the profile feature.
		/// </summary>
		/// <param name="feature">Feature.</param>
		/// <param name="name">Name.</param>
		/// <param name="successful">If set to <c>true</c> successful.</param>
		private void RetrievedProfileFeature(Feature feature, string name, bool successful)
		{
		}
	}
}
