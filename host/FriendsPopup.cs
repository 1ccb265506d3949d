// The start (not part of the game): the friend presence popup as its prefab would hold it (the friends in a table
// view, each cell with its labels, buttons and online light), and the lobby's friends button that the player taps.
using System;
using System.Linq;
using UnityEngine;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.Unity.FriendPresence;

namespace Host
{
	public static class FriendsPopup
	{
		public const string CellPrefabName = "FriendPresenceCell";

		/// <summary>Hands the player the popup's and its cell's prefabs, and puts the friends button in the lobby.</summary>
		public static FriendPresenceButton Add()
		{
			GameObject holder = new GameObject("Friend presence prefabs");
			holder.SetActive(false);
			GameObject cell = Cell(holder, CellPrefabName);
			FriendPresenceCellController controller = cell.AddComponent<FriendPresenceCellController>();
			controller.inviteButton = NGUITools.AddChild(cell).AddComponent<UIButton>();
			controller.joinButton = NGUITools.AddChild(cell).AddComponent<UIButton>();
			controller.inviteButtonLabel = controller.inviteButton.gameObject.AddComponent<UILabel>();
			controller.joinButtonLabel = controller.joinButton.gameObject.AddComponent<UILabel>();
			controller.inviteIconSprite = controller.inviteButton.gameObject.AddComponent<UISprite>();
			controller.joinIconSprite = controller.joinButton.gameObject.AddComponent<UISprite>();
			controller.stakesLabel = NGUITools.AddChild(cell).AddComponent<UILabel>();
			controller.isOnlineIndicator = NGUITools.AddChild(cell);
			cell.AddComponent<JoinFriendCellController>();
			StandInPlayer.AddAsset(CellPrefabName, cell);

			GameObject popup = NGUITools.AddChild(holder);
			popup.name = FriendPresenceButton.FriendListPrefabName;
			popup.AddComponent<FriendPresencePopupController>().noFriendsLabel = popup.AddComponent<UILabel>();
			List(popup, CellPrefabName);
			StandInPlayer.AddAsset(FriendPresenceButton.FriendListPrefabName, popup);

			// The friend banners (online, joined a table): the banner with its names, picture and tap.
			foreach (string name in new[] { "FriendOnlineBannerPopup", "FriendJoinedBannerPopup" })
			{
				GameObject banner = NGUITools.AddChild(holder);
				banner.name = name;
				OneImageBanner parts = banner.AddComponent<OneImageBanner>();
				parts.topnameLabel = NGUITools.AddChild(banner).AddComponent<UILabel>();
				parts.rightnameLabel = NGUITools.AddChild(banner).AddComponent<UILabel>();
				parts.profileImageSprite = NGUITools.AddChild(banner).AddComponent<UISprite>();
				parts.profileImage = NGUITools.AddChild(banner).AddComponent<UITexture>();
				parts.backgroundButton = banner.AddComponent<BannerButton>();
				banner.AddComponent<BannerLine>();
				StandInPlayer.AddAsset(name, banner);
			}
			GameObject button = new GameObject("FriendsButton");
			button.AddComponent<FriendPresence>();
			return button.AddComponent<FriendPresenceButton>();
		}

		/// <summary>A friend list's cell prefab under the holder: the table's cell, streamed in.</summary>
		public static GameObject Cell(GameObject holder, string name)
		{
			GameObject cell = NGUITools.AddChild(holder);
			cell.name = name;
			cell.AddComponent<DynamicTableCell>();
			cell.AddComponent<StreamingJob>();
			return cell;
		}

		/// <summary>The friend list in its parent: the friends' data source in a scroll view, and the table view of its cells.</summary>
		public static void List(GameObject parent, string cellPrefabName)
		{
			GameObject scroll = NGUITools.AddChild(parent);
			scroll.AddComponent<UIPanel>().baseClipRegion = new Vector4(0f, 0f, 300f, 500f);
			FriendPresenceDataSource list = parent.AddComponent<FriendPresenceDataSource>();
			list.scrollView = scroll.AddComponent<UIScrollView>();
			list.cellPrefabName = cellPrefabName;
			NGUITools.AddChild(parent).AddComponent<DynamicTableView>().dataSource = list;
		}

		/// <summary>The cells the popup shows: name, online or not, stakes.</summary>
		public static FriendPresenceCellController[] Cells()
		{
			return UnityEngine.Object.FindObjectsOfType<FriendPresenceCellController>().Where(c => c.gameObject.activeInHierarchy && c.GetComponent<DynamicTableCell>().CellData != null).ToArray();
		}

		public static string Row(FriendPresenceCellController cell)
		{
			return string.Format("{0} ({1}): {2} {3}", cell.inviteButtonLabel.text, cell.GetComponent<DynamicTableCell>().CellData.GetValue<string>(FriendPresenceDataSource.ZidKey),
				cell.isOnlineIndicator.activeSelf ? "online" : "offline", cell.stakesLabel.text).Trim();
		}

		/// <summary>The player taps the friends button; the popup's rows are printed each time they change.</summary>
		public static void Open(float end)
		{
			FriendPresenceButton button = Add();
			button.gameObject.AddComponent<PopupRows>();
			StandInPlayer.Run(null, 0.1f);
			button.OnPress(true);
		}
	}

	/// <summary>Prints a friend banner's lines once its owner has filled them.</summary>
	public class BannerLine : MonoBehaviour
	{
		private System.Collections.IEnumerator Start()
		{
			yield return null;
			OneImageBanner banner = GetComponent<OneImageBanner>();
			Console.WriteLine("[Host] Friend banner {0}: {1} {2}", name, banner.topnameLabel.text, banner.rightnameLabel.text);
		}
	}

	public class PopupRows : MonoBehaviour
	{
		private string shown = string.Empty;

		private void Update()
		{
			string rows = string.Join(" / ", FriendsPopup.Cells().Select(FriendsPopup.Row));
			if (rows != shown)
			{
				shown = rows;
				Console.WriteLine("[Host] Friend presence popup: " + rows);
			}
		}
	}
}
