// The start (not part of the game): the table screen's views as its prefabs would hold them. The prefabs are engine
// assets and are not written; this builds, in the fewest objects, the components and the references between them
// that the views' inspector fields would hold, so that the game's own view code runs on them.
using System.Reflection;
using UnityEngine;
using Wellezo.Poker.UI.Chat;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.UI.Screens;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.Unity.Table;
using Wellezo.Poker.Unity.Table.PlayerChiclet;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Unity.Table.TableGift;
using Wellezo.Poker.Player;
using Wellezo.Poker.Table;
using Wellezo.Poker.Table.State;
using Wellezo.Poker.Auth;
using Wellezo.Poker;

namespace Host
{
	public class TableScene
	{
		public readonly GameObject root;
		public readonly ChatWindowButton chatButton;
		public readonly PlayerChatWindow playerChat;
		public readonly DealerChatWindow dealerChat;
		public readonly DealerPuck dealerPuck;
		public readonly BetActionButton foldButton;
		public readonly BetActionButton callButton;
		public readonly BetActionButton raiseButton;
		public readonly HandStrengthMeterScript handStrengthMeter;
		public readonly PlayerChiclet[] chiclets = new PlayerChiclet[9];
		public readonly TimeoutWarningNotification timeoutWarning;
		public readonly GameObject betControls;
		public readonly ConfirmActionButton confirmButton;
		public readonly BetSliderMarkers sliderMarkers;
		public readonly BetSliderPotMarker potMarker;
		public readonly BetSliderAllInMarker allInMarker;
		public readonly BoundedSliderTracking betBubble;
		public readonly IdleBetActionCheckbox checkOrFoldBox;
		public readonly TableGiftsButton[] giftButtons = new TableGiftsButton[9];
		public readonly DealerScript dealer;

		/// <summary>--tip: the host taps the Tip The Dealer button once it shows; --all-in: it raises all in on each turn.</summary>
		public static bool tip, allIn;

		/// <summary>The views of the table screen on show (a reconnect loads the screen again: Open builds them anew).</summary>
		public static TableScene current;

