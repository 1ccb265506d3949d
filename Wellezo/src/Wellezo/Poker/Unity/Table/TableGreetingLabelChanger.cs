/*
 * Table greeting receiver for one UILabel: display toggles the label's GameObject and the greeting
 * text goes straight into the label.
 */
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.Unity.Table
{
    public class TableGreetingLabelChanger : Behavior, ITableGreetingReceiver
    {
        public UILabel label;

        #region ITableGreetingReceiver Members

        public void DisplayTableGreetingText(bool displayed)
        {
            label.gameObject.SetActive(displayed);
        }

        public void SetTableGreetingText(string text)
        {
            label.text = text;
        }

        #endregion
    }
}
