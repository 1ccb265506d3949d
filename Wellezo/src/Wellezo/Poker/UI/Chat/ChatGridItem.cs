/*
 * One chat line whose label stays hidden from Awake until Set or SetMessage fills it in.
 */
using UnityEngine;

using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Chat
{
    public class ChatGridItem : Behavior
    {
        [SerializeField]
        private UILabel messageLabel;

        private void Awake()
        {
            NGUITools.SetActive(this.messageLabel.gameObject, false);
        }

        public void Set(string nameText, string messageText)
        {
            // NGUI color codes draw the name in red and the message in white.
            this.messageLabel.text = string.Format("[FF0000]{0}: [FFFFFF]{1}", nameText, messageText);
            NGUITools.SetActive(this.messageLabel.gameObject, true);
        }

        public void SetMessage(string messageText)
        {
            // Without a name, the whole line is white.
            this.messageLabel.text = string.Format("[FFFFFF]{0}", messageText);
            NGUITools.SetActive(this.messageLabel.gameObject, true);
        }
    }
}
