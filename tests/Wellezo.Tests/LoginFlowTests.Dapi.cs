using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Unity.DRAVALIN;
using Wellezo.Dravalin;
using UnityEngine;
using Xunit;

namespace Wellezo.Tests
{
	public partial class LoginFlowTests
	{
		[Fact]
		public void AfterLoginTheDapiSessionIsEstablishedThroughTheWebBackEnd()
		{
			User user = LogInAsANewGuest();

			WellezoEventManager dapi = Service.Get<WellezoEventManager>();
			Assert.True(StandInPlayer.Run(() => dapi.signedInZid != null, 10f), "no DAPI sign-in: " + dapi.signInError);
			Assert.Equal(user.userData.zid, dapi.signedInZid);
			Assert.Contains(user.userData.zid, web.dapiSessions);
			Assert.Null(Service.Get<Gametoken>().TokenId);
		}

		[Fact]
		public void AfterAFacebookLoginItsSignInEstablishesTheDapiSession()
		{
			User user = LogInWithFacebook("777123");

			WellezoEventManager dapi = Service.Get<WellezoEventManager>();
			Assert.True(StandInPlayer.Run(() => dapi.signedInZid != null, 10f), "no DAPI sign-in: " + dapi.signInError);
			Assert.Equal(user.userData.zid, dapi.signedInZid);
			Assert.Contains(user.userData.zid, web.dapiSessions);
		}

		[Fact]
		public void ARefusedDapiSessionReopensTheGameTokenAndClearsTheGameState()
		{
			User user = LogInAsANewGuest();
			Assert.True(StandInPlayer.Run(() => Service.Get<WellezoEventManager>().signedInZid != null, 10f));
			Service.Get<GameState>().data = new GameStateData();

			long otherZid = long.Parse(user.userData.zid) + 1000;
			DRAVALINCasinoAuth.GuestLogin(otherZid, user.dapiSession.token, user.dapiExpiry.token, "1");

			Assert.True(StandInPlayer.Run(() => Service.Get<Gametoken>().TokenId != null, 10f), "the game token was not re-opened");
			Assert.Null(Service.Get<GameState>().data);
			Assert.DoesNotContain(otherZid.ToString(), web.dapiSessions);
		}
	}
}
