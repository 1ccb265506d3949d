using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Unity.UI;
using Wellezo.Poker.UI.Screens;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// The debug screen's buttons.
	/// </summary>
	public partial class LoginFlowTests
	{
		[Fact]
		public void DeletingTheCredentialsOnTheDebugScreenSendsTheNextStartToTheLoginScreen()
		{
			LogInAsANewGuest();
			ScreenManager.Instance.RequestScreenAsync(DebugScreen.Name);
			Assert.True(StandInPlayer.Run(() => Object.FindObjectOfType<DebugScreen>() != null, 10f), "no debug screen");
			Object.FindObjectOfType<DebugScreen>().gameObject.AddComponent<DeleteCredentials>().DeleteSecureGuestCredentials();
			CasinoApp.Release();
			StandInPlayer.Reset();
			requestedScreens.Clear();

			StartApp();

			Assert.Equal(new[] { "LoginScreen" }, requestedScreens.ToArray());
		}
	}
}
