using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Config;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker;
using Wellezo.Poker.Features.PlayerPreferences;
using Wellezo.Poker.UI.Screens;
using Wellezo.Poker.Unity;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The start as the host runs it: the first scene's root object wakes PokerBootstrap, which brings up the app
	/// root, checks whether the game is available and hands over to the router.
	/// </summary>
	[Collection("StandInPlayer")]
	public class StartTests : IDisposable
	{
		private class StartTestServer : ServerConfig.Server
		{
			public StartTestServer() : base("start", null, "/poker/pokerkit/api/", null, "/images/", null) { }
		}

		/// <summary>
		/// ServerConfig keeps the first server list it reads for the whole process, so every test points this one
		/// entry at its own back end.
		/// </summary>
		private static readonly StartTestServer testServer = new StartTestServer();

		private readonly WebBackEnd server = new WebBackEnd();
		private readonly List<string> requestedScreens = new List<string>();
		private string checkOutcome;

		public StartTests()
		{
			StandInPlayer.Reset();
			CasinoApp.Release();
			PlayerPrefs.DeleteAll();
			ScreenManager.Instance.onScreenTransition += (from, to) => requestedScreens.Add(to);
			GameUnavailableChecker.Instance.onGameUnavailableRequired += (title, body) => checkOutcome = "required:" + title;
			GameUnavailableChecker.Instance.onGameUnavailableNotRequired += () => checkOutcome = "not required";
			GameUnavailableChecker.Instance.onGameUnavailableFailed += () => checkOutcome = "failed";
		}

		public void Dispose()
		{
			server.Stop();
			CasinoApp.Release();
			StandInPlayer.Reset();
			PlayerPrefs.DeleteAll();
		}


		/// <summary>
		/// The host's scene and settings: the server list with the web back end, its name stored as the active
		/// server, then the root object with PokerBootstrap and its reachability monitor.
		/// </summary>
		private void StartApp(string baseUrl)
		{
			testServer.baseUrl = baseUrl;
			testServer.baseStaticUrl = baseUrl;
			testServer.gameUnavailableUrl = baseUrl + "/gameUnavailable";
			AppConfig.Instance.serverList = new ServerList { Servers = new ServerConfig.Server[] { testServer } };
			PlayerPrefs.SetString(ServerConfig.LeverKey, "start");
			Host.Program.StartScene();
			StandInPlayer.Run(() => requestedScreens.Count > 0 || (checkOutcome != null && checkOutcome.StartsWith("required")), 10f);
		}

		[Fact]
		public void StartBringsUpTheAppAndLoginBecomesTheActiveScreen()
		{
			string[] activeScreens = null;
			string loadedScreen = null;
			ScreenManager.Instance.ActiveScreenChanged += (names, stack) => activeScreens = names;
			ScreenManager.Instance.OnScreenLoaded += name => loadedScreen = name;
			server.Start(HttpTests.FreePort());
			StartApp(server.baseUrl);
			StandInPlayer.Run(() => activeScreens != null, 10f);

			Assert.IsType<PokerApp>(CasinoApp.Instance);
			Assert.NotNull(CasinoApp.Instance.levers);
			Assert.NotNull(CasinoApp.Instance.features);
			Assert.NotNull(UnityEngine.Object.FindObjectOfType<PokerBootstrap>());
			Assert.Equal("start", ServerConfig.activeServer.name);
			Assert.Equal("not required", checkOutcome);
			Assert.Equal(new[] { "LoginScreen" }, requestedScreens.ToArray());
			Assert.Equal(new[] { "LoginScreen" }, activeScreens);
			Assert.Equal("LoginScreen", loadedScreen);
			Assert.Equal(ScreenState.ACTIVE, Assert.IsType<LoginScreen>(ScreenManager.Instance.GetScreen("LoginScreen")).currentScreenState);
		}

		[Theory]
		[InlineData("Down|Back soon", "Back soon")]
		[InlineData("Maintenance", "")]
		public void UnavailableGameKeepsThePlayerOffTheLoginScreenAndShowsTheServersMessage(string message, string body)
		{
			UiFrameworkTests.MakeLobbyPopupScene();
			GameObject prefabs = new GameObject("Prefabs");
			prefabs.SetActive(false);
			Host.PopupLayer.AddNoButtonPopup(prefabs);
			server.gameUnavailableMessage = message.Split('|');
			server.Start(HttpTests.FreePort());
			StartApp(server.baseUrl);
			InfinitePopup popup = null;
			StandInPlayer.Run(() => (popup = UnityEngine.Object.FindObjectOfType<InfinitePopup>()) != null, 5f);

			Assert.Equal("required:" + message.Split('|')[0], checkOutcome);
			Assert.Empty(requestedScreens);
			Assert.NotNull(popup);
			Assert.Equal(message.Split('|')[0], popup.PopupTitle);
			Assert.Equal(body, popup.Body);
		}

		[Fact]
		public void TheSettingsThePlayerChoseAreKeptForTheNextStart()
		{
			server.Start(HttpTests.FreePort());
			StartApp(server.baseUrl);
			CasinoApp.Instance.features.GetFeature<PlayerPreferencesFeature>().SetMusicSetting(false);

			// The next start on the same device.
			CasinoApp.Release();
			StandInPlayer.Reset();
			requestedScreens.Clear();
			ScreenManager.Instance.onScreenTransition += (from, to) => requestedScreens.Add(to);
			StartApp(server.baseUrl);

			Assert.Equal(new[] { "LoginScreen" }, requestedScreens.ToArray());
			Assert.False(CasinoApp.Instance.features.GetFeature<PlayerPreferencesFeature>().GetSetting(PlayerPreferencesFeature.OptionMusic));
			Assert.True(CasinoApp.Instance.features.GetFeature<PlayerPreferencesFeature>().GetSetting(PlayerPreferencesFeature.OptionSoundFX));
		}

		[Fact]
		public void UnansweredCheckStillLeadsToLogin()
		{
			StartApp("http://127.0.0.1:" + HttpTests.FreePort());

			Assert.Equal("failed", checkOutcome);
			Assert.Equal(new[] { "LoginScreen" }, requestedScreens.ToArray());
		}

		[Fact]
		public void BootstrapRaisesPauseResumeAndQuitToItsCurrentListeners()
		{
			server.Start(HttpTests.FreePort());
			StartApp(server.baseUrl);
			Bootstrap bootstrap = UnityEngine.Object.FindObjectOfType<Bootstrap>();
			List<string> heard = new List<string>();
			Bootstrap.AppPauseResumeHandler paused = () => heard.Add("paused");
			bootstrap.AppPaused += paused;
			bootstrap.AppResumed += () => heard.Add("resumed");
			bootstrap.AppQuit += () => heard.Add("quit");

			StandInPlayer.SendToAll("OnApplicationPause", true);
			bootstrap.AppPaused -= paused;
			StandInPlayer.SendToAll("OnApplicationPause", true);
			StandInPlayer.SendToAll("OnApplicationPause", false);
			Application.Quit();

			Assert.Equal(new[] { "paused", "resumed", "quit" }, heard.ToArray());
		}
	}
}
