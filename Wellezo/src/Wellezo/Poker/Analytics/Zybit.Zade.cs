using Wellezo.Framework.ZTrack.Runtime;
using Wellezo.Poker.Features.Zade;

namespace Wellezo.Poker.Analytics
{
	public static partial class Zybit
	{
		/// <summary>The Zade ads' events, under the ad manager's ZTrack names.</summary>
		public static class ZadeBannerInterstitial
		{
			public const string k_zadeGenus = ZadeAdManager.ZtrackGenusClick;

			public static class WaitingPage
			{
				/// <summary>A banner (or popup dialog) of the interstitial, clicked (or viewed).</summary>
				public static ZTrackEvent ClickBanner(bool banner, bool clicked)
				{
					return new ZTrackEvent(ZadeAdManager.ZtrackCounterZadeFlow, banner ? ZadeAdManager.ZtrackKingdomZadeMarketingBanner : ZadeAdManager.ZtrackKingdomZadePopupDialog,
						ZadeAdManager.ZtrackPhylumZadeInterstitial, ZadeAdManager.ZtrackClassZade, null, clicked ? ZadeAdManager.ZtrackGenusClick : ZadeAdManager.ZtrackGenusView);
				}
			}
		}
	}
}
