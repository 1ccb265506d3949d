/*
 * A smart lobby card whose play action asks the screen manager to open the slot machine selector
 * screen asynchronously, by that screen's name.
 */
using Wellezo.Casino.Platform;
using Wellezo.Casino.SmartLobby.UI;
using Wellezo.Casino.Tracking;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Casino.Unity.UI.Popups;
using UnityEngine;

namespace Wellezo.Casino.Poker.UI.Screens
{
	public class CasinoSlotsCard : SmartLobbyCard
	{

		public GameObject slotsButton;
        
		private void Awake()
		{
		}
        
        // launched using play button tap
		protected override void ExecutePlayAction()
		{
			Unity.UI.ScreenManager.Instance.RequestScreenAsync(Wellezo.Poker.Slots.Common.UI.Screens.SlotMachineSelectorScreen.Name);
		}
	}
}
