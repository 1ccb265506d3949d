// The start (not part of the game): the lobby's avatar, daily drip, send chip gifts and inbox buttons, and the avatar,
// side profile, send chip gifts and inbox popups as their prefabs would hold them, and the player's taps on them. The prefabs are engine assets and
// are not written; this builds, in the fewest objects, the components and references their inspector fields hold.
//   --avatar N     taps the avatar button; the popup lists the avatars; taps avatar N, which the game saves.
//   --daily-drip   shows the daily drip button and taps it to collect the day's drip.
//   --profile ZID  opens the profile of the player ZID (as a tap on that player does); taps its like and buddy buttons
//                  (a buddy's buddy button ends the buddyship); the player's own opens full screen, with its name field.
//   --guest-name NAME  opens the player's own profile, types NAME in its name field and submits it.
//   --gift ZID     taps the send chip gifts button; in its popup picks ZID and sends.
//   --inbox        shows the inbox button's badge, taps it; the inbox lists the gifts waiting; accepts the first.
using System;
using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.FriendManagement;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Unity.DataBinding;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker;
using Wellezo.Poker.Features.ChipGift;
using Wellezo.Poker.Player;
using Wellezo.Poker.UI.Avatar;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.UI.Profile;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity.ChipGifts;
using Wellezo.Poker.Unity.Profile;
using DailyDripButton = Wellezo.Poker.UI.DailyDrip.DailyDrip;

namespace Host
{
	public static class ProfileScene
	{
		/// <summary>The keys of the profile data that the side popup's labels show.</summary>
		public static readonly string[] ProfileLabels = { UserProfile.NameKey, UserProfile.XpLevelKey, "chips", UserProfile.BuddyCountKey };

		private static string avatar;
		private static string profile;
		private static string guestName;
		private static bool dailyDrip;
		private static string gift;
		private static bool inbox;

		/// <summary>Takes the option at i (and its value); answers the index of its last word.</summary>
		public static int Option(string[] args, int i)
		{
			switch (args[i])
			{
				case "--avatar": avatar = args[++i]; break;
				case "--profile": profile = args[++i]; break;
				case "--guest-name": guestName = args[++i]; break;
				case "--gift": gift = args[++i]; break;
				case "--inbox": inbox = true; break;
				default: dailyDrip = true; break;
			}
			return i;
		}

		public static bool Asked
		{
			get { return avatar != null || profile != null || dailyDrip || gift != null || inbox || guestName != null; }
		}

