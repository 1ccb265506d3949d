using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Wellezo.Casino.Unity.UI.DynamicTable;
using Wellezo.Poker.Unity.UserList;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The user list (UserListDataSource) filled with the friends, as its prefab holds it: a table view over it, its
	/// cells selectable.
	/// </summary>
	public partial class FriendsTests
	{
		/// <summary>The list's internal behaviours, added as their prefab holds them.</summary>
		private static System.Type UserListType(string name)
		{
			return typeof(UserListDataSource).Assembly.GetType("Wellezo.Poker.Unity.UserList." + name);
		}

		private static UserListDataSource UserListOfFriends()
		{
			// An asset, as the prefab is: not awake.
			GameObject cell = new GameObject("UserListCell");
			cell.SetActive(false);
			cell.AddComponent<DynamicTableCell>();
			cell.AddComponent<StreamingJob>();
			cell.AddComponent<DynamicTableCellSelection>().cell = cell.GetComponent<DynamicTableCell>();
			GameObject background = NGUITools.AddChild(cell);
			background.AddComponent<UISprite>();
			LobbyFeatureTests.SetField(cell.AddComponent(UserListType("HandleUserListCellSelection")), "background", background);
			StandInPlayer.AddAsset(cell.name, cell);
			GameObject scroll = new GameObject("Scroll");
			scroll.AddComponent<UIPanel>().baseClipRegion = new Vector4(0f, 0f, 300f, 500f);
			scroll.AddComponent<UIScrollView>();
			GameObject sourceObject = new GameObject("UserList");
			sourceObject.SetActive(false);
			UserListDataSource source = sourceObject.AddComponent<UserListDataSource>();
			LobbyFeatureTests.SetField(source, "uiScrollView", scroll.GetComponent<UIScrollView>());
			LobbyFeatureTests.SetField(source, "cellPrefabName", cell.name);
			LobbyFeatureTests.SetField(sourceObject.AddComponent(UserListType("PopulateUserListWithFriends")), "dataSource", source);
			sourceObject.AddComponent<UserListNameFilter>().inputField = sourceObject.AddComponent<UIInput>();
			GameObject tableObject = new GameObject("Table");
			tableObject.SetActive(false);
			tableObject.AddComponent<DynamicTableView>().SetDataSource(source);
			tableObject.SetActive(true);
			sourceObject.SetActive(true);
			return source;
		}

		private static DynamicTableCell[] UserCells(UserListDataSource list)
		{
			return list.GetScrollView().GetComponentsInChildren<DynamicTableCell>().Where(c => c.CellData != null).ToArray();
		}

		[Fact]
		public void TheUserListShowsTheFriendsAndFiltersThemByName()
		{
			OpenTheFriendListAsTheFirstGuest();
			UserListDataSource list = UserListOfFriends();
			Assert.True(StandInPlayer.Run(() => UserCells(list).Length == 2, 10f), "no friends in the list");

			UserListNameFilter filter = list.GetComponent<UserListNameFilter>();
			filter.inputField.value = "1000";
			filter.InputUpdated();
			Assert.Equal(2, list.GetCellCount());
			filter.inputField.value = "10003";
			filter.InputUpdated();

			Assert.Equal(1, list.GetCellCount());
			Assert.Equal("Player 10003", list.GetTableCellDataAtIndex(0).GetValue<string>(UserListDataSource.NameKey));
			Assert.Equal(new[] { "10003" }, UserCells(list).Where(c => c.gameObject.activeSelf).Select(c => c.CellData.GetValue<string>(UserListDataSource.ZidKey)).ToArray());
		}

		[Fact]
		public void SelectingAUserCellMarksItAndHandsTheUsersZidOn()
		{
			OpenTheFriendListAsTheFirstGuest();
			UserListDataSource list = UserListOfFriends();
			Assert.True(StandInPlayer.Run(() => UserCells(list).Length == 2, 10f), "no friends in the list");
			HashSet<string> selected = null;
			list.usersSelected += zids => selected = zids;

			DynamicTableCell cell = UserCells(list).First(c => c.dataIndex == 1);
			cell.CellSelection.OnCellSelected();

			Assert.Equal(new[] { list.GetTableCellDataAtIndex(1).GetValue<string>(UserListDataSource.ZidKey) }, selected.ToArray());
			GameObject background = cell.transform.GetChild(0).gameObject;
			Assert.True(background.activeSelf);
			Assert.True(Color.green == background.GetComponent<UISprite>().color);
		}
	}
}
