using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Config;
using Wellezo.Casino.Network;
using Wellezo.Casino.Session;
using Wellezo.Casino.Unity;
using Wellezo.Poker;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// Guest and secure-guest logins of the app's user against the web back-end stand-in on loopback.
	/// </summary>
	[Collection("StandInPlayer")]
	public class AuthTests : IDisposable
	{

		private static readonly string[] StoredKeys = {
			"lastLoggedInAs", "areStoredCredentialsValid", "ug_access_token", "ug_signed_request", "dapiSession", "dapiExpiry",
			SecureGuestUser.EmailKey, SecureGuestUser.PasswordKey, SecureGuestUser.AccessTokenKey
		};

		private readonly WebBackEnd server = new WebBackEnd();
		private readonly WWWBehavior www;

		public AuthTests()
		{
			StandInPlayer.Reset();
			foreach (string key in StoredKeys) PlayerPrefs.DeleteKey(key);
			server.AddSecureGuest("ann@example.com", "s3cret");
			www = HttpTests.PointClientAt(server);
			new PokerApp();
		}

		public void Dispose()
		{
			ServerRequestManager.Instance.ShutDownRequests();
			WWWBehavior.ReleaseInstance();
			CasinoApp.Release();
			server.Stop();
			StandInPlayer.Reset();
		}

		/// <summary>Logs the app's user in and runs frames until the login completes or fails.</summary>
		private static int LogIn(User user)
		{
			bool completed = false;
			int failedWith = 0;
			user.loginCompleted += u => completed = true;
			user.loginFailed += (u, errorCode, result) => failedWith = errorCode;
			user.LogIn();
			Assert.True(StandInPlayer.Run(() => completed || failedWith != 0, 10f));
			return failedWith;
		}

		[Fact]
		public void ANewGuestLogsInWithAZidAndItsCredentialsAreStored()
		{
			CasinoApp.Instance.SetupUserInstance<GuestUser>();
			User user = CasinoApp.Instance.user;

			Assert.Equal(0, LogIn(user));

			Assert.Equal(User.UserType.Guest, user.type);
			Assert.False(string.IsNullOrEmpty(user.userData.zid));
			Assert.Same(user.userData, UserData.Instance);
			Assert.Equal(user.accessToken.token, LocalStorage.instance.GetString("ug_access_token", null));
			Assert.Equal(user.signedRequest.token, LocalStorage.instance.GetString("ug_signed_request", null));
			Assert.True(user.areCachedCredentialsValid);
			Assert.Equal(1, user.sessionCount);

			// A user action sent now carries the user's credentials, so the back end takes it.
			AjaxResponse levers = null;
			new HttpTests.TestAjaxRequest("getLevers").Send(null, r => levers = r, r => levers = r);
			Assert.True(StandInPlayer.Run(() => levers != null, 10f));
			Assert.True(levers.success);
		}

		[Fact]
		public void OnTheNextStartTheStoredGuestCredentialsAreRestored()
		{
			CasinoApp.Instance.SetupUserInstance<GuestUser>();
			Assert.Equal(0, LogIn(CasinoApp.Instance.user));
			string zid = CasinoApp.Instance.user.userData.zid;
			string token = CasinoApp.Instance.user.accessToken.token;

			// Next start: a new app root makes the user of the type that last logged in.
			CasinoApp.Release();
			new PokerApp();
			CasinoApp.Instance.SetupUserInstance<User>();
			User user = CasinoApp.Instance.user;
			Assert.IsType<GuestUser>(user);
			Assert.True(user.Restore());
			Assert.True(user.usingStoredCredentials);
			Assert.Equal(token, user.accessToken.token);

			Assert.Equal(0, LogIn(user));
			Assert.Equal(zid, user.userData.zid);
		}

		[Fact]
		public void ASecureGuestWithAWrongOrEmptyPasswordGetsTheFailurePath()
		{
			CasinoApp.Instance.SetupUserInstance<SecureGuestUser>();
			SecureGuestUser user = (SecureGuestUser)CasinoApp.Instance.user;
			Assert.True(user.type.IsSecureGuestUser());

			user.SetLoginCredentials("ann@example.com", "wrong");
			Assert.Equal((int)EPErrorCode.LoginFailure, LogIn(user));
			user.SetLoginCredentials("ann@example.com", string.Empty);
			Assert.Equal((int)EPErrorCode.MissingParams, LogIn(user));

			string email, password;
			SecureGuestUser.GetCachedCredentials(out email, out password);
			Assert.Null(email);
			Assert.Null(password);
			Assert.Null(user.userData);
			Assert.False(user.Restore());
		}

		[Fact]
		public void LoggingOutForgetsTheCredentialsAndTellsTheListeners()
		{
			CasinoApp.Instance.SetupUserInstance<SecureGuestUser>();
			SecureGuestUser user = (SecureGuestUser)CasinoApp.Instance.user;
			user.SetLoginCredentials("ann@example.com", "s3cret");
			Assert.Equal(0, LogIn(user));
			string email, password;
			SecureGuestUser.GetCachedCredentials(out email, out password);
			Assert.Equal("s3cret", password);

			User.LogoutReason? told = null;
			User loggedOut = null;
			LogoutHandler onLoggedOut = (u, reason) => loggedOut = u;
			user.logout += (u, reason) => told = reason;
			User.LoggedOut += onLoggedOut;
			try
			{
				user.LogOut(User.LogoutReason.UserRequested);
			}
			finally
			{
				User.LoggedOut -= onLoggedOut;
			}

			Assert.Equal(User.LogoutReason.UserRequested, told);
			Assert.Same(user, loggedOut);
			Assert.Null(user.accessToken);
			Assert.Null(user.userData);
			Assert.Null(user.email);
			SecureGuestUser.GetCachedCredentials(out email, out password);
			Assert.Null(email);
			Assert.Null(password);
			Assert.False(user.areCachedCredentialsValid);
			Assert.False(new SecureGuestUser().Restore());
		}
	}
}