		/// <summary>In the lobby (its screen's object): the taps asked for, one view after the other.</summary>
		public static void Run(GameObject lobby, float end)
		{
			if (dailyDrip)
			{
				DailyDripButton button = AddDailyDripButton(lobby);
				HutongGames.PlayMaker.FsmString state = button.mFSM.FsmVariables.GetFsmString("State");
				StandInPlayer.Run(() => !string.IsNullOrEmpty(state.Value), end - Time.realtimeSinceStartup);
				Console.WriteLine("[Host] Daily drip button: {0}", Shown(button));
				if (state.Value == "SetEligible")
				{
					// The button's FSM (DailyDripButtonState.prefab) moves an eligible button to Claim; the player taps it.
					state.Value = "Claim";
					button.OnClick();
					StandInPlayer.Run(() => state.Value != "Claim", end - Time.realtimeSinceStartup);
					Console.WriteLine("[Host] Daily drip button after the tap: {0}", Shown(button));
				}
			}
			if (avatar != null)
			{
				AddAvatarPopup();
				NGUITools.AddChild(lobby).AddComponent<AvatarButton>().gameObject.SendMessage("OnPress", false);
				AvatarSelectionPopup popup = null;
				StandInPlayer.Run(() => (popup = UnityEngine.Object.FindObjectOfType<AvatarSelectionPopup>()) != null && popup.contentGrid.transform.childCount > 0, end - Time.realtimeSinceStartup);
				Transform[] cells = popup == null ? new Transform[0] : Enumerable.Range(0, popup.contentGrid.transform.childCount).Select(popup.contentGrid.transform.GetChild).ToArray();
				Console.WriteLine("[Host] Avatar popup: {0}", string.Join(", ", cells.Select(cell => cell.name)));
				Transform chosen = cells.FirstOrDefault(cell => cell.name == "Avatar" + avatar);
				if (chosen != null)
				{
					bool closed = false;
					popup.dismissed += (sender, e) => closed = true;
					chosen.gameObject.SendMessage("OnClick");
					StandInPlayer.Run(() => closed, end - Time.realtimeSinceStartup);
					Console.WriteLine("[Host] Avatar popup closed: my avatar is {0}", MyPlayer.AvatarID);
				}
			}
			if (gift != null)
			{
				AddSendChipGiftsPopup();
				SendChipGiftsButton button = NGUITools.AddChild(lobby).AddComponent<SendChipGiftsButton>();
				button.sendChipGiftsDestination = "SendChipGifts";
				StandInPlayer.Run(null, 0.1f);
				button.gameObject.SendMessage("OnPress", false);
				SendChipGiftsPopup popup = null;
				StandInPlayer.Run(() => (popup = UnityEngine.Object.FindObjectOfType<SendChipGiftsPopup>()) != null, end - Time.realtimeSinceStartup);
				string[] sent = null;
				CasinoApp.Instance.features.Request<ChipGiftsFeature>(ChipGiftsFeature.Name, (feature, name, successful) => ((ChipGiftsFeature)feature).ChipGiftsSent += zids => sent = zids);
				// The popup's friend list hands it the friends the player picks; the player picks ZID and taps send.
				popup.SelectedUsersUpdated(new System.Collections.Generic.HashSet<string> { gift });
				popup.SendGiftsButtonPressed();
				StandInPlayer.Run(() => sent != null, end - Time.realtimeSinceStartup);
				Console.WriteLine("[Host] Send chip gifts popup: sent a gift to {0}", sent == null ? "no one" : string.Join(", ", sent));
			}
			if (inbox)
			{
				AddInboxPopup();
				InboxButton button = NGUITools.AddChild(lobby).AddComponent<InboxButton>();
				button.notification = NGUITools.AddChild(button.gameObject).AddComponent<UISprite>();
				button.notificationLabel = NGUITools.AddChild(button.gameObject).AddComponent<UILabel>();
				StandInPlayer.Run(() => !string.IsNullOrEmpty(button.notificationLabel.text), end - Time.realtimeSinceStartup);
				Console.WriteLine("[Host] Inbox button: badge {0} ({1})", button.notificationLabel.text, button.notification.gameObject.activeSelf ? "shown" : "hidden");
				button.gameObject.SendMessage("OnPress", false);
				ChipGiftsTableDataSource list = null;
				StandInPlayer.Run(() => PopupLayer.lastShown != null && (list = PopupLayer.lastShown.GetComponentInChildren<ChipGiftsTableDataSource>()) != null && list.GetScrollView().GetComponentsInChildren<ChipGiftsMessageHandler>().Length == list.GetCellCount(), end - Time.realtimeSinceStartup);
				Console.WriteLine("[Host] Inbox: {0} gift(s): {1}", list.GetCellCount(), string.Join(", ", Enumerable.Range(0, list.GetCellCount()).Select(index => list.GetTableCellDataAtIndex(index).GetString(ChipGiftsTableDataSource.GiftIdKey))));
				ChipGiftsMessageHandler first = list.GetScrollView().GetComponentsInChildren<ChipGiftsMessageHandler>().FirstOrDefault(cell => cell.GetComponent<DynamicTableCell>().dataIndex == 0);
				if (first != null)
				{
					long awarded = -1;
					CasinoApp.Instance.features.GetFeature<ChipGiftsFeature>(ChipGiftsFeature.Name).ChipGiftAccepted += (chips, id, message) => awarded = chips;
					first.OnAcceptPressed();
					StandInPlayer.Run(() => awarded >= 0, end - Time.realtimeSinceStartup);
					Console.WriteLine("[Host] Inbox: accepted the first gift: {0} chips; the cell shows accepted {1}", awarded, list.GetTableCellDataAtIndex(0).GetBoolean(ChipGiftsTableDataSource.GiftAcceptedKey));
				}
			}
			if (guestName != null)
			{
				AddProfilePopup();
				UserProfile userProfile = Profiles(end);
				userProfile.ShowProfileForSelf();
				PlayerName field = OwnProfileName(end);
				if (field != null)
				{
					Console.WriteLine("[Host] Type \"{0}\" in my profile's name field and submit", guestName);
					field.GetComponent<UIInput>().value = guestName;
					field.Submit();
					StandInPlayer.Run(() => field.visibleButton.activeSelf, end - Time.realtimeSinceStartup);
					Console.WriteLine("[Host] My profile's name field: {0}", field.GetComponent<UIInput>().value);
				}
			}
			if (profile != null)
			{
				AddSideProfilePopup();
				AddProfilePopup();
				DynamicDataPopup popup = OpenProfile(profile, end);
				if (popup != null && IsBuddy(profile, end))
				{
					Console.WriteLine("[Host] Tap the buddy button of my buddy {0}", profile);
					popup.GetComponentInChildren<BuddyButton>(true).SendRemoveBuddyRequest();
					StandInPlayer.Run(() => !IsBuddy(profile, end), end - Time.realtimeSinceStartup);
					Console.WriteLine("[Host] My friend list: {0}", FriendList(end));
					popup.Dismiss();
					OpenProfile(profile, end);
				}
				else if (popup != null)
				{
					Console.WriteLine("[Host] Tap like and add buddy");
					popup.GetComponentInChildren<LikeButton>(true).SendLikeRequest();
					popup.GetComponentInChildren<BuddyButton>(true).SendAddBuddyRequest();
					StandInPlayer.Run(null, Math.Min(1f, end - Time.realtimeSinceStartup));
					popup.Dismiss();
					OpenProfile(profile, end);
				}
			}
		}

