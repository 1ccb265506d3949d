/*
 * Chat panel title. Only its label text can be changed from code, while the title and line sprites
 * are just serialized references.
 */
using UnityEngine;

using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Chat
{
    public class ChatTitle : Behavior
    {
        [SerializeField]
        private UISprite titleSprite;
        
        [SerializeField]
        private UILabel titleLabel;

        [SerializeField]
        private UISprite lineSprite;

        public void SetTitleText(string titleText)
        {
            titleLabel.text = titleText;
        }
    }
}
