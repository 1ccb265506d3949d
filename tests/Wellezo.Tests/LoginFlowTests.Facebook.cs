using System;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity;
using Wellezo.Poker;
using UnityEngine;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The Login screen's Facebook path: the Facebook SDK stand-in signs in the user its setting names.
	/// </summary>
	public partial class LoginFlowTests
	{
		private User LogInWithFacebook(string facebookUserId)
		{
			Environment.SetEnvironmentVariable(FB.UserIdSetting, facebookUserId);
			StartApp();
			CasinoApp.Instance.SetupUserInstance<FacebookUser>();
			PokerRouter.Instance.BeginAuthFlow();
			Assert.True(StandInPlayer.Run(() => requestedScreens.Contains("LobbyScreen"), 10f), "the lobby was not reached");
			return CasinoApp.Instance.user;
		}

		[Fact]
		public void FacebookLoginReachesTheLobbyAndTheNextStartRestoresTheSameFacebookUser()
		{
			User user = LogInWithFacebook("100001");

			Assert.Equal(new[] { "LoginScreen", "LobbyScreen" }, requestedScreens.ToArray());
			Assert.Equal(User.UserType.Fb, user.type);
			string zid = user.userData.zid;
			Assert.True(InLobby(zid));

			CasinoApp.Release();
			StandInPlayer.Reset();
			WWWBehavior.ReleaseInstance();
			WWWBehavior www = WWWBehavior.Instance;
			SmartfoxConnectionManager.Instance.ReleaseActiveSession();
			requestedScreens.Clear();
			Environment.SetEnvironmentVariable(FB.UserIdSetting, null);
			StartApp();
			Assert.True(StandInPlayer.Run(() => requestedScreens.Contains("LobbyScreen"), 10f), "the lobby was not reached");

			Assert.Equal(new[] { "LobbyScreen" }, requestedScreens.ToArray());
			Assert.IsType<FacebookUser>(CasinoApp.Instance.user);
			Assert.Equal(zid, CasinoApp.Instance.user.userData.zid);
		}

		[Fact]
		public void ACancelledFacebookLoginStaysOnTheLoginScreen()
		{
			Environment.SetEnvironmentVariable(FB.UserIdSetting, null);
			StartApp();
			CasinoApp.Instance.SetupUserInstance<FacebookUser>();
			User user = CasinoApp.Instance.user;
			bool cancelled = false;
			user.loginCancelled += u => cancelled = true;

			PokerRouter.Instance.BeginAuthFlow();
			StandInPlayer.Run(null, 0.5f);

			Assert.True(cancelled);
			Assert.Equal(new[] { "LoginScreen" }, requestedScreens.ToArray());
			Assert.Null(SmartfoxConnectionManager.Instance.activeSession);
			Assert.Null(user.userData);
		}

		[Fact]
		public void LoggingOutOfFacebookReturnsToTheLoginScreenAndForgetsTheFacebookUser()
		{
			User user = LogInWithFacebook("100002");
			Assert.Equal("LobbyScreen", requestedScreens[requestedScreens.Count - 1]);

			user.LogOut(User.LogoutReason.UserRequested);

			Assert.Equal("LoginScreen", requestedScreens[requestedScreens.Count - 1]);
			Assert.Null(SmartfoxConnectionManager.Instance.activeSession);
			Assert.False(FB.IsLoggedIn);
			Assert.False(new FacebookUser().Restore());
		}
	}
}