		/// <summary>The friend list as the game keeps it: each friend's zid, "(buddy)" after a poker buddy.</summary>
		public static string FriendList(float end)
		{
			FriendListFeature friendList = null;
			FriendListFeature.GetSafe((feature, name, successful) => friendList = feature as FriendListFeature);
			StandInPlayer.Run(() => friendList != null, end - Time.realtimeSinceStartup);
			return Friends(friendList);
		}

		public static string Friends(FriendListFeature friendList)
		{
			return friendList == null || !friendList.HasFriends() ? "no friends" : string.Join(", ", friendList.GetFriends().Select(friend =>
				friend.zid.stringValue + (friend.pokerFriendData != null && friend.pokerFriendData.isBuddy ? " (buddy)" : string.Empty)));
		}

		private static bool IsBuddy(string zid, float end)
		{
			return FriendList(end).Split(", ").Contains(zid + " (buddy)");
		}

		private static UserProfile Profiles(float end)
		{
			UserProfile userProfile = null;
			CasinoApp.Instance.features.Request<UserProfile>(UserProfile.Name, (feature, name, successful) => userProfile = (UserProfile)feature);
			StandInPlayer.Run(() => userProfile != null, end - Time.realtimeSinceStartup);
			return userProfile;
		}

		/// <summary>The name field of the player's own profile once it shows, printed; null when it doesn't.</summary>
		private static PlayerName OwnProfileName(float end)
		{
			ProfilePopup popup = null;
			StandInPlayer.Run(() => (popup = UnityEngine.Object.FindObjectOfType<ProfilePopup>()) != null, end - Time.realtimeSinceStartup);
			if (popup != null)
			{
				Console.WriteLine("[Host] My profile: name field {0}", popup.playerName.value);
			}
			return popup == null ? null : popup.playerName.GetComponent<PlayerName>();
		}

		/// <summary>Opens the player's profile as a tap on the player does, and prints what its popup shows.</summary>
		private static DynamicDataPopup OpenProfile(string zid, float end)
		{
			UserProfile userProfile = Profiles(end);
			DynamicDataPopup popup = null;
			StandInPlayer.Run(() => SideProfilePopup() == null, end - Time.realtimeSinceStartup);
			userProfile.ShowProfileForUser(CasinoApp.Instance.user.userData.snid, new Uid(uint.Parse(zid)), new PlayerData(new SitJoined { zid = zid }));
			if (zid == CasinoApp.Instance.user.userData.zid)
			{
				OwnProfileName(end);
				return null;
			}
			StandInPlayer.Run(() => (popup = SideProfilePopup()) != null, end - Time.realtimeSinceStartup);
			if (popup != null)
			{
				Console.WriteLine("[Host] Profile of {0}: {1}; like button {2}, buddy button {3}", zid,
					string.Join(", ", popup.GetComponentsInChildren<DictionaryLabelTextUpdater>(true).Select(label => label.dictionaryKey + " " + label.label.text)),
					popup.GetComponentInChildren<LikeButton>(true).isActive ? "shown" : "hidden", popup.GetComponentInChildren<BuddyButton>(true).isActive ? "shown" : "hidden");
			}
			return popup;
		}

		private static DynamicDataPopup SideProfilePopup()
		{
			return UnityEngine.Object.FindObjectsOfType<DynamicDataPopup>().FirstOrDefault(popup => popup.GetComponentInChildren<LikeButton>(true) != null);
		}

		private static string Shown(DailyDripButton button)
		{
			return string.Format("state {0}, claim button {1}, tag {2}, \"{3}\"", button.mFSM.FsmVariables.GetFsmString("State").Value,
				button.claimDailyDripButton.activeSelf ? "shown" : "hidden", button.tagObject.activeSelf ? "shown" : "hidden", button.xpMultiplierLabel.text);
		}

		/// <summary>The daily drip button in the parent, with its FSM, claim button, tag and XP label.</summary>
		public static DailyDripButton AddDailyDripButton(GameObject parent)
		{
			GameObject buttonObject = NGUITools.AddChild(parent);
			buttonObject.name = "DailyDripButton";
			buttonObject.AddComponent<Animation>();
			DailyDripButton button = buttonObject.AddComponent<DailyDripButton>();
			button.mFSM = buttonObject.AddComponent<PlayMakerFSM>();
			button.claimDailyDripButton = NGUITools.AddChild(buttonObject);
			button.tagObject = NGUITools.AddChild(buttonObject);
			button.xpMultiplierLabel = buttonObject.AddComponent<UILabel>();
			return button;
		}

