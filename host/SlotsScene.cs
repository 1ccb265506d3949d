// The start (not part of the game): the slots room's two scenes, the machine selector and a machine's level
// (Offline_Tweens), as they would hold their objects and prefabs (the symbol prefabs count what their object pool does with them). Scenes and prefabs are engine assets and are not
// written; this builds the components and references their inspector fields would hold, so that the game's own
// slots code runs on them. PlayOnce does what the player does there (--slots THEME, --spins N, --max-bet).
using System;
using System.Linq;
using UnityEngine;
using Wellezo.Casino.Poker.UI.Screens;
using Wellezo.Casino.Unity.ObjectPool;
using Wellezo.Poker.Slots.Common.Auth;
using Wellezo.Poker.Slots.Common.Model;
using Wellezo.Poker.Slots.Common.UI;
using Wellezo.Poker.Slots.Common.UI.States;
using Wellezo.Poker.Slots.Common.UI.Listeners;
using Wellezo.Poker.Slots.Common.UI.Screens;

namespace Host
{
	/// <summary>
	/// Builds what the selector's and the machine's scenes hold when the screen manager loads them (the
	/// engine's scenes and prefabs are not written): the card and pay line prefabs, the selector's grid, and
	/// the machine's slots UI with its pay lines, labels and buttons and its reel display. A root object with this
	/// component that outlives level loads builds each scene as it loads.
	/// </summary>
	public class SlotsScene : MonoBehaviour
	{
		public SlotMachineSelector selector;
		public GameObject machine;

		/// <summary>How many times the player taps spin (--spins N).</summary>
		public static int spins = 1;

		/// <summary>Whether the player first raises the bet with the bet button as far as it goes (--max-bet).</summary>
		public static bool maxBet;

		public static int Option(string[] args, int i)
		{
			if (args[i] == "--spins")
			{
				spins = int.Parse(args[++i]);
			}
			else
			{
				maxBet = true;
			}
			return i;
		}

		/// <summary>
		/// What the player does in the slots room: taps the lobby's slots card, chooses the machine of the theme on the
		/// selector, raises the bet with the bet button (--max-bet) and taps spin (--spins times); the machines, the reels'
		/// stops, the payout and the chips are printed, or the server's refusal of a spin.
		/// </summary>
		public static void PlayOnce(string theme, float end)
		{
			GameObject root = new GameObject("Slots scenes");
			DontDestroyOnLoad(root);
			SlotsScene scene = root.AddComponent<SlotsScene>();
			Console.WriteLine("[Host] Tap the lobby's slots card");
			new GameObject("CasinoSlotsCard").AddComponent<CasinoSlotsCard>().OnPlayPressed();
			SlotMachineSelectorCard[] cards = null;
			if (!StandInPlayer.Run(() => scene.selector != null && (cards = scene.selector.gridObject.GetComponentsInChildren<SlotMachineSelectorCard>()).Length > 0, end - Time.realtimeSinceStartup))
			{
				return;
			}
			Console.WriteLine("[Host] Machines: " + string.Join(", ", cards.Select(c => c.cardName + " (room " + c.roomId + ")")));
			SlotMachineSelectorCard card = cards.FirstOrDefault(c => c.cardName == theme);
			if (card == null)
			{
				return;
			}
			card.OnPlayPressed();
			SlotsUIFSMManager ui = null;
			if (!StandInPlayer.Run(() => scene.machine != null && (ui = scene.machine.GetComponentInChildren<SlotsUIFSMManager>()) != null && ui.slotsUIStateMachine != null
				&& ui.slotsUIStateMachine.currentState is SlotsUIReadyToSpinState, end - Time.realtimeSinceStartup))
			{
				return;
			}
			SlotMachineModel model = ui.slotsUIStateMachine.slotMachineModel;
			ReelSymbolContainer[] reels = scene.machine.GetComponentsInChildren<ReelSymbolContainer>(true);
			int stopped = 0;
			foreach (ReelSymbolContainer reel in reels)
			{
				reel.GetComponent<ReelSpinner>().OnReelStopped += spinner => stopped++;
			}
			if (maxBet)
			{
				SlotsIncreaseBetListener increase = scene.machine.GetComponentInChildren<SlotsIncreaseBetListener>();
				for (long bet = -1; bet != model.betModel.betAmount; )
				{
					bet = model.betModel.betAmount;
					increase.IncreaseBet();
				}
				Console.WriteLine("[Host] Bet raised with the bet button to {0}", model.betModel.betAmount);
			}
			string refusal = null;
			Application.logMessageReceived += (text, trace, type) => refusal = text.Contains("Spin refused") ? text : refusal;
			for (int spin = 1; spin <= spins && refusal == null; spin++)
			{
				stopped = 0;
				Console.WriteLine("[Host] Spin {0} at a bet of {1}; chips {2}", theme, model.betModel.betAmount, SlotsUserData.Instance.chips);
				ui.slotsUIStateMachine.SendSlotsEvent("DidInitiateSpin");
				if (!StandInPlayer.Run(() => refusal != null || stopped == reels.Length && ui.slotsUIStateMachine.currentState is SlotsUIReadyToSpinState, end - Time.realtimeSinceStartup))
				{
					return;
				}
				if (refusal != null)
				{
					Console.WriteLine("[Host] The server refused the spin ({0}); chips {1}", refusal, SlotsUserData.Instance.chips);
					return;
				}
				foreach (ReelSymbolContainer reel in reels)
				{
					Console.WriteLine("[Host] Reel {0} stopped at {1}: {2}", reel.reelId, model.spinResponse.reels[reel.reelId].position,
						string.Join(" ", reel.transform.Find("Win Buffer Container").GetComponentsInChildren<ReelSymbol>().Take(3).Select(symbol => symbol.symbolName)));
				}
				Console.WriteLine("[Host] Won {0}; chips {1}", model.winnings, SlotsUserData.Instance.chips);
			}
			string[] symbols = reels.SelectMany(reel => reel.GetComponentsInChildren<ReelSymbol>()).Select(symbol => symbol.name).Distinct().OrderBy(name => name).ToArray();
			Console.WriteLine("[Host] Symbol object pools: {0} hand-outs to the reels, {1} symbols on them after the spins; waiting in the pools: {2}", PooledSymbol.retrieved,
				reels.Sum(reel => reel.GetComponentsInChildren<ReelSymbol>(true).Length), string.Join(", ", symbols.Select(name => name + " " + PrefabPool.GetQueue(name).Count)));
		}

