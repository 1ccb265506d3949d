using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Auth;
using Wellezo.Casino.Unity.UI.Popups;
using Xunit;

namespace Wellezo.Tests
{
	public partial class LoginFlowTests
	{
		[Fact]
		public void TheEditFacebookPermissionsButtonAsksFacebookAgainThroughThePermissionsPopup()
		{
			FacebookUser user = (FacebookUser)LogInWithFacebook("100007");
			CasinoApp.Instance.levers.Set(EditFacebookPermissionsButton.ShowEditFacebookPermissionButtonLeverKey, true);
			LobbyFeatureTests.AddPrefab<OneTimeFacebookPermissionsPopup>(OneTimeFacebookPermissionsPopup.Name, (root, popup) =>
			{
				GameObject edit = new GameObject("EditPermissions");
				edit.transform.parent = root.transform;
				popup.buttonLabel = edit.AddComponent<UILabel>();
				LobbyFeatureTests.SetField(popup, "editPermsButton", edit);
			});
			EditFacebookPermissionsButton button = new GameObject("EditFacebookPermissions").AddComponent<EditFacebookPermissionsButton>();
			bool refreshed = false;
			user.permissionRefreshCompleted += () => refreshed = true;
			StandInPlayer.Frame();
			Assert.True(button.gameObject.activeSelf);

			button.OnPress(false);
			Assert.True(StandInPlayer.Run(() => Object.FindObjectsOfType<OneTimeFacebookPermissionsPopup>().Length == 1, 5f), "no permissions popup");
			StandInPlayer.Frame();
			Object.FindObjectsOfType<OneTimeFacebookPermissionsPopup>().Single().transform.Find("EditPermissions").gameObject.SendMessage("OnPress", false);

			Assert.True(StandInPlayer.Run(() => refreshed && Object.FindObjectsOfType<OneTimeFacebookPermissionsPopup>().Length == 0, 5f), "the permissions were not asked again");
			button.OnPress(false);
			Assert.True(StandInPlayer.Run(() => Object.FindObjectsOfType<OneTimeFacebookPermissionsPopup>().Length == 1, 5f), "the edit did not end");
		}
	}
}
