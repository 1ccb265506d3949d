using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Smartfox;
using Wellezo.Casino.Unity.UI.Popups;
using Xunit;

namespace Wellezo.Tests
{
	public partial class LoginFlowTests
	{
		/// <summary>The banned popup's prefab: its buttons with their labels, as the popup's fields name them.</summary>
		private static void AddBannedPopupPrefab()
		{
			LobbyFeatureTests.AddPrefab<BannedPopup>("BannedPopup", (prefab, popup) =>
			{
				popup.titleLabel = prefab.AddComponent<UILabel>();
				GameObject Part(string name)
				{
					GameObject part = new GameObject(name);
					part.transform.parent = prefab.transform;
					part.AddComponent<BoxCollider>();
					return part;
				}
				popup.bodyLabel = Part("Body").AddComponent<UILabel>();
				popup.tosButton = Part("Tos");
				popup.contactUsButton = Part("ContactUs");
				popup.acceptPenaltyButton = Part("AcceptPenalty");
				popup.cancelButton = Part("Cancel");
				LobbyFeatureTests.SetField(popup, "tosButtonLabel", popup.tosButton.AddComponent<UILabel>());
				LobbyFeatureTests.SetField(popup, "contactUsButtonLabel", popup.contactUsButton.AddComponent<UILabel>());
				LobbyFeatureTests.SetField(popup, "acceptPenaltyLabel", popup.acceptPenaltyButton.AddComponent<UILabel>());
				popup.contactUsButton.AddComponent<UIImageButtonBT>();
				LobbyFeatureTests.SetField(popup, "contactUsButtonSprite", popup.contactUsButton.AddComponent<UISprite>());
			});
		}

		[Fact]
		public void ABannedUsersLoginStaysOnTheLoginScreenAndShowsTheBan()
		{
			// The previous start: a guest logged in; the back end has banned it since.
			web.AddBan(PreviousGuestStart() + ":0:25");
			AddBannedPopupPrefab();

			StartApp();
			Assert.True(StandInPlayer.Run(() => Object.FindObjectsOfType<BannedPopup>().Any(), 10f), "no banned popup");

			BannedPopup popup = Object.FindObjectsOfType<BannedPopup>().Single();
			Assert.Equal(new[] { "LoginScreen" }, requestedScreens.ToArray());
			Assert.Null(SmartfoxConnectionManager.Instance.activeSession);
			Assert.Equal((int)Popup.PopupType.Ban, popup.messageType);
			Assert.Equal("Account Banned", popup.PopupTitle);
			Assert.Equal("Accept Penalty", popup.acceptPenaltyButton.GetComponent<UILabel>().text);
			Assert.True(popup.cancelButton.activeSelf);
			Assert.False(popup.contactUsButton.activeSelf);
		}

		[Theory]
		[InlineData(-1, Popup.PopupType.Warning, "Warning", "You have broken the Terms of Service. Another breach can get your account suspended or banned.")]
		[InlineData(1, Popup.PopupType.Suspend, "Account Suspended", "Your account has been suspended for breaking the Terms of Service.")]
		[InlineData(3, Popup.PopupType.Suspend, "Account Suspended", "Your account has been suspended for breaking the Terms of Service.")]
		public void AWarnedOrSuspendedUserSeesItsBanInTheShippedEnglishStrings(int status, Popup.PopupType type, string title, string body)
		{
			web.AddBan(PreviousGuestStart() + ":" + status + ":0");
			AddBannedPopupPrefab();

			StartApp();
			Assert.True(StandInPlayer.Run(() => Object.FindObjectsOfType<BannedPopup>().Any(), 10f), "no banned popup");

			BannedPopup popup = Object.FindObjectsOfType<BannedPopup>().Single();
			Assert.Equal((int)type, popup.messageType);
			Assert.Equal(title, popup.PopupTitle);
			Assert.Equal(body, popup.Body);
		}
	}
}
