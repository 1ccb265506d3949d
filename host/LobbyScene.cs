// The start (not part of the game): the lobby screen's smart lobby as its prefab would hold it, the Jump, Sit-n-Go
// and Shootout cards with their labels, its Get Chips, Feedback, Settings and More Games buttons, its build label, its title and level label, its idle timer (which loads the messaging manager,
// whose messages show through the popup layer) and the check that loads the local notifications feature. The prefab is an engine asset and
// is not written; each card's own Start loads its feature, which registers the lobby's destinations with the router
// (jumpNow, FindSitNGoTournament, FindShootoutTournament, ...), the Get Chips button registers BuyPage (and BuyPageNoCustomizedSale), the Feedback
// button Feedback, the Settings button SettingsMenu, and the More Games button loads the Zade ad manager. Play presses a card's play button. The leagues
// button (LeaguesScene) registers LeaguesCreateLeagueboard. The lobby is built each time the lobby screen shows
// (BuildWhenShown), and the Get Chips button's Free, New and Sale pills are printed each time they change.
using System;
using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.SmartLobby;
using Wellezo.Casino.SmartLobby.UI;
using Wellezo.Poker.Features.LocalNotifs;
using Wellezo.Poker.Features.Shootout;
using Wellezo.Poker.Features.SitNGo;
using Wellezo.Poker.Features.Zade;
using Wellezo.Poker.Unity.Zade;
using Wellezo.Poker.UI;
using Wellezo.Poker.UI.Messaging;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.Table;
using Wellezo.Poker.Unity.JumpPoker;

namespace Host
{
	public class LobbyScene
	{
		public readonly JumpCard jump;
		public readonly SitngoCard sitngo;
		public readonly ShootoutCard shootout;
		public readonly UILabel buildLabel;
		public readonly TitleAndLevel titleAndLevel;
		public readonly MoreGamesButton moreGames;
		public readonly GetChipsButton getChips;

		/// <summary>The lobby built on the lobby screen that shows last; null until one shows.</summary>
		public static LobbyScene current;

		/// <summary>On a root that outlives level loads: builds the lobby on each new lobby screen once it shows, and prints the Get Chips pills when they change.</summary>
		private class Builder : MonoBehaviour
		{
			public bool closeShootoutStatus;
			private ShootoutPopup closedStatus;
			private GameObject built;
			private string pills;

			private void Update()
			{
				LobbyScreen screen = UnityEngine.Object.FindObjectOfType<LobbyScreen>();
				if (screen != null && screen.gameObject != this.built && Program.ScreenShown(LobbyScreen.Name))
				{
					this.built = screen.gameObject;
					current = new LobbyScene(this.built);
				}
				ShootoutPopup status = this.closeShootoutStatus && current != null ? UnityEngine.Object.FindObjectOfType<ShootoutPopup>() : null;
				if (status != null && status != this.closedStatus)
				{
					this.closedStatus = status;
					current.CloseShootoutStatus();
				}
				GetChipsButton button = current != null ? current.getChips : null;
				string shown = button == null ? null : string.Join(", ", new[] { button.pillFree, button.pillNew, button.pillSale }.Where(pill => pill.activeSelf).Select(pill => pill.name));
				if (button != null && shown != this.pills)
				{
					this.pills = shown;
					Console.WriteLine("[Host] Get Chips pills: " + (shown.Length > 0 ? shown : "none"));
				}
			}
		}

