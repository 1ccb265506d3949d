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
	/// <summary>The game server's level-up of the user reaches the user data and the lobby's title/level label.</summary>
	public partial class TableTests
	{
		[Fact]
		public void TheHandsPlayedLevelTheUserUpAtTheServersThresholdAndTheLobbysTitleAndLevelFollows()
		{
			this.server.levelThresholds = new[] { 1, 3 };
			CasinoApp.Instance.SetupUserInstance<GuestUser>();
			PokerUserData data = new PokerUserData();
			data.InitFromGuestDictionary(new CheckableDictionary(new Dictionary<string, object> { { PokerUserData.LevelKey, 0u } }));
			CasinoApp.Instance.user.userData = data;
			TitleAndLevel view = new GameObject("TitleAndLevel").AddComponent<TitleAndLevel>();
			view.titleAndLevel = view.gameObject.AddComponent<UILabel>();
			StandInPlayer.Frame();
			Assert.Equal("Level 0", view.titleAndLevel.text);

			this.PlayHand(table => table.CallOrCheck(), () => false);

			Assert.True(StandInPlayer.Run(() => view.titleAndLevel.text == "Level 1", Seconds), view.titleAndLevel.text);
			Assert.Equal(1u, PokerUser.userData.GetUnsignedIntProperty(PokerUserData.LevelKey));
			Assert.Contains("table 2: alice levels up to 1", this.serverLog.ToArray());
		}
	}
}