		/// <summary>On the symbol prefabs: counts the instances their object pool hands out.</summary>
		public class PooledSymbol : MonoBehaviour, IPoolable
		{
			public static int retrieved;

			public void OnRetrievedFromPool() { retrieved++; }
			public void OnReturnedToPool() { }
		}

		private void OnLevelWasLoaded(int level)
		{
			if (Application.loadedLevelName == SlotMachineSelectorScreen.Name)
			{
				foreach (string theme in new[] { "Caesar", "Gems" })
				{
					GameObject card = new GameObject(theme);
					card.AddComponent<SlotMachineSelectorCard>();
					StandInPlayer.AddAsset("Scripts/Slots/Common/UI/Prefabs/" + theme + "SlotMachineCard.prefab", card);
				}
				GameObject screen = new GameObject(SlotMachineSelectorScreen.Name);
				selector = screen.AddComponent<SlotMachineSelector>();
				selector.gridObject = NGUITools.AddChild(screen);
				selector.gridObject.AddComponent<UIGrid>();
				screen.AddComponent<SlotMachineSelectorScreen>();
			}
			else if (Application.loadedLevelName == "Offline_Tweens")
			{
				GameObject payLine = new GameObject("PayLine");
				payLine.AddComponent<ActivePayLine>();
				StandInPlayer.AddAsset("PayLine", payLine);
				machine = new GameObject(SlotMachineScreen.Name);
				GameObject ui = NGUITools.AddChild(machine);
				ui.AddComponent<PlayMakerFSM>();
				ui.AddComponent<SlotsUIFSMManager>().slotsUIConfig = ui.AddComponent<SlotsUIConfig>();
				ui.GetComponent<SlotsUIConfig>().machineConfig = new SlotsMachineConfig { spinDuration = 0.3f };
				GameObject lines = NGUITools.AddChild(ui);
				PayLineGenerator generator = lines.AddComponent<PayLineGenerator>();
				generator.nodePositions = lines.AddComponent<PayLineNodePositionCollection>();
				PayLineHandler handler = lines.AddComponent<PayLineHandler>();
				handler.fsm = lines.AddComponent<PlayMakerFSM>();
				handler.generator = generator;
				Label<SlotsWinningsAmountChangedListener>(ui);
				Label<SlotsBetAmountChangedListener>(ui);
				ui.AddComponent<SlotsIncreaseBetListener>();
				ui.AddComponent<SlotsDecreaseBetListener>();
				ui.AddComponent<ExitToSlotsLobby>();
				ui.AddComponent<SlotsBackButton>();
				machine.AddComponent<SlotMachineScreen>();
				Reels(machine);
			}
		}

		/// <summary>
		/// The machine's reel display: a reel container prefab of three reels, the reel and symbol prefabs (kept
		/// under an inactive holder, as prefabs are not in the scene).
		/// </summary>
		private static void Reels(GameObject machine)
		{
			GameObject prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);
			foreach (string name in new[] { "CHERRY", "BELL", "BAR", "SEVEN", "RUBY", "EMERALD", "DIAMOND" })
			{
				GameObject symbol = NGUITools.AddChild(prefabs);
				symbol.name = name;
				ReelSymbol reelSymbol = symbol.AddComponent<ReelSymbol>();
				reelSymbol.sprite = symbol.AddComponent<UISprite>();
				reelSymbol.sprite.spriteName = name;
				symbol.AddComponent<PooledSymbol>();
				StandInPlayer.AddAsset(name, symbol);
			}
			GameObject reel = NGUITools.AddChild(prefabs);
			reel.AddComponent<ReelSymbolContainer>().reelWidth = 100;
			reel.AddComponent<ReelSoundHandler>();
			reel.AddComponent<ReelSpinner>();
			StandInPlayer.AddAsset("Reel", reel);
			SlotsReelContainer container = NGUITools.AddChild(prefabs).AddComponent<SlotsReelContainer>();
			container.reelAssetPrefabName = "Reel";
			container.numReels = 3;
			container.reelVisibleCells = 3;
			container.idealSymbolHeight = 100;
			container.reelSpeed = 3000;
			StandInPlayer.AddAsset("ReelContainer", container.gameObject);
			GameObject display = new GameObject("Reels");
			display.SetActive(false);
			display.AddComponent<SlotsMachineInfoProvider>();
			display.AddComponent<SlotsGameDisplayAssets>().reelContainerPrefab = "ReelContainer";
			display.transform.parent = machine.transform;
			display.SetActive(true);
		}

		private static void Label<T>(GameObject parent) where T : SlotsLabelIncrementer
		{
			GameObject label = NGUITools.AddChild(parent);
			label.AddComponent<T>().label = label.AddComponent<UILabel>();
		}
	}
}
