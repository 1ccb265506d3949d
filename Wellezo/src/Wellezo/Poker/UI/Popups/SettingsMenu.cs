/*
 * A Popup subclass overriding Start, OnDestroy and BackButtonPressed. It adds private handlers
 * that take a destination and either object data or, for GotoUrlLever, a string.
 */
using UnityEngine;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.UI.Popups
{
	public class SettingsMenu : Popup
	{
		public SettingsMenu()
			: base()
		{
		}

		public override void Start()
		{
		}

		public override void OnDestroy()
		{
		}

		public override void BackButtonPressed()
		{
		}

		private void GotoUrlLever(string destination, string urlLever)
		{
		}

		private void GotoShopTable(string destination, object data)
		{
		}

		private void GotoSecureLoginFlow(string destination, object data)
		{
		}

		private void GotoChangeNameFlow(string destination, object data)
		{
		}

		private void GotoChangePasswordFlow(string destination, object data)
		{
		}

		private void GotoResetPasswordFlow(string destination, object data)
		{
		}
	}
}
