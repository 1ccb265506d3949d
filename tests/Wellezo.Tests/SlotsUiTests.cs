using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Wellezo.Casino.Poker.UI.Screens;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker;
using Wellezo.Poker.Slots.Common.Auth;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Poker.Slots.Common.UI;
using Wellezo.Poker.Slots.Common.UI.Listeners;
using Wellezo.Poker.Slots.Common.UI.Screens;
using Wellezo.Poker.Slots.Common.UI.States;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The slots screens as the player uses them: the selector's cards, the machine they open, a spin through the
	/// UI states, the bet buttons and the ways back.
	/// </summary>
	public partial class SlotsTests
	{
		private Host.SlotsScene scenes;

		/// <summary>
		/// Shows the machine selector the way the lobby's slots card does, waits for its cards, and opens the machine of
		/// the card of the given theme; returns the machine's UI once its game is joined and it is ready.
		/// </summary>
		private SlotsUIFSMManager OpenMachine(string theme)
		{
			if (scenes == null)
			{
				Assert.NotNull(PokerRouter.Instance);
				GameObject root = new GameObject("Slots scenes");
				Object.DontDestroyOnLoad(root);
				scenes = root.AddComponent<Host.SlotsScene>();
			}
			ScreenManager screens = ScreenManager.Instance;
			new GameObject("CasinoSlotsCard").AddComponent<CasinoSlotsCard>().OnPlayPressed();
			List<SlotMachineSelectorCard> cards = null;
			Assert.True(StandInPlayer.Run(() => (cards = scenes.selector.gridObject.GetComponentsInChildren<SlotMachineSelectorCard>().ToList()).Count == 2, 10f), "no cards");
			Assert.Equal(new[] { "Caesar:100", "Gems:101" }, cards.Select(card => card.cardName + ":" + card.roomId));

			scenes.machine = null;
			cards.Single(card => card.cardName == theme).OnPlayPressed();
			SlotsUIFSMManager ui = null;
			Assert.True(StandInPlayer.Run(() => !screens.isScreenLoading && scenes.machine != null
				&& (ui = scenes.machine.GetComponentInChildren<SlotsUIFSMManager>()) != null && ui.slotsUIStateMachine != null
				&& ui.slotsUIStateMachine.currentState is SlotsUIReadyToSpinState, 10f), "machine not ready");
			Assert.Equal(SlotMachineScreen.Name, screens.toScreen);
			return ui;
		}

		[Fact]
		public void TheSelectorsCardsOpenTheMachineOfTheirRoom()
		{
			SlotsUIFSMManager ui = OpenMachine("Gems");

			SlotMachineModel model = ui.slotsUIStateMachine.slotMachineModel;
			Assert.Equal(101, slots.roomId);
			Assert.Equal("Gems", model.currentMachineInfo.themeName);
			Assert.Equal("Gems", model.currentMachine);
			Assert.Equal(3, ui.GetComponentInChildren<PayLineGenerator>().payLines.Count);
			Assert.Equal("$1,000", ui.GetComponentInChildren<SlotsBetAmountChangedListener>().label.text);
		}

		[Fact]
		public void ASpinGoesThroughTheUiStatesAndShowsTheWinningLinesAndThePayout()
		{
			SlotsUIFSMManager ui = OpenMachine("Caesar");
			SlotsUIStateMachine machine = ui.slotsUIStateMachine;
			SlotMachineModel model = machine.slotMachineModel;
			IList<string> uiStates = ui.GetComponent<PlayMakerFSM>().Fsm.EventsSent;

			for (int spin = 0; spin < 40 && model.winnings == 0; spin++)
			{
				long chips = SlotsUserData.Instance.chips;
				int shown = uiStates.Count;
				// What the spin button's FSM sends on a tap.
				machine.SendSlotsEvent("DidInitiateSpin");
				Assert.True(StandInPlayer.Run(() => uiStates.Count > shown + 2 && uiStates.Last() == "ReadyToSpin", 10f), "the spin did not end: " + string.Join(",", uiStates));
				Assert.Equal(chips + model.winnings - 100, SlotsUserData.Instance.chips);
				string[] expected = model.winnings > 0
					? new[] { "SpinStarting", "Spinning", "SpinStopping", "Stopped", "PayingOut", "ReadyToSpin" }
					: new[] { "SpinStarting", "Spinning", "SpinStopping", "Stopped", "ReadyToSpin" };
				Assert.Equal(expected, uiStates.Skip(shown));
			}
			Assert.True(model.winnings > 0, "no winning spin");

			List<PayLine> payLines = ui.GetComponentInChildren<PayLineGenerator>().payLines;
			HashSet<int> paid = new HashSet<int>(model.spinResponse.payoutEntries.Select(entry => entry.matchDetails.lineId));
			Assert.True(StandInPlayer.Run(() => paid.All(line => payLines[line].model.isPayingOut), 5f), "winning lines not shown");
			Assert.All(Enumerable.Range(0, payLines.Count).Where(line => !paid.Contains(line)), line => Assert.False(payLines[line].model.isPayingOut));
			Assert.True(StandInPlayer.Run(() => ui.GetComponentInChildren<SlotsWinningsAmountChangedListener>().label.text == "$" + model.winnings.ToString("N0"), 5f), "payout not shown");
		}

		[Fact]
		public void TheBetButtonsStepTheBetAndTheBackButtonsLeaveTheMachine()
		{
			SlotsUIFSMManager ui = OpenMachine("Gems");
			UILabel bet = ui.GetComponentInChildren<SlotsBetAmountChangedListener>().label;

			ui.GetComponent<SlotsIncreaseBetListener>().IncreaseBet();
			Assert.True(StandInPlayer.Run(() => bet.text == "$2,500", 5f), "bet not raised");
			ui.GetComponent<SlotsDecreaseBetListener>().DecreaseBet();
			Assert.True(StandInPlayer.Run(() => bet.text == "$1,000", 5f), "bet not lowered");

			ScreenManager screens = ScreenManager.Instance;
			ui.SendMessage("OnPress", false);
			Assert.True(StandInPlayer.Run(() => !screens.isScreenLoading, 5f));
			Assert.Equal(SlotMachineSelectorScreen.Name, screens.toScreen);

			OpenMachine("Gems");
			SlotsBackButton back = scenes.machine.GetComponentInChildren<SlotsBackButton>();
			back.OnPress(true);
			back.OnPress(false);
			Assert.True(StandInPlayer.Run(() => !screens.isScreenLoading && screens.toScreen == "LobbyScreen", 5f), "not back in the lobby");
		}

		[Fact]
		public void TheReelsStopWhereTheSpinsAnswerSays()
		{
			SlotsUIFSMManager ui = OpenMachine("Caesar");
			SlotMachineModel model = ui.slotsUIStateMachine.slotMachineModel;
			ReelSymbolContainer[] reels = scenes.machine.GetComponentsInChildren<ReelSymbolContainer>(true);
			Assert.Equal(3, reels.Length);
			Assert.Contains(scenes.machine.GetComponentInChildren<SlotsMachineInfoProvider>().reelSymbolContainer, reels);
			int stopped = 0;
			foreach (ReelSymbolContainer reel in reels)
			{
				reel.GetComponent<ReelSpinner>().OnReelStopped += spinner => stopped++;
			}

			Host.SlotsScene.PooledSymbol.retrieved = 0;
			ui.slotsUIStateMachine.SendSlotsEvent("DidInitiateSpin");
			Assert.True(StandInPlayer.Run(() => stopped == 3, 10f), "the reels did not stop");
			foreach (ReelSymbolContainer reel in reels)
			{
				List<string> strip = model.currentMachineInfo.reels[reel.reelId].symbols;
				int stop = model.spinResponse.reels[reel.reelId].position;
				IEnumerable<string> shownSymbols = reel.transform.Find("Win Buffer Container").GetComponentsInChildren<ReelSymbol>().Select(symbol => symbol.symbolName).Take(3);
				Assert.Equal(Enumerable.Range(stop, 3).Select(cell => strip[cell % strip.Count]), shownSymbols);
			}
			// The symbols spun past went back to their object pools, which handed them out again or keep them.
			Assert.True(reels.Sum(reel => reel.GetComponentsInChildren<ReelSymbol>(true).Length) < Host.SlotsScene.PooledSymbol.retrieved, "no symbol went back to its pool");
		}

		[Fact]
		public void AMachineWhoseInfoComesAgainJoinsNoSecondGameAndItsSpinPlays()
		{
			SlotsUIFSMManager ui = OpenMachine("Caesar");
			SlotMachineModel model = ui.slotsUIStateMachine.slotMachineModel;
			int joins = 0;
			game.Log += line => { if (line.Contains(" plays Caesar as ")) joins++; };
			bool again = false;
			model.MachineTypeChanged += (oldInfo, newInfo) => again = true;
			// As when a table's screen came between the machine's load and the room's join: the machine's info answers again.
			model.SetMachineType("Caesar");
			Assert.True(StandInPlayer.Run(() => again, 10f), "no second answer");

			IList<string> uiStates = ui.GetComponent<PlayMakerFSM>().Fsm.EventsSent;
			int shown = uiStates.Count;
			ui.slotsUIStateMachine.SendSlotsEvent("DidInitiateSpin");
			Assert.True(StandInPlayer.Run(() => uiStates.Count > shown + 2 && uiStates.Last() == "ReadyToSpin", 10f), "the spin did not end: " + string.Join(",", uiStates));
			Assert.Equal(0, joins);
		}

		/// <summary>
		/// The lucky bonus paytable answers its title label (a LocalizeLabelFromDataSource) with the mega lucky
		/// bonus title while it shows the mega bonus, and with the plain one otherwise.
		/// </summary>
		[Fact]
		public void TheLuckyBonusPaytableTitleShowsWhichBonusItPays()
		{
			foreach (bool mega in new[] { true, false })
			{
				Wellezo.Poker.UI.Popups.LuckyBonusPaytable paytable = new GameObject("LuckyBonusPaytable").AddComponent<Wellezo.Poker.UI.Popups.LuckyBonusPaytable>();
				paytable.isMegaLuckyBonus = mega;
				GameObject title = new GameObject("Title");
				UILabel label = title.AddComponent<UILabel>();
				LocalizeLabelFromDataSource localize = title.AddComponent<LocalizeLabelFromDataSource>();
				localize.source = paytable;
				localize.key = "slots.payout.main_title";
				StandInPlayer.Frame();
				Assert.Equal(mega ? "slots.payout.mega_lucky_bonus" : "slots.payout.main_title", label.text);
			}
		}
	}
}
