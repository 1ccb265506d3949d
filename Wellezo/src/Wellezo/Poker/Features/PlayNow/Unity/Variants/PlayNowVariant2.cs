/*
 * PlayNow registered as experiment variant 2, with no behavior of its own.
 */
using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Poker.Features.PlayNow.Unity.Variants
{
	[CasinoFeature(PlayNow.Name, 2)]
	public class PlayNowVariant2 : PlayNow
	{

	}
}
