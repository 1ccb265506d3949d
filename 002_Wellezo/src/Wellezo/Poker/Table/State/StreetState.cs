using Wellezo.Casino.Platform.SmartFox;
using Wellezo.Core.Util;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity;
using Wellezo.Poker.Unity.Playmaker;

namespace Wellezo.Poker.Table.State
{
	public class StreetState : BettingRoundState
	{
		public new const string Name = "StreetState";
	}
}
