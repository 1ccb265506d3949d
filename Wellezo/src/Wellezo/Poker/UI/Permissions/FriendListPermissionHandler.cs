using UnityEngine;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Unity;
using Wellezo.Core.Util;
using Wellezo.Poker.UI.Screens;

namespace Wellezo.Poker.UI.Permissions
{
	public class FriendListPermissionHandler : Behavior
	{
		[SerializeField]
		public string originationLocation;

		private string permissionDeclinedTitleText;
		private string permissionDeclinedBodyText;
		private string permissionDeclinedButtonText;
		private bool buttonInUse;

		public void OnPress(bool isDown)
		{
		}

		/// <summary>
		/// The callback for the friend feature getting initialized.
		/// </summary>
		/// <param name="feature">The feature.</param>
		/// <param name="successful">If set to <c>true</c> successful.</param>
		private void OnFriendFeatureInitialized(Feature feature, string name, bool successful)
		{
		}

		public void PopupCreated(GameObject popup)
		{
		}
	}
}
