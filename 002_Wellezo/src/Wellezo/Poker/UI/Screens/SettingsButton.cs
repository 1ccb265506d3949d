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

		public void Start()
		{
		}

		public void OnPress (bool isDown)
		{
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
		}
        
		public void ShowSettingsMenu (string destinatio, object datan)
		{
            
		}
        
		private void PopupCreated (GameObject popupObj)
		{
		}

		
	}
}
