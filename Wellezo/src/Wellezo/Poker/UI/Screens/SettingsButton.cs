using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity;
using UnityEngine;
using Wellezo.Poker.UI.Popups;

namespace Wellezo.Poker.UI.Screens
{
	public class SettingsButton : Behavior
	{
		private const string settingsMenuDestination = "SettingsMenu";

		public GameObject menuAnchor;
		
		private SettingsMenu settingsMenuPopup = null;

		/// <summary>
		/// The button opens the settings menu as the lobby's "SettingsMenu" destination.
		/// </summary>
		public void Start()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().AddDestination(settingsMenuDestination, ShowSettingsMenu);
		}

		public void OnPress (bool isDown)
		{
			if (!isDown)
			{
				Service.Get<Wellezo.Poker.Navigation.INavigationController>().NavigateTo(settingsMenuDestination, null);
			}
		}
       
        /// <summary>
        /// Using update since the settings button is used in the interstitial
        /// appflow. 
        /// </summary>
		public void Update ()
		{
		}
        
		void OpenSettingsButton()
		{
		}
        

		public void OnDestroy()
		{
			Service.Get<Wellezo.Poker.Navigation.INavigationController>().RemoveDestination(settingsMenuDestination, ShowSettingsMenu);
		}
        
		public void ShowSettingsMenu (string destination, object data)
		{
			PopupFactory.Instance.CreatePopup(settingsMenuDestination, PopupCreated);
		}
        
		/// <summary>
		/// The menu shows at the button's anchor.
		/// </summary>
		private void PopupCreated (GameObject popupObj)
		{
			settingsMenuPopup = popupObj.GetComponentInChildren<SettingsMenu>();
			if (menuAnchor != null)
			{
				popupObj.transform.parent = menuAnchor.transform;
			}
		}

		
	}
}