		/// <summary>Builds the lobby each time it shows; the player closes the shootout's status popup once it shows, unless it is to play the shootout.</summary>
		public static void BuildWhenShown(bool closeShootoutStatus)
		{
			Builder builder = new GameObject("Lobby scene builder").AddComponent<Builder>();
			builder.closeShootoutStatus = closeShootoutStatus;
			UnityEngine.Object.DontDestroyOnLoad(builder.gameObject);
		}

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
			GameObject getChips = NGUITools.AddChild(lobby);
			getChips.SetActive(false);
			this.getChips = getChips.AddComponent<GetChipsButton>();
			this.getChips.pillFree = Pill(getChips, "Free");
			this.getChips.pillNew = Pill(getChips, "New");
			this.getChips.pillSale = Pill(getChips, "Sale");
			getChips.SetActive(true);
			NGUITools.AddChild(lobby).AddComponent<FeedbackButton>();
			NGUITools.AddChild(lobby).AddComponent<LobbyIdleTimer>();
			NGUITools.AddChild(lobby).AddComponent<SettingsButton>();
			GameObject moreGames = NGUITools.AddChild(lobby);
			moreGames.SetActive(false);
			this.moreGames = moreGames.AddComponent<MoreGamesButton>();
			this.moreGames.button = NGUITools.AddChild(moreGames);
			moreGames.SetActive(true);
			GameObject localNotifs = NGUITools.AddChild(lobby);
			localNotifs.SetActive(false);
			localNotifs.AddComponent<FeatureDependencyCheck>().featureName = LocalNotifFeature.Name;
			localNotifs.SetActive(true);
			LeaguesScene.AddTo(lobby);
			this.buildLabel = NGUITools.AddChild(lobby).AddComponent<UILabel>();
			this.buildLabel.gameObject.AddComponent<BuildVersionScript>();
			this.titleAndLevel = NGUITools.AddChild(lobby).AddComponent<TitleAndLevel>();
			this.titleAndLevel.titleAndLevel = this.titleAndLevel.gameObject.AddComponent<UILabel>();
		}

		private static GameObject Pill(GameObject button, string name)
		{
			GameObject pill = NGUITools.AddChild(button);
			pill.name = name;
			pill.SetActive(false);
			return pill;
		}

		/// <summary>Runs frames until the cards' features are loaded, then prints what the cards show.</summary>
		public void WaitForTheCards(float end)
		{
			StandInPlayer.Run(() => Array.TrueForAll(new[] { JumpPokerFeature.Name, SitNGoFeature.Name, ShootoutFeature.Name, ZadeAdManager.Name }, CasinoApp.Instance.features.IsFeatureInitialized),
				end - Time.realtimeSinceStartup);
			Console.WriteLine("[Host] Lobby cards: Jump buy-in {0}; Sit-n-Go fee {1}, first prize {2}; More Games button {3}", this.jump.buyInLabel.text, this.sitngo.buyInAndFeeLabel.text,
				this.sitngo.firstPlaceRewardLabel.text, this.moreGames.button.activeSelf ? "shown" : "hidden (no ad)");
			Console.WriteLine("[Host] Build label: " + this.buildLabel.text);
			Console.WriteLine("[Host] Title and level: " + this.titleAndLevel.titleAndLevel.text);
		}

		/// <summary>Closes the shootout's status popup (opened as its feature loaded), as a player going elsewhere does.</summary>
		public void CloseShootoutStatus()
		{
			ShootoutPopup status = UnityEngine.Object.FindObjectOfType<ShootoutPopup>();
			if (status != null)
			{
				Console.WriteLine("[Host] Close the shootout status popup");
				status.OnCancelClick();
			}
		}

		/// <summary>Presses the play button of the card: jump, sitngo or shootout.</summary>
		public void Play(string card)
		{
			Console.WriteLine("[Host] Press the {0} card's play button", card);
			(card == "jump" ? this.jump : card == "sitngo" ? this.sitngo : (SmartLobbyCard)this.shootout).OnPlayPressed();
			if (card != "shootout")
			{
				return;
			}
			// The shootout asks the game server for the player's standing; the status popup (shown as the feature
			// loaded) plays it with its Play Now.
			ShootoutFeature feature = CasinoApp.Instance.features.GetFeature<ShootoutFeature>();
			StandInPlayer.Run(null, 1f);
			Console.WriteLine("[Host] Shootout standing from the game server: round {0}, playing now: {1}", feature.shootoutConfig.userConfig.currentRound, feature.shootoutConfig.userConfig.isCurrentlyPlaying);
			ShootoutPopup status = UnityEngine.Object.FindObjectOfType<ShootoutPopup>();
			if (status != null)
			{
				Console.WriteLine("[Host] Press the shootout status popup's Play Now");
				status.OnPlayNow();
				if (StandInPlayer.Run(() => PokerTableFeature.CurrentTable != null, 10f))
				{
					feature.RequestUserInformation();
					StandInPlayer.Run(null, 1f);
					Console.WriteLine("[Host] At the shootout's table: round {0}, playing now: {1}", feature.shootoutConfig.userConfig.currentRound, feature.shootoutConfig.userConfig.isCurrentlyPlaying);
				}
			}
		}
	}
}
