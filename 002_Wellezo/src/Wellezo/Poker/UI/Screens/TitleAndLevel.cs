using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Localization;
using UnityEngine;
using Wellezo.Poker.Auth;
using Wellezo.Casino.Auth;

namespace Wellezo.Poker.UI.Screens
{
	public class TitleAndLevel : Behavior
	{
		public UILabel titleAndLevel;
		private PokerUserData pokerUserData;

		public void Start()
		{
		}
        
		public void OnDestroy()
		{
		}

		public void OnLevelChanged(UserData userData, string propertyName, uint oldValue, uint newValue)
		{
		}

		private void SetTitleAndLevelText(uint level)
		{
		}
    }
}
