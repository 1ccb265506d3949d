using UnityEngine;
using Wellezo.Casino.Smartfox;
using Wellezo.Poker.Unity.Zoom;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The zoom heartbeat: once the user's game-server session changes, it tells the presence server again where
	/// the user is.
	/// </summary>
	public partial class FriendsTests
	{
		[Fact]
		public void ANewGameServerSessionSendsTheHeartbeatAndWhereTheUserIsAgain()
		{
			OpenTheFriendListAsTheFirstGuest();
			Assert.True(StandInPlayer.Run(() => Logged("10001 is at"), 10f), "no first update");
			new GameObject("ZoomHeartbeat").AddComponent<ZoomHeartbeat>();
			StandInPlayer.Run(() => false, 0.5f);

			SmartfoxConnectionManager.Instance.SetActiveSession(SmartfoxConnectionManager.Instance.activeSession);

			Assert.True(StandInPlayer.Run(() => Logged("10001 is at", 2), 10f), "no update after the session changed");
		}
	}
}
