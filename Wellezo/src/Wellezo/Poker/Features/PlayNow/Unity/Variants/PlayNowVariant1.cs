/*
 * PlayNow registered as experiment variant 1, with no behavior of its own.
 */
using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Poker.Features.PlayNow.Unity.Variants
{
	[CasinoFeature(PlayNow.Name, 1)]
	public class PlayNowVariant1 : PlayNow
	{

	}
}
