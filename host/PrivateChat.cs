// The start (not part of the game): the social hub (its popup holding the friend list, each cell with its chat
// button) and the private chat window as their prefabs would hold them, and the player's taps on them.
//   --private-chat ZID TEXT  taps the lobby's friends button (the social hub), taps the chat button on ZID's cell and
//                            types TEXT in the chat window; "" says nothing. Either way, a friend's cell that shows
//                            unread messages is tapped too, and the chat windows' lines are printed as they change.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Utility;
using Wellezo.Poker.UI.SocialHub;
using Wellezo.Poker.Unity.FriendPresence;

namespace Host
{
	public class PrivateChat : MonoBehaviour
	{
		public const string CellPrefabName = "SocialHubFriendCell";

		private readonly HashSet<string> opened = new HashSet<string>();
		private readonly Dictionary<string, string> shown = new Dictionary<string, string>();

		/// <summary>Hands the player the prefabs and puts the friends button, with the social hub on, in the lobby.</summary>
		public static FriendPresenceButton Add()
		{
			GameObject holder = new GameObject("Social hub prefabs");
			holder.SetActive(false);
			GameObject cell = FriendsPopup.Cell(holder, CellPrefabName);
			TableScene.Field(cell.AddComponent<PrivateChatWindowPopupDisplayer>(), "chatPopupPrefabName", PrivateChatWindowPopup.PrefabName);
			StandInPlayer.AddAsset(CellPrefabName, cell);

			GameObject hub = NGUITools.AddChild(holder);
			hub.name = FriendPresenceButton.SocialHubPrefabName;
			GameObject content = NGUITools.AddChild(hub);
			TableScene.Field(hub.AddComponent<SocialHubPopup>(), "contentContainer", content);
			FriendsPopup.List(content, CellPrefabName);
			StandInPlayer.AddAsset(hub.name, hub);

			GameObject window = NGUITools.AddChild(holder);
			window.name = PrivateChatWindowPopup.PrefabName;
			PrivateChatWindow messages = window.AddComponent<PrivateChatWindow>();
			TableScene.Field(messages, "playerChatMessagePrefab", Message(holder));
			TableScene.Field(messages, "buddyChatMessagePrefab", Message(holder));
			TableScene.Field(messages, "messageTable", NGUITools.AddChild(window).AddComponent<PrivateChatUITable>());
			PrivateChatKeyboardController keyboard = window.AddComponent<PrivateChatKeyboardController>();
			TableScene.Field(keyboard, "uiInput", NGUITools.AddChild(window).AddComponent<UIInput>());
			TableScene.Field(keyboard, "inputPromptLocalizationKey", "privateChat.inputPrompt");
			PrivateChatWindowController controller = window.AddComponent<PrivateChatWindowController>();
			TableScene.Field(controller, "privateChatWindow", messages);
			TableScene.Field(controller, "keyboardController", keyboard);
			TableScene.Field(controller, "sendFailedLocalizationKey", "privateChat.sendFailed");
			TableScene.Field(controller, "sendFailedTextFormatWrapper", "{0} ({1})");
			PrivateChatWindowPopup popup = window.AddComponent<PrivateChatWindowPopup>();
			TableScene.Field(popup, "windowController", controller);
			TableScene.Field(popup, "tracker", window.AddComponent<PrivateChatWindowPopupTracker>());
			StandInPlayer.AddAsset(window.name, window);

			GameObject button = new GameObject("SocialHubButton");
			FriendPresenceButton friends = button.AddComponent<FriendPresenceButton>();
			TableScene.Field(friends, "useSocialHub", true);
			button.AddComponent<PrivateChat>();
			return friends;
		}

		/// <summary>A chat message as its prefab holds it: a label that shows the message's text.</summary>
		private static UIWidget Message(GameObject holder)
		{
			UILabel label = NGUITools.AddChild(holder).AddComponent<UILabel>();
			DictionaryLabelTextUpdater text = label.gameObject.AddComponent<DictionaryLabelTextUpdater>();
			text.label = label;
			text.dictionaryKey = "message";
			return label;
		}

