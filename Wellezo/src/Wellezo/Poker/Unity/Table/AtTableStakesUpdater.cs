/*
 * A table Behavior whose one Unity hook is Start, which runs before its first frame.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Table;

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
