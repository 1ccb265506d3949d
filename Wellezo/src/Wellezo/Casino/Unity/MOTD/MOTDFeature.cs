using Wellezo.Casino.FeatureFramework;
using Wellezo.Poker.Features.AdNetwork;

namespace Wellezo.Casino.Unity
{
	/// <summary>
	/// The message of the day's rewarded video feature: it loads the ad network feature, attaches its video to the
	/// MOTDController and tells its views (MOTDContext) the tracking phylum and the chips a view collects.
	/// </summary>
	[CasinoFeature(MOTDFeature.Name)]
	public class MOTDFeature : Feature
	{
		public const string Name = "RV_MOTD";

		protected override void Init()
		{
			CasinoApp.Instance.features.Request(AdNetworkFeature.Name, this.OnAdNetworkLoaded);
		}

		private void OnAdNetworkLoaded(Feature feature, string name, bool successful)
		{
			AdNetworkFeature network = feature as AdNetworkFeature;
			if (successful && network != null)
			{
				MOTDController.instance.rewardedVideo.Attach(network);
				this.context = new MOTDContext(Wellezo.Casino.AdNetwork.AdNetwork.DefaultZtrackPhylum, network.chipsPerView);
			}
			this.FinishInitialization(successful && network != null);
		}
	}

	/// <summary>
	/// What the rewarded-video feature tells its views: how it was reached (the tracking phylum) and its own values
	/// (the chips a watched video collects).
	/// </summary>
	public class MOTDContext
	{
		public readonly AccessingFeatureInfoContext accessingFeatureInfoContext;
		public readonly CustomFeatureInfoContext customFeatureInfoContext;

		public MOTDContext(string ztrackPhylum, int collectAmount)
		{
			this.accessingFeatureInfoContext = new AccessingFeatureInfoContext(ztrackPhylum);
			this.customFeatureInfoContext = new CustomFeatureInfoContext(collectAmount);
		}
	}

	public class AccessingFeatureInfoContext
	{
		private readonly string ztrackPhylum;

		public AccessingFeatureInfoContext(string ztrackPhylum)
		{
			this.ztrackPhylum = ztrackPhylum;
		}

		public bool getZtrackPhylum(out string phylum)
		{
			phylum = this.ztrackPhylum;
			return phylum != null;
		}
	}

	public class CustomFeatureInfoContext
	{
		private readonly int collectAmount;

		public CustomFeatureInfoContext(int collectAmount)
		{
			this.collectAmount = collectAmount;
		}

		public bool getCollectAmount(out int amount)
		{
			amount = this.collectAmount;
			return amount > 0;
		}
	}
}
