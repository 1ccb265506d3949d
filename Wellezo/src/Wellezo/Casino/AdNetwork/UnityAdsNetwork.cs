/*
 * Stand-in for the Unity Ads rewarded-video network (an ad service, not rebuilt here): it keeps the zone
 * its configuration names and never has an ad to show, as a service that is not reachable would. The
 * availability is reported as none when it is initialized, and a video asked for finishes unshown.
 */
using Wellezo.Casino.Utility;

namespace Wellezo.Casino.AdNetwork
{
	public class UnityAdsNetwork : AdNetwork
	{
		private const string ZoneIdKey = "zoneId";

		private readonly string zoneId;

		public UnityAdsNetwork(CheckableDictionary configuration)
		{
			this.zoneId = configuration == null ? null : configuration.GetValueOrDefault<string>(ZoneIdKey);
		}

		public override void Initialize()
		{
			AdNetwork.TrackAdQuerySent();
			AdNetwork.TrackAdQueryFailed();
			this.AdAvailabilityChanged(false, this.zoneId);
		}

		public override bool IsV4VCVideoAvailable()
		{
			return false;
		}

		public override void ShowVideo(bool showAdNetworkResultPopup)
		{
			this.VideoFinished(false);
		}
	}
}
