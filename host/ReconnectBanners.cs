// The start (not part of the game): the table's reconnected banners as their prefabs would hold them (a body label per
// layout, the seated text's key; the unreachable-protect banner's chips delta label). The prefabs are engine assets and
// are not written. Once the disconnect manager shows a banner after a reconnect, the host prints what it says.
using System;
using System.Linq;
using UnityEngine;
using Wellezo.Casino;
using Wellezo.Poker.UI.Popups;
using Wellezo.Poker.Unity.Table;

namespace Host
{
	public static class ReconnectBanners
	{
		public static void Add()
		{
			GameObject banner = Prefab("TableReconnectedBanner");
			TableReconnectedBanner reconnected = banner.AddComponent<TableReconnectedBanner>();
			foreach (string layout in new[] { "buttonLayout", "noButtonLayout" })
			{
				TableReconnectedBannerLayout parts = new TableReconnectedBannerLayout { topLevelGameObject = NGUITools.AddChild(banner) };
				parts.bodyLabel = parts.topLevelGameObject.AddComponent<UILabel>();
				TableScene.Field(reconnected, layout, parts);
			}
			TableScene.Field(reconnected, "localizationKeySeated", "table.reconnected.seated");
			GameObject protect = Prefab("TableReconnectedUnreachableProtectBanner");
			TableScene.Field(protect.AddComponent<TableReconnectedUnreachableProtectBanner>(), "chipsDeltaAmountLabel", NGUITools.AddChild(protect).AddComponent<UILabel>());

			PokerTableDisconnectManager manager = CasinoApp.Instance.features.GetFeature<PokerTableDisconnectManager>();
			manager.TableReconnected += info => Print(typeof(TableReconnectedBanner));
			manager.UnreachableProtectTableReconnected += info => Print(typeof(TableReconnectedUnreachableProtectBanner));
		}

		private static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			prefab.SetActive(false);
			UnityEngine.Object.DontDestroyOnLoad(prefab);
			StandInPlayer.AddAsset(name, prefab);
			return prefab;
		}

		/// <summary>What the shown banners (not the prefab) of the type say.</summary>
		private static void Print(Type type)
		{
			string[] said = UnityEngine.Object.FindObjectsOfType(type).Cast<Component>().Where(b => b.gameObject.activeInHierarchy)
				.SelectMany(b => b.GetComponentsInChildren<UILabel>()).Where(l => l.gameObject.activeInHierarchy && !string.IsNullOrEmpty(l.text)).Select(l => l.text).ToArray();
			Console.WriteLine("[Host] {0}: {1}", type.Name, string.Join(" / ", said));
		}
	}
}
