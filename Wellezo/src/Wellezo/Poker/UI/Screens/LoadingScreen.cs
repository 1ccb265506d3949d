/*
 * A casino screen registered under the name "LoadingScreen" through its ScreenName attribute.
 */
using Wellezo.Casino.Unity.Audio;
using Wellezo.Casino.Unity.UI;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	[ScreenName (Name)]
	public class LoadingScreen : CasinoScreen
	{
		public const string Name = "LoadingScreen";

		public void OnEnable()
		{
		}
	}
}
