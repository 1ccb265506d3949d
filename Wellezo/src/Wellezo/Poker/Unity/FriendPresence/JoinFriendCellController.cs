/*
 * Cell that joins a friend's table. Pressing it passes the friends table from the user's parsed
 * lobby info to TableJoinVerifyFeature, with both outcomes closing the top modal, then hides the
 * jumbotron when that is enabled. UpdateFromDictionary keeps the row's zid.
 */
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Unity.Utility;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Zoom;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Unity.Lobby.Popups;
using Wellezo.Poker.Unity.Modal;


namespace Wellezo.Poker.Unity.FriendPresence
{
	public class JoinFriendCellController : Behavior, Wellezo.Casino.Unity.DataBinding.IDictionaryDataBindingUpdater
	{
		string zid;

		public void OnJoinFriendPressed()
		{
			this.JoinFriend();
		}
		
		private void OnPopupCreated(GameObject popupGameObject)
		{
			// We don't need to do anything here.  Will leave this here in case this changes
		}

		private void JoinFriend()
		{
			// The table joined comes from the lobby info's FriendsTable, not from this cell's zid.
			SerializableDictionary joinIntoTable = LobbyInfo.Parse (CasinoApp.Instance.UserData.LobbyInfo).FriendsTable;
			// This cell's GameObject name is passed along with the table.
			TableJoinVerifyFeature.JoinTable (joinIntoTable, 
			                                  gameObject.name,
			                                  TableJoinVerifyFeature.CloseTopModal, 
			                                  TableJoinVerifyFeature.CloseTopModal);

			if (LibraryConfigFeature.Instance.EnableJumbotron) 
			{
				Jumbotron.Instance.HidePopup();
			}
		}

		public void UpdateFromDictionary(CheckableDictionary dic)
		{
			zid = (string)dic[FriendPresenceDataSource.ZidKey];
		}
	}
}
