/*
 * PlayNow registered as experiment variant 3, with no behavior of its own.
 */
using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Poker.Features.PlayNow.Unity.Variants
{
	[CasinoFeature(PlayNow.Name, 3)]
	public class PlayNowVariant3 : PlayNow
	{

	}
}
