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
			StandInPlayer.AddAsset("MessagingPopup", prefab);
			return prefab;
		}

		/// <summary>The popup made from the prefab whose title says <paramref name="title"/>.</summary>
		private static MessagingPopup PopupTitled(GameObject prefab, string title)
		{
			return UnityEngine.Object.FindObjectsOfType<MessagingPopup>().Single(p => p.gameObject != prefab && p.jsonControlledObjects[0].target.GetComponent<UILabel>().text == title);
		}

		[Fact]
		public void TheServersCampaignsShowAsPopupsOneAfterTheOtherUntilThePlayerAcceptsThem()
		{
			// A campaign whose prefab does not load is passed over; the others still show.
			server.AddMessage("6|NoSuchPopup|Bad|Prefab");
			server.AddMessage("7|MessagingPopup|Weekend bonus|Double chips today");
			server.AddMessage("8|MessagingPopup|New tables|Try Jump poker");
			string zid = Guest();
			UiFrameworkTests.MakeLobbyPopupScene();
			GameObject prefab = AddPopupPrefab();
			MessagingManager manager = null;
			CasinoApp.Instance.features.Request<MessagingManager>(MessagingManager.Name, (feature, name, successful) => manager = (MessagingManager)feature);
			Assert.True(StandInPlayer.Run(() => manager != null, 10f));

			// The second waits until the first is accepted: the server hears of each when it shows.
			foreach (string[] campaign in new[] { new[] { "7", "Weekend bonus" }, new[] { "8", "New tables" } })
			{
				int id = int.Parse(campaign[0]);
				Assert.True(StandInPlayer.Run(() => server.messageActions[zid].ContainsKey(id), 5f), "popup " + id + " not shown");
				Assert.False(id == 7 && StandInPlayer.Run(() => server.messageActions[zid].ContainsKey(8), 1f), "the second popup showed with the first");
				MessagingPopup shownPopup = PopupTitled(prefab, campaign[1]);
				Assert.Equal("OK", shownPopup.jsonControlledObjects[2].target.GetComponent<UILabel>().text);
				shownPopup.transform.Find("ok").gameObject.SendMessage("OnPress", false);
				Assert.True(StandInPlayer.Run(() => server.messageActions[zid][id].Count == 2, 5f));
				Assert.Equal(new[] { "displayed", "accepted" }, server.messageActions[zid][id]);
				StandInPlayer.Frame();
				Assert.True(shownPopup == null);
			}

			manager.RequestPopupFromTrigger(new MessagingTrigger(MessagingTrigger.TriggerType.AuthenticationComplete));
			StandInPlayer.Run(() => false, 1f);
			Assert.Equal(new[] { prefab }, UnityEngine.Object.FindObjectsOfType<MessagingPopup>().Select(p => p.gameObject));
			Assert.False(server.messageActions[zid].ContainsKey(6));
		}
	}
}
