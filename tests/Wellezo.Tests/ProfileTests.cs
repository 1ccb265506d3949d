using System;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Network;
using Wellezo.Casino.Unity;
using Wellezo.Poker.Unity.Profile;
using WebServer;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// A guest's settings against the web back-end stand-in.
	/// </summary>
	[Collection("StandInPlayer")]
	public class ProfileTests : IDisposable
	{
		private readonly WebBackEnd server = new WebBackEnd();

		public ProfileTests()
		{
			StandInPlayer.Reset();
			HttpTests.PointClientAt(server);
		}

		public void Dispose()
		{
			ServerRequestManager.Instance.ShutDownRequests();
			WWWBehavior.ReleaseInstance();
			CasinoApp.Release();
			PlayerPrefs.DeleteKey("ug_access_token");
			server.Stop();
			StandInPlayer.Reset();
		}

		[Fact]
		public void AGuestsNewNameIsSentAndShownAndAnEmptyOneIsRefused()
		{
			string zid = ChipGiftsTests.Guest();
			GameObject field = new GameObject("PlayerName");
			UIInput input = field.AddComponent<UIInput>();
			input.value = "Guest";
			PlayerName playerName = field.AddComponent<PlayerName>();

			input.value = " Ann ";
			playerName.Submit();
			Assert.True(StandInPlayer.Run(() => CasinoApp.Instance.user.userData.firstName == "Ann", 10f));
			Assert.Equal("Ann", server.NameAndAvatar(zid).Key);
			Assert.Equal("Ann", input.value);

			input.value = "  ";
			playerName.Submit();
			Assert.Equal("Ann", input.value);
			StandInPlayer.Run(() => false, 0.5f);
			Assert.Equal("Ann", server.NameAndAvatar(zid).Key);
		}
	}
}
