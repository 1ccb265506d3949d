using System;
using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Unity.UI.Popups;
using Wellezo.Poker.UI.Screens;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The debug and slots screens' parts: the test popups, the slots settings button and the build label.
	/// </summary>
	[Collection("StandInPlayer")]
	public class ScreensTests : IDisposable
	{
		public ScreensTests()
		{
			StandInPlayer.Reset();
			CasinoApp.Release();
		}

		public void Dispose()
		{
			CasinoApp.Release();
			StandInPlayer.Reset();
		}

		[Fact]
		public void TheDebugScreensTestPopupsShowEachPopupByNameAndTheScreenTakesTheLastAwayWithIt()
		{
			StandInPlayer.AddAsset("OneButtonPopup", new GameObject("OneButtonPopup", typeof(OneButtonPopup)));
			StandInPlayer.AddAsset(ErrorBanner.PrefabName, new GameObject(ErrorBanner.PrefabName, typeof(ErrorBanner)));
			TestPopups debugScreen = new GameObject("DebugScreen").AddComponent<TestPopups>();

			debugScreen.ShowOneButtonPopup();
			debugScreen.ShowBannerPopup();
			Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<OneButtonPopup>().Length);
			Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<ErrorBanner>().Length);

			UnityEngine.Object.Destroy(debugScreen.gameObject);
			StandInPlayer.Frame();
			Assert.Single(UnityEngine.Object.FindObjectsOfType<ErrorBanner>());
			Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<OneButtonPopup>().Length);
		}

		[Fact]
		public void TheSlotsSettingsButtonSlidesTheSettingsInWhilePressedAndOutOnRelease()
		{
			GameObject screen = new GameObject("SlotsScreen");
			screen.SetActive(false);
			SlotMachineSettingsButton button = screen.AddComponent<SlotMachineSettingsButton>();
			button.sprite = NGUITools.AddChild(screen).AddComponent<UISprite>();
			button.upSpriteName = "settings_up";
			button.downSpriteName = "settings_down";
			button.inGameSettings = NGUITools.AddChild(screen);
			button.inGameSettings.transform.localPosition = new Vector3(-600f, 0f, 0f);
			screen.SetActive(true);
			StandInPlayer.Frame();

			button.sprite.gameObject.SendMessage("OnPress", true);
			Assert.True(StandInPlayer.Run(() => button.inGameSettings.transform.localPosition.x == 0f, 2f), button.inGameSettings.transform.localPosition.ToString());
			Assert.Equal("settings_up", button.sprite.spriteName);

			button.sprite.gameObject.SendMessage("OnPress", false);
			Assert.True(StandInPlayer.Run(() => button.inGameSettings.transform.localPosition.x == -600f, 2f), button.inGameSettings.transform.localPosition.ToString());
			Assert.Equal("settings_down", button.sprite.spriteName);
		}

		[Fact]
		public void TheBuildLabelShowsThePlatformTheAppsVersionAndTheServersEnvironment()
		{
			new CasinoApp();
			ServerConfig.activeServer = new HttpTests.LoopbackServer("http://127.0.0.1:1");
			Application.platform = RuntimePlatform.Android;
			try
			{
				UILabel label = new GameObject("BuildVersion", typeof(UILabel), typeof(BuildVersionScript)).GetComponent<UILabel>();
				StandInPlayer.Frame();
				Assert.Equal("UnityAndroid " + Application.version + "(loopback)", label.text);
			}
			finally
			{
				Application.platform = RuntimePlatform.LinuxPlayer;
			}
		}
	}
}
