using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Features.FriendPresence;

namespace Wellezo.Poker.Unity.FriendPresence
{
	/// <summary>
	/// The friends' banners follow the presence feature's news once private chat is loaded; closing one lets go of
	/// the live-join banner.
	/// </summary>
	public partial class FriendPresence
	{
		private void TablePrivateChatGetLoadCallback(Feature feature, string name, bool successful)
		{
			FriendPresenceFeature friendPresence = CasinoApp.Instance.features.GetFeature<FriendPresenceFeature>();
			if (friendPresence == null || this == null)
			{
				return;
			}
			friendPresence.BuddyCameOnline += OnZoomMessage;
			friendPresence.ActiveFriendSitDown += OnZoomMessage;
			friendPresence.ActiveFriendSpectating += OnZoomMessage;
			friendPresence.FriendSitOutOrAway += OnZoomMessage;
		}

		private void HandleBannerClose()
		{
			if (this.liveJoinPopup != null)
			{
				this.liveJoinPopup.Dismiss();
				this.liveJoinPopup = null;
			}
		}
	}
}
