using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Unity.UI.Messaging;
using Wellezo.Poker.UI.Messaging;
using Wellezo.Poker.UI.Popups;
using Xunit;

namespace Wellezo.Tests
{
	public partial class LobbyFeatureTests
	{
		[Fact]
		public void TheTermsUpdatePopupShowsOnceAndItsConfirmationIsRecordedSoItDoesNotComeAgain()
		{
			server.AddMessage("9|TOSUpdatePopup|Our terms changed|Read the new terms");
			string zid = Guest();
			UiFrameworkTests.MakeLobbyPopupScene();
			new GameObject("MainMenuScreenNew").AddComponent<Animator>().SetBool("displayClubPopupTOS", true);
			GameObject prefab = new GameObject("TOSUpdatePopup");
			TOSUpdatePopup template = prefab.AddComponent<TOSUpdatePopup>();
			GameObject confirm = new GameObject("confirm");
			confirm.transform.parent = prefab.transform;
			typeof(TOSUpdatePopup).GetField("confirmButton", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(template, confirm);
			StandInPlayer.AddAsset(prefab.name, prefab);
			MessagingManager manager = null;
			CasinoApp.Instance.features.Request<MessagingManager>(MessagingManager.Name, (feature, name, successful) => manager = (MessagingManager)feature);
			Assert.True(StandInPlayer.Run(() => manager != null, 10f));

			TOSUpdatePopup shown = Object.FindObjectsOfType<TOSUpdatePopup>().Single(p => p.gameObject != prefab);
			shown.transform.Find("confirm").gameObject.SendMessage("OnPress", true);
			Assert.True(StandInPlayer.Run(() => server.messageActions[zid].ContainsKey(9) && server.messageActions[zid][9].Contains("accepted"), 5f));
			StandInPlayer.Frame();
			Assert.True(shown == null);
			Assert.False(GameObject.Find("MainMenuScreenNew").GetComponent<Animator>().GetBool("displayClubPopupTOS"));

			manager.RequestPopupFromTrigger(new MessagingTrigger(MessagingTrigger.TriggerType.AuthenticationComplete));
			StandInPlayer.Run(() => false, 1f);
			Assert.Equal(new[] { prefab }, Object.FindObjectsOfType<TOSUpdatePopup>().Select(p => p.gameObject));
		}
	}
}
