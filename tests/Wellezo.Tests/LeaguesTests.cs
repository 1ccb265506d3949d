using System.Collections.Generic;
using GameServerStandIn;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Network;
using Wellezo.Casino.Platform.SmartFox.Packets.Request;
using Wellezo.Casino.Platform.SmartFox.Packets.Response;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Smartfox;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// Leagues against the stand-ins: the session's leagues user information hook.
	/// </summary>
	[Collection("StandInPlayer")]
	public class LeaguesTests
	{
		[Fact]
		public void SittingAtATableBringsTheLeaguesUserInformationOfTheSeatedPlayersToARegisteredSession()
		{
			StandInPlayer.Reset();
			new CasinoApp();
			WebBackEnd web = new WebBackEnd();
			GameServer game = new GameServer(0, new Dictionary<string, string>(), 0);
			PokerSession session = new PokerSession();
			LeaguesUserInfo received = null;
			PokerSession.LeaguesUserInfoReceivedEventHandler handler = (command, packet) => received = (LeaguesUserInfo)packet;
			PokerSession.LeaguesUserInfoReceived += handler;
			try
			{
				web.AddSmartFoxServer("127.0.0.1:" + game.Port);
				HttpTests.PointClientAt(web);
				SmartfoxConnectionManager.Instance.SetActiveSession(session);
				session.SetSessionActivated();
				session.LogIn(new Login { zid = "guest-1", password = "pw" }, PokerSession.Zone);
				Assert.True(StandInPlayer.Run(() => session.isLoggedIn, 10f), "not logged in");
				session.RegisterForUserInformationWithLeagues();

				session.JoinRoomAndBuyInAtMax(9, 50, 100, "normal");

				Assert.True(StandInPlayer.Run(() => received != null, 10f), "no leagues user information");
				Assert.Equal(2, received.playerData.Count);
				Assert.All(received.playerData, player => Assert.Equal(0, player.leaguesTier));
				Assert.Contains(received.playerData, player => player.seatNumber == 0);
			}
			finally
			{
				PokerSession.LeaguesUserInfoReceived -= handler;
				SlotsTests.Stop(web, game);
			}
		}
	}
}
