/*
 * Holds a call label and the last call amount for the bet controls.
 */
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens
{
    public class CallLabelUpdater : Behavior
    {
        public UILabel label;

        private long currentCallAmount;

        private void OnEnable()
        {
        }
    }
}