		/// <summary>Hands the player the avatar popup's prefab (the popup, its close button and its grid).</summary>
		public static void AddAvatarPopup()
		{
			GameObject popupObject = NGUITools.AddChild(Holder());
			popupObject.name = "AvatarSelectionPopup";
			AvatarSelectionPopup popup = popupObject.AddComponent<AvatarSelectionPopup>();
			popup.closeButton = NGUITools.AddChild(popupObject).AddComponent<UIButton>();
			popup.contentGrid = NGUITools.AddChild(popupObject).AddComponent<UIGrid>();
			StandInPlayer.AddAsset(popupObject.name, popupObject);
		}

		/// <summary>Hands the player the side profile popup's prefab: a data popup with its labels, like and buddy buttons.</summary>
		public static void AddSideProfilePopup()
		{
			GameObject popupObject = NGUITools.AddChild(Holder());
			popupObject.name = "SideProfilePopup";
			popupObject.AddComponent<DynamicDataPopup>();
			foreach (string key in ProfileLabels)
			{
				DictionaryLabelTextUpdater label = NGUITools.AddChild(popupObject).AddComponent<DictionaryLabelTextUpdater>();
				label.dictionaryKey = key;
				label.label = label.gameObject.AddComponent<UILabel>();
			}
			NGUITools.AddChild(popupObject).AddComponent<LikeButton>();
			NGUITools.AddChild(popupObject).AddComponent<BuddyButton>();
			StandInPlayer.AddAsset(popupObject.name, popupObject);
		}

		/// <summary>Hands the player the full screen profile popup's prefab: the popup and its name field (an input with its edit button).</summary>
		public static void AddProfilePopup()
		{
			GameObject popupObject = NGUITools.AddChild(Holder());
			popupObject.name = "ProfilePopup";
			ProfilePopup popup = popupObject.AddComponent<ProfilePopup>();
			GameObject field = NGUITools.AddChild(popupObject);
			popup.playerName = field.AddComponent<UIInput>();
			field.AddComponent<PlayerName>().visibleButton = NGUITools.AddChild(field);
			StandInPlayer.AddAsset(popupObject.name, popupObject);
		}

		/// <summary>Hands the player the send chip gifts popup's prefab.</summary>
		public static void AddSendChipGiftsPopup()
		{
			GameObject popupObject = NGUITools.AddChild(Holder());
			popupObject.name = "SendChipGiftsPopup";
			popupObject.AddComponent<SendChipGiftsPopup>();
			StandInPlayer.AddAsset(popupObject.name, popupObject);
		}

		/// <summary>Hands the player the inbox popup's prefab (the popup, its custom load and its gift list: scroll view, data source, table view) and the list's cell.</summary>
		public static void AddInboxPopup()
		{
			GameObject holder = Holder();
			GameObject cell = NGUITools.AddChild(holder);
			cell.name = "ChipGiftCell";
			cell.AddComponent<ChipGiftsMessageHandler>();
			cell.AddComponent<DynamicTableCell>();
			cell.AddComponent<StreamingJob>();
			StandInPlayer.AddAsset(cell.name, cell);
			GameObject popupObject = NGUITools.AddChild(holder);
			popupObject.name = "Inbox";
			popupObject.AddComponent<OneButtonPopup>();
			GameObject scroll = NGUITools.AddChild(popupObject);
			scroll.AddComponent<UIPanel>().baseClipRegion = new Vector4(0f, 0f, 300f, 500f);
			GameObject source = NGUITools.AddChild(popupObject);
			ChipGiftsTableDataSource list = source.AddComponent<ChipGiftsTableDataSource>();
			list.scrollView = scroll.AddComponent<UIScrollView>();
			TableScene.Field(list, "cellPrefabName", cell.name);
			source.AddComponent<ChipGifts>().dataSource = list;
			NGUITools.AddChild(popupObject).AddComponent<DynamicTableView>().dataSource = list;
			popupObject.AddComponent<DynamicTableViewPopupCustomLoad>().dynamicTableDataSource = list;
			popupObject.AddComponent<PopupLayer>();
			StandInPlayer.AddAsset(popupObject.name, popupObject);
		}

		/// <summary>An inactive object holding prefabs, so that they do not wake themselves.</summary>
		private static GameObject Holder()
		{
			GameObject holder = new GameObject("Prefabs");
			holder.SetActive(false);
			return holder;
		}
	}
}
