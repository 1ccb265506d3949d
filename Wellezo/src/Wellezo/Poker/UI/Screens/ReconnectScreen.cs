/*
 * A casino screen whose only member is its registered name, "ReconnectScreen".
 */
using Wellezo.Casino.Unity.UI;
using UnityEngine;

namespace Wellezo.Poker.UI.Screens
{
	[ScreenName (Name)]
	public class ReconnectScreen : CasinoScreen
	{
		public const string Name = "ReconnectScreen";
	}
}
