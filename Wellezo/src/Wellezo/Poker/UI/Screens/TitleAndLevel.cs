/*
 * Keeps a label showing the user's title and level. Start reads the uint "level" property of the
 * app user's PokerUserData and listens for unsigned int property changes, updating the label only
 * when the changed property is the level. OnDestroy detaches the listener.
 */
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using UnityEngine;
using Wellezo.Poker.Auth;
using Wellezo.Casino.Auth;
using Wellezo.Casino;
using Wellezo.Casino.Localization;

namespace Wellezo.Poker.UI.Screens
{
	public class TitleAndLevel : Behavior
	{
		public UILabel titleAndLevel;
		private PokerUserData pokerUserData;

		private const string LevelPropertyName = "level";
		private const string TitleAndLevelKey = "lobby.titleAndLevel";

		public void Start()
		{
			pokerUserData = CasinoApp.Instance.user.userData as PokerUserData;
			if (pokerUserData != null)
			{
				pokerUserData.UnsignedIntInfoChanged += OnLevelChanged;
				SetTitleAndLevelText(pokerUserData.GetUnsignedIntProperty(LevelPropertyName));
			}
		}
        
		public void OnDestroy()
		{
			if (pokerUserData != null)
			{
				pokerUserData.UnsignedIntInfoChanged -= OnLevelChanged;
			}
		}

		public void OnLevelChanged(UserData userData, string propertyName, uint oldValue, uint newValue)
		{
			if (propertyName == LevelPropertyName)
			{
				SetTitleAndLevelText(newValue);
			}
		}

		private void SetTitleAndLevelText(uint level)
		{
			// The level is passed as a parameter to the localized "lobby.titleAndLevel" string;
			// for example, level 12 fills that string's parameter with 12.
			titleAndLevel.text = LocalizationService.GetWithParams(TitleAndLevelKey, level);
		}
    }
}
