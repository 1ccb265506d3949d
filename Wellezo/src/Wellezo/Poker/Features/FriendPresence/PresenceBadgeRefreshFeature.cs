using System.Collections.Generic;
using Wellezo.Casino;
using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.FeatureFramework;

namespace Wellezo.Poker.Features.FriendPresence
{
	/// <summary>
	/// The badge values of the friends' button by key (the unread private conversations, the tournaments), which
	/// the badges show.
	/// </summary>
	[PokerFeature(Name)]
	public class PresenceBadgeRefreshFeature : InstantFeature
	{
		public const string Name = "PresenceBadgeRefreshFeature";

		public delegate void ShowBadgeRefreshHandler();

		/// <summary>
		/// Raised when the badges have been shown, so that their counts start again.
		/// </summary>
		public event ShowBadgeRefreshHandler OnShowBadgeRefresh;

		private readonly Dictionary<string, string> badgeValues = new Dictionary<string, string>();

		public IDictionary<string, string> BadgeValues
		{
			get { return this.badgeValues; }
		}

		/// <summary>
		/// The feature, loaded on first use (it loads at once); null without the app.
		/// </summary>
		public static PresenceBadgeRefreshFeature GetFeatureInstance()
		{
			PresenceBadgeRefreshFeature instance = null;
			if (CasinoApp.Instance != null)
			{
				CasinoApp.Instance.features.GetFeatureSafe<PresenceBadgeRefreshFeature>((feature, name, successful) => instance = feature as PresenceBadgeRefreshFeature);
			}
			return instance;
		}

		public void UpdateBadgeValue(string badgeKey, string value)
		{
			this.badgeValues[badgeKey] = value;
		}

		protected override void Dispose(bool disposing)
		{
			this.OnShowBadgeRefresh = null;
		}
	}
}
