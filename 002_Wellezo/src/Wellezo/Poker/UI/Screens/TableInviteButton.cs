using Wellezo.Casino.Platform;
using Wellezo.Casino.Tracking;
using Wellezo.Poker.Auth;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity.UI.Social.Friends;
using Wellezo.Poker.Features.FB;
using Wellezo.Poker.Features.TexasHoldem;
using Wellezo.Poker.Game.Model;
using Wellezo.Poker.Social.Friends;
using Wellezo.Poker.Tracking;
using Wellezo.Poker.UI.Popups;
using UnityEngine;
using Wellezo.Poker.Features.Frictionless.Auth;
using Wellezo.Casino.SmartLobby.UI;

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
