/*
 * Base for back-menu scripts: declares an OnClick event and a virtual press handler that does
 * nothing here.
 */
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Screens
{
    public class BaseBackMenuScript : Behavior
    {
        public delegate void OnClickHandler();

        public event OnClickHandler OnClick;

        public virtual void OnPress(bool isDown)
        {
        }
    }
}
