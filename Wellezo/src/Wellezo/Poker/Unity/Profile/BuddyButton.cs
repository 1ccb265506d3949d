/*
 * A profile button that sends add-buddy and remove-buddy requests for one player, and hides itself
 * when it doesn't apply. Data binding hides it on the user's own profile, and a friend list result
 * hides it when the player is already a buddy. Each request first dispatches a click tracking
 * event. A successful request forces a friend list refresh and dispatches a cache-dirty event for
 * the player's zid.
 */
using UnityEngine;
using System.Collections.Generic;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Utility;
using Wellezo.Casino.Unity;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.FriendManagement;
using FeatureRequestHandler = Wellezo.Casino.FeatureFramework.FeatureInitializedHandler;
using FriendListResponse = Wellezo.Casino.FriendManagement.FriendListFeature;

namespace Wellezo.Poker.Unity.Profile
{
	public class BuddyButton : Behavior, Wellezo.Casino.Unity.DataBinding.IDictionaryDataBindingUpdater
	{
		/// <summary>
		/// The player id as a string, which the requests and the buddy checks both read; it has to
		/// be set before those run.
		/// </summary>
		private string _zid;
		private string _playerName;
		private Snid _snid;
		private Uid _uid;
		
		public string zid
		{
			set { _zid = value; }
		}

		public string playerName
		{
			set { _playerName = value; }
		}

		public Snid snid
		{
			set { _snid = value; }
		}

		public Uid  uid
		{
			set { _uid = value; }
		}

		void OnDestroy()
		{
			// Takes both result handlers off the event dispatcher when the button goes away.
			Service.Get<EventDispatcher>().RemoveListener<FeatureRequestHandler>(BuddyRequestFeatureLoaded);
			Service.Get<EventDispatcher>().RemoveListener<FeatureRequestHandler>(FriendListFeatureLoaded);
		}

		public void UpdateFromDictionary(CheckableDictionary dictionary)
		{
            // A missing or mistyped profileManaged entry gives an empty dictionary and therefore
            // uid 0, and that uid is then compared with the current user's.
            Uid profileUid = dictionary.EmptyIfTypeMismatch<CheckableDictionary>("profileManaged").GetValueOrDefault<long>("uid", 0).ToUid();
            // The button is hidden when the profile is the user's own.
            SetActive(!ProfileManager.IsOwnProfile(UserData.current.uid, profileUid));
        }

		public void SendAddBuddyRequest()
		{
			TrackClick(true);
			
			BuddyRequest buddyRequest = Service.Get<SocialFeature>().socialFeatureBuilder.BuildBuddyRequest(_zid, _playerName);
			// BuddyRequestFeatureLoaded handles the results of both add and remove requests.
			buddyRequest.Send(callback:BuddyRequestFeatureLoaded);
		}

		public void SendRemoveBuddyRequest()
		{
			TrackClick(false);
			
			RemoveBuddyRequest removeBuddyRequest = Service.Get<SocialFeature>().socialFeatureBuilder.BuildRemoveBuddyRequest(_zid);
			removeBuddyRequest.Send(callback:BuddyRequestFeatureLoaded);
		}

		private void BuddyRequestFeatureLoaded(Feature genericFeature, string name, bool successful)
		{
			// A failed request changes nothing.
			if(successful)
			{
				InvalidateCache(_zid);
				GoogleAnalytics.TrackEvent(VisualDesigner.EVENT_SOCIAL_COUNT, _zid, 0); // Google Analytics Tracking
            }
		}

		private void FriendListFeatureLoaded(Feature genericFeature, string name, bool successful)
		{
			if(successful)
			{
				FriendListResponse friendListResponse = (FriendListResponse)genericFeature;
				
				// Both the live and the offline lists are checked, each by the zid string and by
				// its numeric form from ZidUtils.
				bool isBuddy = BuddyUtils.ListContainsZid(friendListResponse.liveBuddies, _zid, ZidUtils.getLongForZidString(_zid))
							|| BuddyUtils.ListContainsZid(friendListResponse.offlineBuddies, _zid, ZidUtils.getLongForZidString(_zid));
				
				// Hides the button when the player is already a buddy and shows it otherwise.
				this.gameObject.SetActive(!isBuddy);
				
				// After a successful result the handler removes itself from the dispatcher; after
				// a failed one it stays registered.
				Service.Get<EventDispatcher>().RemoveListener<FeatureRequestHandler>(FriendListFeatureLoaded);
			}
		}

		private void InvalidateCache(string zidString)
		{
			// Forces a friend list refresh once GetSafe delivers the feature successfully, then
			// tells listeners to drop their cached data for this zid.
			FriendListFeature.GetSafe((feature, name, successful) => { if (successful) ((FriendListFeature)feature).UpdateFriendListForced(); });
			
			DirtyZidCacheEvent dirtyZidEvent = new DirtyZidCacheEvent(null, zidString);
			Service.Get<EventDispatcher>().DispatchEvent(dirtyZidEvent);
		}

		private void TrackClick(bool isAdding)
		{
			string button;
			
			if(isAdding)
			{
				// Add and remove clicks differ only in the button id that is sent.
				button = VisualDesigner.EVENT_BUDDY;
			}
			else
			{
				button = VisualDesigner.EVENT_UNBUDDY;
			}
			
			SnidForwardButtonTrackingEvent buddyButtonTrackingEvent = new SnidForwardButtonTrackingEvent(VisualDesigner.EVENT_BUTTON_CLICKED, button, this.gameObject.name, string.Empty);
			Service.Get<EventDispatcher>().DispatchEvent(buddyButtonTrackingEvent);
		}
	}
}