		/// <summary>
		/// The views under the table screen's object (HoldemScreen adds the seat manager), or under one of their own
		/// with its seat manager when there is no screen.
		/// </summary>
		public TableScene(GameObject screen = null)
		{
			this.root = screen ?? new GameObject("HoldemScreen", typeof(SeatManager));
			GameObject anchor = NGUITools.AddChild(root);
			ChatWindowPopup popup = NGUITools.AddChild(anchor).AddComponent<ChatWindowPopup>();
			this.playerChat = ChatLog<PlayerChatWindow>(popup.gameObject);
			this.dealerChat = ChatLog<DealerChatWindow>(popup.gameObject);
			popup.gameObject.SetActive(false);
			this.chatButton = root.AddComponent<ChatWindowButton>();
			root.AddComponent<SitAtTableOnStart>();
			this.chatButton.windowAnchor = anchor;
			GameObject puck = NGUITools.AddChild(root);
			this.dealerPuck = puck.AddComponent<DealerPuck>();
			this.dealerPuck.fsm = puck.AddComponent<PlayMakerFSM>();
			this.foldButton = ActionButton(BetAction.Action.Fold);
			this.callButton = ActionButton(BetAction.Action.Call);
			this.raiseButton = ActionButton(BetAction.Action.Raise);
			GameObject meter = NGUITools.AddChild(root);
			this.handStrengthMeter = meter.AddComponent<HandStrengthMeterScript>();
			this.handStrengthMeter.fsm = meter.AddComponent<PlayMakerFSM>();
			this.handStrengthMeter.hsmSlider = meter.AddComponent<UISlider>();
			this.handStrengthMeter.HsmBar = NGUITools.AddChild(meter);
			NGUITools.AddChild(this.handStrengthMeter.HsmBar).AddComponent<UISprite>();
			this.timeoutWarning = NGUITools.AddChild(root).AddComponent<TimeoutWarningNotification>();
			Field(this.timeoutWarning, "timeoutWarningPopupName", "TimeoutWarningBanner");
			Field(this.timeoutWarning, "timeoutWarningMultipleTurnsLeftKey", "table.timeoutwarning.turnsleft");
			Field(this.timeoutWarning, "timeoutWarningOneTurnLeftKey", "table.timeoutwarning.oneturnleft");
			Field(this.timeoutWarning, "timeoutWarningRemovedKey", "table.timeoutwarning.removed");
			GameObject banner = new GameObject("TimeoutWarningBanner", typeof(TimedPopup));
			banner.GetComponent<TimedPopup>().bodyLabel = NGUITools.AddChild(banner).AddComponent<UILabel>();
			StandInPlayer.AddAsset(banner.name, banner);
			for (int seat = 0; seat < this.chiclets.Length; seat++)
			{
				this.chiclets[seat] = Chiclet(NGUITools.AddChild(root));
				this.chiclets[seat].transform.parent.name = SeatManager.SeatAnchorPrefix + (seat + 1);
				this.giftButtons[seat] = this.chiclets[seat].GetComponentInChildren<TableGiftsButton>();
			}
			GameObject giftPopup = new GameObject("Table_Gifting_Prefab");
			giftPopup.SetActive(false);
			NGUITools.AddChild(giftPopup).AddComponent<CasinoScreen>();
			TableGiftingController giftController = giftPopup.AddComponent<TableGiftingController>();
			giftController.dataSource = giftPopup.AddComponent<TableGiftsDataSource>();
			giftController.sendGift = NGUITools.AddChild(giftPopup).AddComponent<UIButton>();
			Field(giftPopup.AddComponent<PopupControlPanel>(), "popupController", giftController);
			StandInPlayer.AddAsset(giftPopup.name, giftPopup);
			this.betControls = NGUITools.AddChild(root);
			this.betControls.SetActive(false);
			Wellezo.Poker.UI.FineTunableSlider slider = this.betControls.AddComponent<Wellezo.Poker.UI.FineTunableSlider>();
			SliderMinMaxLimits limits = this.betControls.AddComponent<SliderMinMaxLimits>();
			SliderRawToScaledValue scale = this.betControls.AddComponent<SliderRawToScaledValue>();
			scale.limits = limits;
			UIWidget size = this.betControls.AddComponent<UIWidget>();
			size.width = 400;
			this.confirmButton = NGUITools.AddChild(this.betControls).AddComponent<ConfirmActionButton>();
			this.confirmButton.betAction = new BetAction { action = BetAction.Action.Confirm };
			this.confirmButton.raiseSlider = slider;
			this.confirmButton.limits = limits;
			this.sliderMarkers = this.betControls.AddComponent<BetSliderMarkers>();
			this.sliderMarkers.minMaxLimits = limits;
			this.sliderMarkers.sliderSizeWidget = size;
			this.sliderMarkers.sliderRawToScaled = scale;
			this.sliderMarkers.markers = new System.Collections.Generic.List<BetSliderMarkers.SliderMarker>();
			foreach (int percent in new[] { 100, 0, 50 })
			{
				this.sliderMarkers.markers.Add(new BetSliderMarkers.SliderMarker { percentAmount = percent, markerLabel = NGUITools.AddChild(this.betControls).AddComponent<UILabel>() });
			}
			this.potMarker = this.betControls.AddComponent<BetSliderPotMarker>();
			this.potMarker.minMaxLimits = limits;
			this.potMarker.sliderSizeWidget = size;
			this.potMarker.sliderRawToScaled = scale;
			this.potMarker.potMarker = NGUITools.AddChild(this.betControls);
			NGUITools.AddChild(this.potMarker.potMarker).AddComponent<UILabel>();
			this.potMarker.markerFormatString = "{0} {1}";
			this.potMarker.labelLocKey = "betcontrols.pot";
			this.allInMarker = this.betControls.AddComponent<BetSliderAllInMarker>();
			this.allInMarker.markerLabel = NGUITools.AddChild(this.betControls).AddComponent<UILabel>();
			this.allInMarker.limits = limits;
			this.allInMarker.allInLocKey = "betcontrols.allin";
			this.allInMarker.maxBetLocKey = "betcontrols.maxbet";
			slider.thumb = NGUITools.AddChild(this.betControls).transform;
			this.betBubble = NGUITools.AddChild(this.betControls).AddComponent<BoundedSliderTracking>();
			this.betBubble.slider = slider;
			this.betBubble.sliderThumb = slider.thumb;
			this.betBubble.boundingCollider = this.betControls.AddComponent<BoxCollider>();
			this.betBubble.boundingCollider.bounds = new Bounds(Vector3.zero, new Vector3(size.width, 60, 0));
			this.betBubble.myColliders = new Collider[] { this.betBubble.gameObject.AddComponent<BoxCollider>() };
			this.betBubble.myColliders[0].bounds = new Bounds(Vector3.zero, new Vector3(60, 20, 0));
			this.betControls.SetActive(true);
			GameObject dealerObject = NGUITools.AddChild(root);
			dealerObject.SetActive(false);
			this.dealer = dealerObject.AddComponent<DealerScript>();
			this.dealer.dealerSpeech = dealerObject.AddComponent<DealerSpeech>();
			this.dealer.dealerSpeech.label = dealerObject.AddComponent<UILabel>();
			this.dealer.tipTheDealer = NGUITools.AddChild(dealerObject);
			UIEventListener.Get(this.dealer.tipTheDealer).onClick = button => this.dealer.OnTipTheDealer();
			dealerObject.SetActive(true);
			GameObject box = NGUITools.AddChild(root);
			box.SetActive(false);
			this.checkOrFoldBox = box.AddComponent<IdleBetActionCheckbox>();
			this.checkOrFoldBox.betAction = new BetAction { action = BetAction.Action.CheckOrFold };
			this.checkOrFoldBox.checkBox = box.AddComponent<UIToggle>();
			this.checkOrFoldBox.checkBox.name = "CheckOrFoldBox";
			EventDelegate.Add(this.checkOrFoldBox.checkBox.onChange, this.checkOrFoldBox.OnToggleChanged);
			box.SetActive(true);
			if (screen != null)
			{
				screen.GetComponent<SeatManager>().AssignSeats();
			}
		}

