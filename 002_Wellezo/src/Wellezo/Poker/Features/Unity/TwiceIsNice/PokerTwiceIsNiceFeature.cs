using Wellezo.Casino.Payments;
using Wellezo.Casino.Unity;
using Wellezo.Poker.FeatureFramework;
using Wellezo.Dravalin.Service.Dlc;

namespace Wellezo.Poker.Features.Unity.TwiceIsNice
{
    [PokerFeature("TwiceIsNice")]
    public class PokerTwiceIsNiceFeature : TwiceIsNiceFeature
    {
    }
}
