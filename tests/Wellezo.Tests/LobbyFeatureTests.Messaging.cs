using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Casino.Unity;
using Wellezo.Casino.Unity.UI.Messaging;
using Wellezo.Poker.UI.Messaging;
using Xunit;

namespace Wellezo.Tests
{
	/// <summary>
	/// Unified messaging: the web back end's campaigns shown as popups by the popup layer.
	/// </summary>
	public partial class LobbyFeatureTests
	{
		/// <summary>Records the title of each messaging popup as it is shown, as the scene's popup layer sees it.</summary>
		private class ShownTitles : MonoBehaviour
		{
			public static readonly List<string> shown = new List<string>();

			private void Awake()
			{
				MessagingPopup popup = GetComponent<MessagingPopup>();
				popup.displayed += (sender, e) => shown.Add(popup.jsonControlledObjects[0].target.GetComponent<UILabel>().text);
			}
		}

		/// <summary>The messaging popup prefab: a title, a body and an OK button mapped to the server's values.</summary>
		private static GameObject AddPopupPrefab()
		{
			GameObject prefab = new GameObject("MessagingPopup");
			MessagingPopup popup = prefab.AddComponent<MessagingPopup>();
			List<JsonToGameObjectMapping> mappings = new List<JsonToGameObjectMapping>();
			foreach (string prefix in new[] { "title", "body", "ok" })
			{
				GameObject part = new GameObject(prefix);
				part.transform.parent = prefab.transform;
				part.AddComponent<UILabel>();
				mappings.Add(new JsonToGameObjectMapping { target = part, prefix = prefix, isButton = prefix == "ok" });
			}
			popup.jsonControlledObjects = mappings.ToArray();
			prefab.AddComponent<ShownTitles>();
			ShownTitles.shown.Clear();
			StandInPlayer.AddAsset("MessagingPopup", prefab);
			return prefab;
		}

		[Fact]
		public void TheServersTwoCampaignsShowOneAfterTheOtherAndAnAcceptedOneDoesNotComeAgain()
		{
			server.AddMessage("7|MessagingPopup|Weekend bonus|Double chips today");
			server.AddMessage("8|MessagingPopup|New tables|Try Jump poker");
			string zid = Guest();
			UiFrameworkTests.MakeLobbyPopupScene();
			GameObject prefab = AddPopupPrefab();
			MessagingManager manager = null;
			CasinoApp.Instance.features.Request<MessagingManager>(MessagingManager.Name, (feature, name, successful) => manager = (MessagingManager)feature);
			Assert.True(StandInPlayer.Run(() => manager != null, 10f));

			Assert.True(StandInPlayer.Run(() => ShownTitles.shown.Contains("Weekend bonus"), 5f), "the first is not shown");
			StandInPlayer.Run(() => false, 0.5f);
			Assert.DoesNotContain("New tables", ShownTitles.shown);
			MessagingPopup shownPopup = UnityEngine.Object.FindObjectsOfType<MessagingPopup>().Single(p => p.jsonControlledObjects[0].target.GetComponent<UILabel>().text == "Weekend bonus");
			Assert.Equal(new[] { "Weekend bonus", "Double chips today", "OK" }, shownPopup.jsonControlledObjects.Select(m => m.target.GetComponent<UILabel>().text));
			shownPopup.transform.Find("ok").gameObject.SendMessage("OnPress", false);
			Assert.True(StandInPlayer.Run(() => server.messageActions[zid][7].Count == 2, 5f));
			Assert.Equal(new[] { "displayed", "accepted" }, server.messageActions[zid][7]);
			Assert.True(StandInPlayer.Run(() => ShownTitles.shown.Contains("New tables"), 5f), "the second is not shown after the first");
			Assert.True(shownPopup == null);

			manager.RequestPopupFromTrigger(new MessagingTrigger(MessagingTrigger.TriggerType.AuthenticationComplete));
			StandInPlayer.Run(() => false, 1f);
			Assert.Single(ShownTitles.shown, "Weekend bonus");
		}
	}
}
