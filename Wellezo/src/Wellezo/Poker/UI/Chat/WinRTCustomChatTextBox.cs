/*
 * Chat text box component exposing a GUIStyle for its own display.
 */
using UnityEngine;
using Wellezo.Casino.Unity;

namespace Wellezo.Poker.UI.Chat
{
    public class WinRTCustomChatTextBox : Behavior
    {
        public GUIStyle customBoxStyle;
    }
}
