using Wellezo.Casino.Platform;
using Wellezo.Casino.Tracking;
using Wellezo.Poker.Auth;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.UI.Popups;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	public class TableInviteButton : Behavior
	{
		private const string tableInvitePopupName = "TableInvitePopup";
		public string tableInviteDestination;
        
		public void Start()
		{
		}

		public void OnDestroy()
		{
		}
        
		public void OnPress(bool isDown)
		{
            
		}
        
		private void OnFriendPresenceLoaded (Wellezo.Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
		}

		public static void TableInvite(string destination, object data)
		{
		}
	}
}
