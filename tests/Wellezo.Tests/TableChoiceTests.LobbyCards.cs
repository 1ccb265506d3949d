using UnityEngine;
using GameServerStandIn;
using Wellezo.Casino;
using Wellezo.Casino.SmartLobby.UI;
using Wellezo.Poker;
using Wellezo.Poker.Features.Shootout;
using Wellezo.Poker.Features.SitNGo;
using Wellezo.Poker.Smartfox.States;
using Wellezo.Poker.UI;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity.JumpPoker;
using Xunit;

namespace Wellezo.Tests
{
	public partial class TableChoiceTests
	{
		/// <summary>A lobby card as the lobby's prefab holds it: shown or hidden by a lever check.</summary>
		private static T Card<T>(string lever) where T : SmartLobbyCard
		{
			GameObject holder = new GameObject();
			holder.SetActive(false);
			BooleanLeverCheck check = holder.AddComponent<BooleanLeverCheck>();
			check.leverName = lever;
			check.expectedValue = true;
			DependencyActivator activator = holder.AddComponent<DependencyActivator>();
			activator.dependency = check;
			T card = NGUITools.AddChild(holder).AddComponent<T>();
			activator.target = card.gameObject;
			holder.SetActive(true);
			return card;
		}

		[Fact]
		public void TheLobbyCardsShowByTheirLeversAndPlayOpensTheirGame()
		{
			new PokerRouter();
			CasinoApp.Instance.levers.Set("lobby.jump", "true");
			CasinoApp.Instance.levers.Set("lobby.sitngo", "true");
			CasinoApp.Instance.levers.Set("lobby.shootout", "false");
			JumpCard jump = Card<JumpCard>("lobby.jump");
			jump.buyInLabel = jump.gameObject.AddComponent<UILabel>();
			SitngoCard sitngo = Card<SitngoCard>("lobby.sitngo");
			ShootoutCard shootout = Card<ShootoutCard>("lobby.shootout");

			Assert.True(StandInPlayer.Run(() => CasinoApp.Instance.features.IsFeatureInitialized(JumpPokerFeature.Name)
				&& CasinoApp.Instance.features.IsFeatureInitialized(SitNGoFeature.Name), 10f));
			Assert.True(jump.gameObject.activeSelf && sitngo.gameObject.activeSelf);
			Assert.False(shootout.gameObject.activeSelf);
			Assert.Equal("$2,000", jump.buyInLabel.text);

			jump.OnPlayPressed();
			Assert.True(StandInPlayer.Run(() => session.stateMachine.currentState is AtTableState && MyRoom() != null, 10f));
			Assert.Equal(GameServer.JumpGameType, MyRoom().gameType);
		}
	}
}