		/// <summary>
		/// The views of the table screen, once its seat manager is there; each time the router loads the table screen
		/// again (a reconnect) they are built anew on the new screen.
		/// </summary>
		public static TableScene Open(GameObject screen)
		{
			StandInPlayer.Run(() => screen.GetComponent<SeatManager>() != null, 5f);
			current = new TableScene(screen);
			Object.FindObjectOfType<ScreenManager>().OnScreenLoaded += name => { if (name == HoldemScreen.Name) StandInPlayer.Post(Reopen); };
			return current;
		}

		private static void Reopen()
		{
			HoldemScreen screen = Object.FindObjectOfType<HoldemScreen>();
			if (screen == null || screen.gameObject == current.root)
			{
				return;
			}
			if (screen.GetComponent<SeatManager>() == null)
			{
				StandInPlayer.Post(Reopen);
				return;
			}
			current = new TableScene(screen.gameObject);
			System.Console.WriteLine("[Host] The table screen was loaded again: its views are built on it");
			// Once the views have started, the player opens the chat window again and takes the turn that waited for them.
			StandInPlayer.Post(() =>
			{
				current.chatButton.ShowChatWindow("chat", null);
				System.Action turn = waitingTurn;
				waitingTurn = null;
				if (turn != null)
				{
					turn();
				}
			});
		}

		/// <summary>My turn that came while the table screen was loaded again, before its views were built; null when none waits.</summary>
		private static System.Action waitingTurn;

		/// <summary>
		/// What the bet controls show when they open again on the user's turn (as the screen's state machine opens
		/// them): the slider's markers, the pot marker when shown, and the all-in marker.
		/// </summary>
		public string ShowBetControls()
		{
			if (this.root == null)
			{
				// A reconnect loads the table screen anew: these views went with the old one.
				return "(not shown: the table screen was loaded again)";
			}
			this.betControls.SetActive(false);
			this.betControls.SetActive(true);
			return string.Join(" | ", this.sliderMarkers.markers.ConvertAll(marker => marker.markerLabel.text + " at " + marker.markerLabel.transform.localPosition.x))
				+ (this.potMarker.potMarker.activeSelf ? " | " + this.potMarker.potMarker.GetComponentInChildren<UILabel>().text + " at " + this.potMarker.potMarker.transform.localPosition.x : "")
				+ " | " + this.allInMarker.markerLabel.text;
		}

		/// <summary>
		/// The lines a chat window shows, oldest first.
		/// </summary>
		public static string[] Lines(ChatWindow window)
		{
			UITable table = (UITable)Field(window, "chatTable");
			return System.Array.ConvertAll(table.GetComponentsInChildren<ChatGridItem>(), item => ((UILabel)Field(item, "messageLabel")).text);
		}

