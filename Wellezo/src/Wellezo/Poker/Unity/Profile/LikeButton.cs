/*
 * Drives a profile like/unlike button: incoming profile data decides whether the button is active,
 * and each press sends a like or unlike request through the social feature, dispatching a tracking
 * event before the request and a cache event after it. uid and snid must be assigned first, since
 * the update and send methods read them.
 */
using UnityEngine;
using System.Collections.Generic;
using Wellezo.Casino.Utility;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Auth;

namespace Wellezo.Poker.Unity.Profile
{
	public class LikeButton : Behavior, Wellezo.Casino.Unity.DataBinding.IDictionaryDataBindingUpdater
	{
		
		private Uid _uid;
		
		public Uid uid
		{
			set { _uid = value; }
		}

        private Snid _snid;
        public Snid snid
        {
            set { _snid = value; }
        }
		
		public void UpdateFromDictionary(CheckableDictionary dictionary)
		{
			CheckableList likesList = dictionary.EmptyIfTypeMismatch<CheckableDictionary>("status").GetValueOrDefault<CheckableList>("like");
			// The button is active when the like list is absent or holds no entry whose "from"
			// matches this uid.
			isActive = (likesList == null || !likesList.Contains(_uid.stringValue, "from"));
		}

		public void SendLikeRequest()
		{
            TrackClick(true);

            LikeRequest likeRequest = Service.Get<SocialFeature>().socialFeatureBuilder.BuildLikeRequest(_uid.stringValue, _snid.stringValue, VisualDesigner.LIKE_ACT);
            likeRequest.Send();

            // Once the request is sent, a dirty-cache event keyed by this uid is dispatched so the
            // cached data for that uid is flagged.
            InvalidateCache();
        }
		
		public void SendUnlikeRequest()
		{
			TrackClick(false);

            LikeRequest likeRequest = Service.Get<SocialFeature>().socialFeatureBuilder.BuildLikeRequest(_uid.stringValue, _snid.stringValue, VisualDesigner.UNLIKE_ACT);
            likeRequest.Send();

			InvalidateCache();
		}

		private void InvalidateCache()
		{
			DirtyZidCacheEvent dirtyZidEvent = new DirtyZidCacheEvent(null, _uid.ToString());
			Service.Get<EventDispatcher>().DispatchEvent(dirtyZidEvent);
		}

		private void TrackClick(bool isLiking)
		{
			string buttonName = isLiking ? VisualDesigner.EVENT_LIKE : VisualDesigner.EVENT_UNLIKE;
			
			// Like and unlike clicks differ only in the button name passed here.
			SnidForwardButtonTrackingEvent profileLikeButtonTrackingEvent = new SnidForwardButtonTrackingEvent(VisualDesigner.EVENT_BUTTON_CLICKED, buttonName, VisualDesigner.EVENT_PROFILE_BUTTON, string.Empty);
			Service.Get<EventDispatcher>().DispatchEvent(profileLikeButtonTrackingEvent);
		}
	}
}
