using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Features.PlayerProgression.Stakes;
using Wellezo.Poker.Features.PlayerProgression.Stakes.TableConfig;
using Wellezo.Poker.Table;
using Wellezo.Poker.Unity.UI.RefreshableContent;
using Wellezo.Poker.Util;

namespace Wellezo.Poker.Unity.Table
{
    public class AtTableStakesUpdater : Behavior
    {
        public AtTableStakesUpdater()
        {
        }

        private void Start()
        {
        }
    }
}