		/// <summary>
		/// A seat's chiclet: its chips label, and the inner chiclet with the player's stats (name and level).
		/// </summary>
		private static PlayerChiclet Chiclet(GameObject seat)
		{
			GameObject chicletObject = NGUITools.AddChild(seat);
			PlayerChiclet chiclet = chicletObject.AddComponent<PlayerChiclet>();
			chiclet.fsm = chicletObject.AddComponent<PlayMakerFSM>();
			chiclet.chipsLabel = chicletObject.AddComponent<AnimatedCurrencyLabel>();
			chiclet.chipsLabel.targetLabel = NGUITools.AddChild(chicletObject).AddComponent<UILabel>();
			GameObject inner = NGUITools.AddChild(chicletObject);
			InnerPlayerChicletStats stats = NGUITools.AddChild(inner).AddComponent<InnerPlayerChicletStats>();
			stats.nameLabel = NGUITools.AddChild(stats.gameObject).AddComponent<UILabel>();
			stats.levelLabel = NGUITools.AddChild(stats.gameObject).AddComponent<UILabel>();
			Field(chiclet, "innerPlayerChiclet", inner.AddComponent<InnerPlayerChiclet>());
			SpeechBubble bubble = NGUITools.AddChild(chicletObject).AddComponent<SpeechBubble>();
			bubble.speechLabel = NGUITools.AddChild(bubble.gameObject).AddComponent<UILabel>();
			bubble.myFsm = bubble.gameObject.AddComponent<PlayMakerFSM>();
			bubble.maxCharacterCount = 40;
			PlayerChicletGift gift = NGUITools.AddChild(chicletObject).AddComponent<PlayerChicletGift>();
			gift.gift = gift.gameObject.AddComponent<Wellezo.Poker.Gifts.BasicTableGift>();
			gift.fsm = chiclet.fsm;
			gift.tableGiftReceivedEventName = Wellezo.Poker.FSMEvents.BoughtGift;
			TableGiftsButton giftButton = NGUITools.AddChild(chicletObject).AddComponent<TableGiftsButton>();
			giftButton.tableGiftsDestination = "TableGifts";
			giftButton.ztrackFamily = "table_gifts";
			chiclet.childListeners = new SeatNumberListener[] { gift, giftButton };
			return chiclet;
		}

		/// <summary>
		/// What the speech bubble over a seat's chiclet says.
		/// </summary>
		public string Says(int tableSeat)
		{
			return this.root == null ? string.Empty : this.chiclets[tableSeat].GetComponentInChildren<SpeechBubble>().speechLabel.text;
		}

		/// <summary>
		/// The gift a seat's chiclet shows (-1: none).
		/// </summary>
		public int Gift(int tableSeat)
		{
			return this.chiclets[tableSeat].GetComponentInChildren<Wellezo.Poker.Gifts.BasicTableGift>().GiftId;
		}