		/// <summary>In the lobby: taps the friends button, then ZID's chat button, and types the text.</summary>
		public static void Run(string zid, string text, float end)
		{
			FriendPresenceButton button = Add();
			StandInPlayer.Run(null, 0.1f);
			button.OnPress(true);
			if (zid.Length == 0)
			{
				return;
			}
			PrivateChatWindowPopupDisplayer cell = null;
			StandInPlayer.Run(() => (cell = Cells().FirstOrDefault(c => Row(c).GetValue<string>(FriendPresenceDataSource.ZidKey) == zid)) != null, end - Time.realtimeSinceStartup);
			if (cell == null || !Row(cell).GetValue<bool>(FriendPresenceDataSource.CanPrivateChatKey))
			{
				Console.WriteLine("[Host] Social hub: {0} is {1}", zid, cell == null ? "not in the friend list" : "a friend who can't private chat");
				return;
			}
			Console.WriteLine("[Host] Social hub: tap {0}'s chat button and say \"{1}\"", zid, text);
			button.GetComponent<PrivateChat>().opened.Add(zid);
			cell.DisplayPopup();
			PrivateChatWindowPopup popup = null;
			StandInPlayer.Run(() => (popup = UnityEngine.Object.FindObjectOfType<PrivateChatWindowPopup>()) != null, end - Time.realtimeSinceStartup);
			if (popup != null)
			{
				StandInPlayer.Run(null, 0.1f);
				popup.GetComponentInChildren<UIInput>().value = text;
				popup.GetComponentInChildren<PrivateChatKeyboardController>().OnInputSubmitted();
			}
		}

		private static PrivateChatWindowPopupDisplayer[] Cells()
		{
			return UnityEngine.Object.FindObjectsOfType<PrivateChatWindowPopupDisplayer>().Where(c => c.gameObject.activeInHierarchy && Row(c) != null).ToArray();
		}

		private static CheckableDictionary Row(PrivateChatWindowPopupDisplayer cell)
		{
			return cell.GetComponent<DynamicTableCell>().CellData;
		}

		/// <summary>Prints the friend list's rows and each chat window's lines when they change; taps a cell with unread messages.</summary>
		private void Update()
		{
			PrivateChatWindowPopupDisplayer[] cells = Cells();
			Print("list", string.Join(" / ", cells.Select(c => string.Format("{0} {1}, {2} unread", Row(c).GetValue<string>(FriendPresenceDataSource.ZidKey),
				Row(c).GetValue<string>(FriendPresenceDataSource.PlayerStatusKey), Row(c).GetValue<int>(FriendPresenceDataSource.UnreadMessageCountKey)))), "[Host] Social hub friend list: ");
			foreach (PrivateChatWindowPopupDisplayer cell in cells.Where(c => Row(c).GetValue<int>(FriendPresenceDataSource.UnreadMessageCountKey) > 0))
			{
				if (opened.Add(Row(cell).GetValue<string>(FriendPresenceDataSource.ZidKey)))
				{
					Console.WriteLine("[Host] Social hub: tap {0}'s chat button", Row(cell).GetValue<string>(FriendPresenceDataSource.ZidKey));
					cell.DisplayPopup();
				}
			}
			foreach (PrivateChatWindowPopup popup in UnityEngine.Object.FindObjectsOfType<PrivateChatWindowPopup>())
			{
				Transform table = popup.GetComponentInChildren<PrivateChatUITable>().transform;
				string buddy = popup.GetComponent<PrivateChatWindowPopupTracker>().buddyZLiveId;
				Print(buddy, string.Join(" / ", Enumerable.Range(0, table.childCount).Select(table.GetChild).OrderBy(line => line.name, StringComparer.Ordinal)
					.Select(line => line.GetComponent<UILabel>().text)), "[Host] Private chat window with " + buddy + ": ");
			}
		}

		private void Print(string key, string text, string prefix)
		{
			string before;
			if (!shown.TryGetValue(key, out before) || before != text)
			{
				shown[key] = text;
				Console.WriteLine(prefix + text);
			}
		}
	}
}
