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

		[Fact]
		public void TheServersCampaignShowsAsAPopupUntilThePlayerAcceptsIt()
		{
			server.AddMessage("7|MessagingPopup|Weekend bonus|Double chips today");
			string zid = Guest();
			UiFrameworkTests.MakeLobbyPopupScene();
			GameObject prefab = AddPopupPrefab();
			MessagingManager manager = null;
			CasinoApp.Instance.features.Request<MessagingManager>(MessagingManager.Name, (feature, name, successful) => manager = (MessagingManager)feature);
			Assert.True(StandInPlayer.Run(() => manager != null, 10f));

			MessagingPopup shownPopup = UnityEngine.Object.FindObjectsOfType<MessagingPopup>().Single(p => p.gameObject != prefab);
			Assert.Equal(new[] { "Weekend bonus", "Double chips today", "OK" }, shownPopup.jsonControlledObjects.Select(m => m.target.GetComponent<UILabel>().text));
			Assert.True(StandInPlayer.Run(() => server.messageActions[zid].ContainsKey(7), 5f));

			shownPopup.transform.Find("ok").gameObject.SendMessage("OnPress", false);
			Assert.True(StandInPlayer.Run(() => server.messageActions[zid][7].Count == 2, 5f));
			Assert.Equal(new[] { "displayed", "accepted" }, server.messageActions[zid][7]);
			StandInPlayer.Frame();
			Assert.True(shownPopup == null);

			manager.RequestPopupFromTrigger(new MessagingTrigger(MessagingTrigger.TriggerType.AuthenticationComplete));
			StandInPlayer.Run(() => false, 1f);
			Assert.Equal(new[] { prefab }, UnityEngine.Object.FindObjectsOfType<MessagingPopup>().Select(p => p.gameObject));
		}
	}
}
