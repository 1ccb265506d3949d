/*
 * Cell in the friend presence list. UpdateFromDictionary fills it from a row dictionary keyed by
 * FriendPresenceDataSource constants. The invite button dims its icon and label, logs an invite
 * event for the friend and restores the colors after five seconds.
 */
using UnityEngine;
using Wellezo.Casino.Unity.Utility;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.Colors.Accessors;
using Unity.ZTools.Analytics;
using Wellezo.Casino;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Casino.Utility;

namespace Wellezo.Poker.Unity.FriendPresence
{
	public class FriendPresenceCellController : Behavior, Wellezo.Casino.Unity.DataBinding.IDictionaryDataBindingUpdater
	{
        public UIButton inviteButton;
		public UIButton joinButton;
		public UILabel inviteButtonLabel;
		public UILabel joinButtonLabel;
		public UILabel stakesLabel;
		public UISprite inviteIconSprite;
		public UISprite joinIconSprite;
		public GameObject isOnlineIndicator;
		/// <summary>
		/// Holds the row's SnUid value, which is sent as the zid of the invite event.
		/// </summary>
		string zid;

		public void OnInviteButtonPressed()
		{
			inviteIconSprite.color = GraphicsManager.GetColor(ColorKey.NotYet.ToString());
			inviteButtonLabel.color = GraphicsManager.GetColor(ColorKey.NotYet.ToString());
			
			// Scheduled by name through Unity's Invoke, so this string must match the method name.
			this.Invoke("ReenableInviteButton", 5);

			ZTrackCall ztrack = new ZTrackCall();
			ztrack.counter = Analytics.GTFN.Social.ToString().ToLower();
			ztrack.kingdom = Analytics.Kingdom.Live;
			ztrack.phylum = Analytics.Phylum.FriendList;
			ztrack.zid = zid;
			ztrack.genus = Analytics.Genus.Invite.ToString().ToLower();
			ztrack.order = Analytics.Order.Transaction;
			ZTracking.GameLogger.LogZTrackCall(ztrack);
		}

		private void ReenableInviteButton()
		{
			inviteIconSprite.color = GraphicsManager.GetColor(ColorKey.WhileSending.ToString());
			inviteButtonLabel.color = GraphicsManager.GetColor(ColorKey.WhileSending.ToString());
		}

		/// <summary>
		/// The casts require string values for SnUid, name and stakes and a bool for isOnline. Both
		/// buttons show the same name.
		/// </summary>
		public void UpdateFromDictionary(CheckableDictionary dic)
		{
			zid = (string)dic[FriendPresenceDataSource.SnUidKey];
			inviteButtonLabel.text = (string)dic[FriendPresenceDataSource.NameKey];    
			joinButtonLabel.text = (string)dic[FriendPresenceDataSource.NameKey];
			stakesLabel.text = (string)dic [FriendPresenceDataSource.TableStakesKey];
			
			//set the online indicator 
			if(isOnlineIndicator != null)
				isOnlineIndicator.SetActive((bool)dic[FriendPresenceDataSource.IsOnlineKey]);
			
			//set colors
			ColorControls();
		}
		
		/// <summary>
		/// Skipped while no GraphicsManager exists; otherwise both icons take the WhileSending
		/// color.
		/// </summary>
		private void ColorControls()
		{
			if(Wellezo.Casino.Unity.Utility.GraphicsManager.Instance == null)
				return;
			
			inviteIconSprite.color = GraphicsManager.GetColor(ColorKey.WhileSending.ToString());
			joinIconSprite.color = Wellezo.Casino.Unity.Utility.GraphicsManager.GetColor(ColorKey.WhileSending.ToString());
		}
	}
}
