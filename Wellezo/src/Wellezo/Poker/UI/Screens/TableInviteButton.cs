using Wellezo.Casino.Platform;
using Wellezo.Casino.Tracking;
using Wellezo.Poker.Auth;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Audio;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.UI.Popups;
using UnityEngine;
using Wellezo.Casino.FriendManagement;
using Wellezo.Poker.Features.FriendPresence;
using Wellezo.Poker.Navigation;

namespace Wellezo.Poker.UI.Screens
{
	public class TableInviteButton : Behavior
	{
		private const string tableInvitePopupName = "TableInvitePopup";
		public string tableInviteDestination;
        
		/// <summary>
		/// The button's destination shows the table invite popup.
		/// </summary>
		public void Start()
		{
			Service.Get<INavigationController>().AddDestination(tableInviteDestination, TableInvite);
		}

		public void OnDestroy()
		{
			Service.Get<INavigationController>().RemoveDestination(tableInviteDestination, TableInvite);
		}
        
		/// <summary>
		/// On release the friends' presence is loaded, then the destination is asked for with it.
		/// </summary>
		public void OnPress(bool isDown)
		{
			if (!isDown)
			{
				Wellezo.Casino.CasinoApp.Instance.features.Request(FriendPresenceFeature.Name, OnFriendPresenceLoaded);
			}
		}
        
		private void OnFriendPresenceLoaded (Wellezo.Casino.FeatureFramework.Feature feature, string name, bool successful)
		{
			if (successful)
			{
				Service.Get<INavigationController>().NavigateTo(tableInviteDestination, feature);
			}
		}

		/// <summary>
		/// Shows the table invite popup; its invite button invites each friend online to the user's table.
		/// </summary>
		public static void TableInvite(string destination, object data)
		{
			FriendPresenceFeature presence = (FriendPresenceFeature)data;
			PopupFactory.Instance.CreatePopup(tableInvitePopupName, popup =>
				popup.GetComponentInChildren<TableInvitePopup>().buttonClicked += (sender, button, index) =>
				{
					foreach (FriendContainer friend in presence.friends)
					{
						if (friend.zoomFriendData != null && friend.zoomFriendData.isOnline)
						{
							presence.InviteFriend(friend.zid.stringValue);
						}
					}
					sender.Dismiss();
				});
		}
	}
}
