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
			}
			if (screen != null)
			{
				screen.GetComponent<SeatManager>().AssignSeats();
			}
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
			chiclet.childListeners = new SeatNumberListener[] { gift };
			return chiclet;
		}

		/// <summary>
		/// What the speech bubble over a seat's chiclet says.
		/// </summary>
		public string Says(int tableSeat)
		{
			return this.chiclets[tableSeat].GetComponentInChildren<SpeechBubble>().speechLabel.text;
		}

		/// <summary>
		/// The gift a seat's chiclet shows (-1: none).
		/// </summary>
		public int Gift(int tableSeat)
		{
			return this.chiclets[tableSeat].GetComponentInChildren<Wellezo.Poker.Gifts.BasicTableGift>().GiftId;
		}

		/// <summary>
		/// What a seat's chiclet shows: the player's name and chips.
		/// </summary>
		public string Shown(int tableSeat)
		{
			PlayerChiclet chiclet = this.chiclets[tableSeat];
			return chiclet.GetComponentInChildren<InnerPlayerChicletStats>().nameLabel.text + " " + chiclet.chipsLabel.targetLabel.text;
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
		private static void Field(object target, string name, object value)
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