		/// <summary>
		/// What the host does at the table screen as the player: on its turns it raises once with the bet slider at
		/// half way (the confirm button), lets its second turn run out (the time-out warning), folds once (the fold
		/// button) and else calls or checks (the call button), or with --all-in raises with the slider at the most on
		/// each turn; after the first hand it sends the popup's first gift to the first other player, from that
		/// player's chiclet; with --tip it taps the dealer's Tip The Dealer button once that shows. It prints what it
		/// does and what the views of the table screen on show print then.
		/// </summary>
		public void Play()
		{
			int turns = 0;
			TableState.MarkTurnHandler onMyTurn = null;
			onMyTurn = (player, seconds) =>
			{
				if (player == null || player.seatNumber != PokerTableFeature.CurrentTable.userSeat)
				{
					return;
				}
				if (current.root == null)
				{
					// A reconnect loads the table screen anew: the player acts on the screen shown, once its views are built.
					waitingTurn = () => onMyTurn(player, seconds);
					return;
				}
				System.Console.WriteLine("[Host] Bet controls: {0}", current.ShowBetControls());
				switch (allIn ? 1 : ++turns)
				{
					case 1:
						current.confirmButton.raiseSlider.value = allIn ? 1f : 0.5f;
						System.Console.WriteLine("[Host] My turn: raise {0} (bet slider at {1}, confirm button)", current.confirmButton.raiseSlider.amount, allIn ? "the most" : "half way");
						current.confirmButton.SendMessage("OnPress", false);
						break;
					case 2:
						System.Console.WriteLine("[Host] My turn: let it run out");
						break;
					case 4:
						System.Console.WriteLine("[Host] My turn: fold (fold button)");
						current.foldButton.SendMessage("OnPress", false);
						break;
					default:
						System.Console.WriteLine("[Host] My turn: call or check (call button)");
						current.callButton.SendMessage("OnPress", false);
						break;
				}
			};
			TableState.PlayerWithActionUpdated += onMyTurn;
			// The views print once they have heard the event too (a table screen loaded again hears it after the host).
			TableState.PlayerWithActionUpdated += (player, seconds) => { if (player != null) StandInPlayer.Post(() => System.Console.WriteLine("[Host] Acting seat {0}: its chiclet {1}", player.seatNumber, LastEvent(current.chiclets[player.seatNumber]))); };
			TableState.TimeoutWarning += (missed, max) => System.Console.WriteLine("[Host] Time-out warning banner: {0}", current.TimeoutBanner());
			TableState.FlopDealt += cards => current.PrintMeter();
			TableState.StreetDealt += card => current.PrintMeter();
			TableState.RiverDealt += card => current.PrintMeter();
			TableState.HandWon += winners => StandInPlayer.Post(() => { winners.ForEach(w => current.AfterTheHand(w.seatNumber)); current.AfterTheHand(-1); });
			TableState.PlayerWonByDefault += (player, stack, pots) => StandInPlayer.Post(() => { current.AfterTheHand(player.seatNumber); current.AfterTheHand(-1); });
			TableState.BoughtGift += (from, to, id) => System.Console.WriteLine("[Host] Table gift {0} from seat {1} to seat {2}; that seat's chiclet shows gift {3}; the buyer's chiclet: {4}", id, from, to, current.Gift(to), current.Shown(from));
			TableState.UserSeatChanged += seat => { if (seat < 0) System.Console.WriteLine("[Host] The table stood me up (no chips left); chiclets: {0}", current.ChicletsShown()); };
			TableState.UserLevelledUp += level => System.Console.WriteLine("[Host] Level up: level {0}; the user's level {1}", level, PokerUser.userData.GetUnsignedIntProperty(PokerUserData.LevelKey));
			TableState.DealerTipped += (player, amount) => StandInPlayer.Post(() =>
			{
				System.Console.WriteLine("[Host] Seat {0} tips the dealer {1}: the dealer says \"{2}\"; Tip The Dealer button shown: {3}", player == null ? -1 : player.seatNumber, amount, current.dealer.dealerSpeech.label.text.Replace("\n", " "), current.dealer.tipTheDealer.activeSelf);
				if (tip && current.dealer.tipTheDealer.activeSelf)
				{
					tip = false;
					System.Console.WriteLine("[Host] Tap Tip The Dealer");
					current.dealer.tipTheDealer.SendMessage("OnClick");
				}
			});
		}

		private void PrintMeter()
		{
			System.Console.WriteLine("[Host] Hand-strength meter: {0:0.00}", this.handStrengthMeter.hsmSlider.value);
		}

		private static bool gifted;

