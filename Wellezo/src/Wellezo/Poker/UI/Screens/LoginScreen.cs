using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	[ScreenName (Name)]
	public class LoginScreen : CasinoScreen
	{
		public const string Name = "LoginScreen";
        
		// Update is called once per frame
		private void Update ()
		{
		}
	}
}
