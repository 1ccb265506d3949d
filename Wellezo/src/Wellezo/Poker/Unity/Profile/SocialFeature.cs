/*
 * The profile's social requests, reached as a service: its builder makes the like request (a like and
 * an unlike are one Ajax action, its act says which) and the buddy requests that the profile's like and
 * buddy buttons send.
 */
using System.Collections.Generic;
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Network;
using Wellezo.Poker.Features.Buddies;

namespace Wellezo.Poker.Unity.Profile
{
	public class SocialFeature
	{
		public readonly SocialFeatureBuilder socialFeatureBuilder = new SocialFeatureBuilder();
	}

	public class SocialFeatureBuilder
	{
		public LikeRequest BuildLikeRequest(string uid, string snid, string act)
		{
			return new LikeRequest(uid, snid, act);
		}

		public BuddyRequest BuildBuddyRequest(string zid, string playerName)
		{
			return new BuddyRequest(zid, playerName);
		}

		public RemoveBuddyRequest BuildRemoveBuddyRequest(string zid)
		{
			return new RemoveBuddyRequest(zid);
		}
	}

	/// <summary>
	/// Likes the player of this uid on its social network, or stops liking it (the act).
	/// </summary>
	public class LikeRequest : AjaxActionRequest
	{
		public const string Action = "likeUser";

		public LikeRequest(string uid, string snid, string act)
			: base(Action, new Dictionary<string, object> { { "uid", uid }, { "snid", snid }, { "act", act } })
		{
		}
	}

	/// <summary>
	/// Asks the player of this zid to be a buddy through the buddy request feature (the game server's
	/// add-buddy packet); the callback hears whether the feature was there to send it.
	/// </summary>
	public class BuddyRequest
	{
		private readonly string zid;
		private readonly string playerName;

		public BuddyRequest(string zid, string playerName)
		{
			this.zid = zid;
			this.playerName = playerName;
		}

		public void Send(FeatureInitializedHandler callback = null)
		{
			CasinoApp.Instance.features.Request<BuddyRequestFeature>(BuddyRequestFeature.Name, delegate(Feature feature, string name, bool successful)
			{
				if (successful)
				{
					((BuddyRequestFeature)feature).SendBuddyRequest(this.zid, this.playerName);
				}
				if (callback != null)
				{
					callback(feature, name, successful);
				}
			});
		}
	}

	/// <summary>
	/// Ends the buddyship with the player of this zid: the friend list's remove-buddy command, which
	/// names the buddy by its uid (the zid's number); the callback hears whether the back end did.
	/// </summary>
	public class RemoveBuddyRequest : FriendListCommands.RemoveBuddyRequest
	{
		public RemoveBuddyRequest(string zid) : base(null, ZidUtils.getLongForZidString(zid).ToUid())
		{
		}

		public void Send(FeatureInitializedHandler callback)
		{
			this.Send(null, response => callback(null, Action, true), response => callback(null, Action, false));
		}
	}
}
