using Wellezo.Casino.Unity;
using Wellezo.Poker.Auth;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	[RequireComponent(typeof(BoxCollider))]
	public class AddWalletToGetChipsButton : Behavior
	{
		// a label in upper right or right portion of screen prefab for the player's chip count
		public UIWidget walletLabel;

		// addwallettogetchips needs getchipsbutton to be set up properly so the badges are active
		private GameObject getChipsButton;
		public UILabel bankrollLabel;

		// Use this for initialization
		private void Start ()
		{
		}

		private void OnDestroy()
		{
		}

		public void ExecuteInitialization ()
		{
		}
        
		public void OnPress(bool isDown)
		{
		}

		public void RefreshWallet()
		{
		}
	}
}
