/*
 * PlayNow registered as experiment variant 4, with no behavior of its own.
 */
using Wellezo.Casino.FeatureFramework;

namespace Wellezo.Poker.Features.PlayNow.Unity.Variants
{
	[CasinoFeature(PlayNow.Name, 4)]
	public class PlayNowVariant4 : PlayNow
	{

	}
}
