/*
 * Receives press events for an invite button.
 */
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens
{
    public class InviteScript : Behavior
    {
        private void OnPress(bool isDown)
        {
        }
    }
}
