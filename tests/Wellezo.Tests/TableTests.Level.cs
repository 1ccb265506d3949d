using System.Collections.Generic;
using System.Linq;
using GameServerStandIn;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Utility;
using Wellezo.Poker.Auth;
using Wellezo.Poker.UI.Screens;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>The user's level-up from the game server reaches the user data and the lobby's title/level label.</summary>
	public partial class TableTests
	{
		[Fact]
		public void TheServersLevelUpReachesTheUsersLevelAndTheLobbysTitleAndLevelFollows()
		{
			this.SitDown();
			Assert.True(StandInPlayer.Run(() => this.model.hasUserSeated, Seconds), "not seated");
			CasinoApp.Instance.SetupUserInstance<GuestUser>();
			PokerUserData data = new PokerUserData();
			data.InitFromGuestDictionary(new CheckableDictionary(new Dictionary<string, object> { { PokerUserData.LevelKey, 7u } }));
			CasinoApp.Instance.user.userData = data;
			TitleAndLevel view = new GameObject("TitleAndLevel").AddComponent<TitleAndLevel>();
			view.titleAndLevel = view.gameObject.AddComponent<UILabel>();
			StandInPlayer.Frame();
			Assert.Equal("Level 7", view.titleAndLevel.text);

			Room room = this.server.rooms.Single(r => r.id == 2);
			lock (room.users)
			{
				room.users.Single(user => user.zid == "alice").Send("%xt%userLevelledUp%2%{\"level\":8,\"reward\":500}%");
			}
			Assert.True(StandInPlayer.Run(() => view.titleAndLevel.text == "Level 8", Seconds), view.titleAndLevel.text);
			Assert.Equal(8u, PokerUser.userData.GetUnsignedIntProperty(PokerUserData.LevelKey));
		}
	}
}
