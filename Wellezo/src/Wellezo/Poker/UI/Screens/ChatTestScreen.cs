/*
 * Chat test screen registered under the screen name ChatTestScreen, the same string as its Name
 * constant. Its Start entry point has two inspector-assigned objects to work from: a chat UI
 * prefab and an anchor object.
 */
using UnityEngine;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;

namespace Wellezo.Poker.UI.Screens
{
    /// <summary>
    /// Screen class for testing Chat.
    /// </summary>
    [ScreenName("ChatTestScreen")]
    public class ChatTestScreen : CasinoScreen
    {
        /// <summary>
        /// The scene name.
        /// </summary>
        public const string Name = "ChatTestScreen";
        
        /// <summary>
        /// SerializeField lets the inspector assign this reference while the field stays private to
        /// the screen.
        /// </summary>
        [SerializeField]
        private GameObject chatUiAnchor;

        [SerializeField]
        private GameObject chatUiPrefab;

        /// <summary>
        /// Entry point for test screen.
        /// </summary>
        private void Start()
        {
        }
    }
}
