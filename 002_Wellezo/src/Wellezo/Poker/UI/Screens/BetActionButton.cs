using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens
{
    public class BetActionButton : Behavior
    {
        public BetAction betAction;

        public virtual void OnPress(bool isDown)
        {
        }

        public void ExecuteAction()
        {
        }

        private void LogPress()
        {
        }
    }
}
