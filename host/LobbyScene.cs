// The start (not part of the game): the lobby screen's smart lobby as its prefab would hold it, the Jump, Sit-n-Go
// and Shootout cards with their labels, its Get Chips button and its build label. The prefab is an engine asset and is not written;
// each card's own Start loads its feature, which registers the lobby's destinations with the router (jumpNow,
// FindSitNGoTournament, FindShootoutTournament, ...), and the button registers BuyPage.
using System;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.SmartLobby;
using Wellezo.Poker.Features.Shootout;
using Wellezo.Poker.Features.SitNGo;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity.JumpPoker;

namespace Host
{
	public class LobbyScene
	{
		public readonly JumpCard jump;
		public readonly SitngoCard sitngo;
		public readonly ShootoutCard shootout;
		public readonly UILabel buildLabel;

		public LobbyScene(GameObject lobby)
		{
			GameObject cards = NGUITools.AddChild(lobby);
			cards.AddComponent<FillSmartLobbyScript>();
			this.jump = NGUITools.AddChild(cards).AddComponent<JumpCard>();
			this.jump.buyInLabel = this.jump.gameObject.AddComponent<UILabel>();
			this.sitngo = NGUITools.AddChild(cards).AddComponent<SitngoCard>();
			this.sitngo.buyInAndFeeLabel = this.sitngo.gameObject.AddComponent<UILabel>();
			this.sitngo.firstPlaceRewardLabel = NGUITools.AddChild(this.sitngo.gameObject).AddComponent<UILabel>();
			this.shootout = NGUITools.AddChild(cards).AddComponent<ShootoutCard>();
			NGUITools.AddChild(lobby).AddComponent<GetChipsButton>();
			this.buildLabel = NGUITools.AddChild(lobby).AddComponent<UILabel>();
			this.buildLabel.gameObject.AddComponent<BuildVersionScript>();
		}

		/// <summary>Runs frames until the cards' features are loaded, then prints what the cards show.</summary>
		public void WaitForTheCards(float end)
		{
			StandInPlayer.Run(() => Array.TrueForAll(new[] { JumpPokerFeature.Name, SitNGoFeature.Name, ShootoutFeature.Name }, CasinoApp.Instance.features.IsFeatureInitialized),
				end - Time.realtimeSinceStartup);
			Console.WriteLine("[Host] Lobby cards: Jump buy-in {0}; Sit-n-Go fee {1}, first prize {2}", this.jump.buyInLabel.text, this.sitngo.buyInAndFeeLabel.text, this.sitngo.firstPlaceRewardLabel.text);
			Console.WriteLine("[Host] Build label: " + this.buildLabel.text);
		}
	}
}
