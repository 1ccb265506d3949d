/*
 * On each enable, hides the dealer chat when the chat greetings preference is off, treating a
 * missing preference as on. It never shows the chat again.
 */
using UnityEngine;

using Wellezo.Casino.GamePreferences;
using Wellezo.Casino.Unity;

using Wellezo.Poker.Controllers.PokerWebApi.Responses.GamePreferences;

namespace Wellezo.Poker.UI.Chat
{
    public class DisableDealerChat : Behavior
    {

        public GameObject dealerChat;

        public void OnEnable()
        {
            if (GamePreferencesManager.Instance.GetPreferenceValueWithDefault<bool>(PokerGamePreference.ChatGreetings, true) == false)
            {
                dealerChat.SetActiveRecursively(false);
            }
        }
    }
}
