/*
 * A button that logs its action by name and then carries out its BetAction on release;
 * ConfirmActionButton overrides OnPress.
 */
using Wellezo.Casino.Unity;
using Wellezo.Core.Util;

namespace Wellezo.Poker.UI.Screens
{
    public class BetActionButton : Behavior
    {
        public BetAction betAction;

        /// <summary>
        /// The button acts when it is let go.
        /// </summary>
        public virtual void OnPress(bool isDown)
        {
            if (!isDown)
            {
                this.ExecuteAction();
            }
        }

        public void ExecuteAction()
        {
            // Logging comes first, so the press is recorded even if the action then returns early.
            this.LogPress();
            this.betAction.ExecuteAction();
        }

        private void LogPress()
        {
            Log.Debug("BetActionButton", "{0} pressed: {1}", this.name, this.betAction.action);
        }
    }
}