		/// <summary>
		/// After a hand, won at the showdown or by the others' folds: the winner's chiclet (winnerSeat), or (-1) what
		/// the views show, and the first gift from the first hand on.
		/// </summary>
		private void AfterTheHand(int winnerSeat)
		{
			if (winnerSeat >= 0)
			{
				System.Console.WriteLine("[Host] Winner's chiclet: {0}, {1}", this.Shown(winnerSeat), LastEvent(this.chiclets[winnerSeat]));
				return;
			}
			System.Console.WriteLine("[Host] Speech bubbles: {0}", string.Join(" / ", System.Linq.Enumerable.Where(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, this.chiclets.Length), seat => seat + ": " + this.Says(seat)), said => !said.EndsWith(": "))));
			System.Console.WriteLine("[Host] Chiclets: {0}", this.ChicletsShown());
			System.Console.WriteLine("[Host] Views: dealer puck at seat {0}; player chat: {1}; dealer chat: {2}", this.dealerPuck.fsm.FsmVariables.GetFsmInt(FSMVariableKeys.SeatNumber).Value,
				string.Join(" / ", Lines(this.playerChat)), string.Join(" / ", Lines(this.dealerChat)));
			for (int seat = 0; !gifted && seat < this.chiclets.Length; seat++)
			{
				PlayerData player = PokerTableFeature.CurrentTable.GetPlayerAtSeat(seat);
				if (player != null && seat != PokerTableFeature.CurrentTable.userSeat)
				{
					gifted = true;
					this.root.GetComponent<SeatManager>().StartCoroutine(this.SendAGift(seat));
				}
			}
		}

		/// <summary>
		/// What the chiclets of the seats taken show.
		/// </summary>
		public string ChicletsShown()
		{
			return string.Join(" / ", System.Linq.Enumerable.Where(System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, this.chiclets.Length), this.Shown), shown => shown.Trim().Length > 0));
		}

		private static string LastEvent(PlayerChiclet chiclet)
		{
			System.Collections.Generic.IList<string> sent = chiclet.fsm.Fsm.EventsSent;
			return sent.Count == 0 ? "-" : sent[sent.Count - 1];
		}

		private System.Collections.IEnumerator SendAGift(int tableSeat)
		{
			TableGiftingController popup = this.OpenGifts(tableSeat);
			while (popup != null && !popup.dataSource.IsInitialized())
			{
				yield return null;
			}
			if (popup != null)
			{
				System.Console.WriteLine("[Host] Gift popup from the chiclet of seat {0}: send {1}", tableSeat, popup.dataSource.GetTableCellDataAtIndex(0).GetString(TableGiftsDataSource.GiftNameKey));
				SendGift(popup, 0);
			}
		}

		/// <summary>
		/// The player taps the gift button on a seat's chiclet; the gift popup that opens (null: none yet).
		/// </summary>
		public TableGiftingController OpenGifts(int tableSeat)
		{
			this.giftButtons[tableSeat].SendMessage("OnPress", false);
			return Object.FindObjectOfType<TableGiftingController>();
		}

		/// <summary>
		/// In the gift popup the player picks the gift in the "all" tab and taps the send button.
		/// </summary>
		public static void SendGift(TableGiftingController popup, int giftIndex)
		{
			popup.OnAllGiftsClicked();
			popup.dataSource.HandleCellsSelected(new System.Collections.Generic.HashSet<int> { giftIndex });
			popup.sendGift.SendMessage("OnClick");
		}

		/// <summary>
		/// What a seat's chiclet shows: the player's name and chips.
		/// </summary>
		public string Shown(int tableSeat)
		{
			PlayerChiclet chiclet = this.chiclets[tableSeat];
			return this.root == null ? string.Empty : chiclet.GetComponentInChildren<InnerPlayerChicletStats>().nameLabel.text + " " + chiclet.chipsLabel.targetLabel.text;
		}

		private BetActionButton ActionButton(BetAction.Action action)
		{
			BetActionButton button = NGUITools.AddChild(root).AddComponent<BetActionButton>();
			button.name = action + "Button";
			button.betAction = new BetAction { action = action };
			return button;
		}

		private static T ChatLog<T>(GameObject parent) where T : ChatWindow
		{
			GameObject prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);
			GameObject row = NGUITools.AddChild(prefabs);
			UILabel label = NGUITools.AddChild(row).AddComponent<UILabel>();
			Field(row.AddComponent<ChatGridItem>(), "messageLabel", label);
			GameObject window = NGUITools.AddChild(parent);
			UITable table = NGUITools.AddChild(window).AddComponent<UITable>();
			table.gameObject.AddComponent<UIScrollView>();
			table.gameObject.AddComponent<UIPanel>();
			window.SetActive(false);
			T log = window.AddComponent<T>();
			Field(log, "chatGridObject", row);
			Field(log, "chatTable", table);
			Field(log, "chatPanel", table.GetComponent<UIPanel>());
			window.SetActive(true);
			return log;
		}

		/// <summary>
		/// The text of the time-out warning banner on show, or null when none shows.
		/// </summary>
		public string TimeoutBanner()
		{
			Popup banner = (Popup)Field(this.timeoutWarning, "lastPopup");
			return banner == null ? null : banner.bodyLabel.text;
		}

		/// <summary>
		/// Sets an inspector field, as the prefab would.
		/// </summary>
		internal static void Field(object target, string name, object value)
		{
			FieldOf(target.GetType(), name).SetValue(target, value);
		}

		private static object Field(object target, string name)
		{
			return FieldOf(target.GetType(), name).GetValue(target);
		}

		private static FieldInfo FieldOf(System.Type type, string name)
		{
			FieldInfo field = null;
			for (; field == null && type != null; type = type.BaseType)
			{
				field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			return field;
		}
	}
}
